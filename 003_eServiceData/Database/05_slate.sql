-- The scheduling slate of the web front end: the settings its technician filter, sort ribbon and
-- timesheet read, the columns of its customise-grid dialog, and the texts of its pages (en-US).
USE eservice_t1;

INSERT INTO MstApplicationConfiguration (Company, ServiceCenter, `Key`, `Value`, ValueType, Description, GroupName, DefaultValue,
    ConfigurationType, Module, IsVisible, IsEditable, IsEETSettings, IsKeyVault, CreatedBy, CreatedOn) VALUES
('all', 'all', 'DefaultSortByTechPanel', 'EmployeeName ASC', 'string', 'Sort of the technician panel until the user picks one (a technician filter column and ASC or DESC)', 'Scheduling', 'EmployeeName ASC', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'CircleRadiusMapView', '10', 'int', 'Radius of the map view and of the technician filter''s location search', 'Scheduling', '10', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'SelectDefaultSC', 'false', 'bool', 'Preselect only the default service centre in the technician filter (else all of the user''s)', 'Scheduling', 'false', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'AllocationByShift', 'true', 'bool', 'Allocate by the technicians'' shifts (the technician filter offers the shifts)', 'Scheduling', 'true', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'MinLengthAutoComplete', '2', 'int', 'Characters typed before a search box suggests', 'General', '2', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP());

-- The slate's grid (module 1, eService, type eSlate): SubType Tab names the tabs of the
-- customise-grid dialog (Segments, WorkOrder), SubType Segment the columns of the segment tab;
-- type WorkOrder holds the work-order tab, its header (SubType Header) and segment (SubType
-- Segment) columns.
INSERT INTO MstColumnMaster (ColumnName, ColumnOrder, DefaultFlag, IsMandate, Module, Type, SubType) VALUES
('Segments', 1, 1, 1, 1, 'eSlate', 'Tab'),
('WorkOrder', 2, 1, 1, 1, 'eSlate', 'Tab'),
('SegmentStatus', 3, 1, 0, 1, 'eSlate', 'Segment'),
('Priority', 4, 0, 0, 1, 'eSlate', 'Segment'),
('ServiceCenter', 5, 0, 0, 1, 'eSlate', 'Segment'),
('OrderNo', 1, 1, 1, 1, 'WorkOrder', 'Header'),
('OrderDate', 2, 1, 0, 1, 'WorkOrder', 'Header'),
('CustomerPO', 3, 0, 0, 1, 'WorkOrder', 'Header'),
('SegmentNo', 1, 1, 1, 1, 'WorkOrder', 'Segment'),
('JobDescription', 2, 1, 0, 1, 'WorkOrder', 'Segment'),
('EstimatedHours', 3, 0, 0, 1, 'WorkOrder', 'Segment');

INSERT INTO MstLocalization (Culture, ResourceKey, ResourceValue) VALUES
('en-US', 'TechnicianFilter', 'Technician filter'),
('en-US', 'Technicians', 'Technicians'),
('en-US', 'Technician', 'Technician'),
('en-US', 'Foreman', 'Foreman'),
('en-US', 'Shifts', 'Shifts'),
('en-US', 'SortBy', 'Sort by'),
('en-US', 'Ascending', 'Ascending'),
('en-US', 'Descending', 'Descending'),
('en-US', 'SearchTechnician', 'Search technician'),
('en-US', 'SelectAll', 'Select all'),
('en-US', 'Clear', 'Clear'),
('en-US', 'Filter', 'Filter'),
('en-US', 'All', 'All'),
('en-US', 'ServiceCenter', 'Service centre'),
('en-US', 'Shift', 'Shift'),
('en-US', 'TechnicianTimesheet', 'Technician timesheet'),
('en-US', 'Timesheet', 'Timesheet'),
('en-US', 'GO', 'Go'),
('en-US', 'SelectPeriod', 'Select period'),
('en-US', 'SelectDate', 'Select date'),
('en-US', 'Total', 'Total'),
('en-US', 'Hrs', 'hrs'),
('en-US', 'WorkSummary', 'Work summary'),
('en-US', 'TotalLaborHours', 'Total labour hours'),
('en-US', 'CustGrid', 'Customise grid'),
('en-US', 'Segments', 'Segments'),
('en-US', 'WorkOrder', 'Work order'),
('en-US', 'Hide', 'Hide'),
('en-US', 'Show', 'Show'),
('en-US', 'Hidden', 'Hidden'),
('en-US', 'Header', 'Header'),
('en-US', 'CustGridMsg', 'Move the columns between the lists and drag them into the order to show them in.'),
('en-US', 'RstDefault', 'Reset to default'),
('en-US', 'SegmentStatus', 'Status'),
('en-US', 'Priority', 'Priority'),
('en-US', 'OrderNo', 'Order'),
('en-US', 'OrderDate', 'Order date'),
('en-US', 'CustomerPO', 'Customer PO'),
('en-US', 'SegmentNo', 'Segment'),
('en-US', 'JobDescription', 'Job description'),
('en-US', 'EstimatedHours', 'Estimated hours'),
('en-US', 'Allocate', 'Allocate'),
('en-US', 'Allocation', 'Allocation'),
('en-US', 'AllocInfo', 'Allocation information'),
('en-US', 'AllocFailInfo', 'Segments executed by another service centre are not allocated to the technician.'),
('en-US', 'AllocTranInfo', 'The segments are allocated as follows.'),
('en-US', 'ServiceOrderSegment', 'Service order - segment'),
('en-US', 'ExeServCntr', 'Executing service centre'),
('en-US', 'TechSC', 'Technician''s service centre'),
('en-US', 'Allocated', 'Allocated'),
('en-US', 'Yes', 'Yes'),
('en-US', 'No', 'No'),
('en-US', 'FromDate', 'From'),
('en-US', 'Hours', 'Hours');
