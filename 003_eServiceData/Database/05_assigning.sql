-- Assigning (api/Scheduling writes, api/AutoAssign): the settings the assignment of segments reads
-- and the own procedure the external booking (SchedulingManager.InsertAssignments) reads a
-- segment's state from, over the staging table MstSegmentData.
USE eservice_t1;

INSERT INTO MstApplicationConfiguration (Company, ServiceCenter, `Key`, `Value`, ValueType, Description, GroupName, DefaultValue,
    ConfigurationType, Module, IsVisible, IsEditable, IsEETSettings, IsKeyVault, CreatedBy, CreatedOn) VALUES
('all', 'all', 'UpdateTechnicianInERP', 'true', 'bool', 'Make an assignment''s technician the technician (and foreman) of its segment', 'Scheduling', 'true', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'GetShiftsAndAssignDataForDaysAPI', '6', 'int', 'Days of shifts and assignments an assignment through the API reads ahead', 'Scheduling', '6', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'DefaultAllocationStartTime', '08:00', 'string', 'Start of the default allocation hours (HH:mm)', 'Scheduling', '08:00', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'DefaultAllocationEndTime', '17:00', 'string', 'End of the default allocation hours (HH:mm)', 'Scheduling', '17:00', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'DefaultAllocationDuration', '1', 'double', 'Hours of an assignment of a segment without an estimate', 'Scheduling', '1', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'MaxEstimatedHours', '8', 'double', 'Most hours one external booking of a segment takes', 'Scheduling', '8', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'AllowBOPartAllocation', 'false', 'bool', 'Book segments short of parts', 'Scheduling', 'false', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'AllowAssignmentOnHoliday', 'false', 'bool', 'Book on week offs, holidays and leave', 'Scheduling', 'false', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP());

DELIMITER //

-- SchedulingManager.InsertAssignments: the state of the segment in staging: blocked ('Yes' when
-- blocked for credit or estimate), its status, its parts short and its estimate.
CREATE PROCEDURE eServicePlus_GetServiceOrderSegmentDetails_V1(IN Company varchar(6), IN ServiceOrder varchar(20), IN ServiceSegment varchar(10))
BEGIN
    SELECT s.SONo, s.SOSNo, IF(s.IsBlockedCredit OR s.IsBlockedEstHdr OR s.IsBlockedEstSeg, 'Yes', 'No') AS Blocked, s.Status AS SegStatus,
           IFNULL(s.BOParts, 0) AS Total_Parts_Short, s.EstHours
    FROM MstSegmentData s
    WHERE s.Company = Company AND s.SONo = ServiceOrder AND s.SOSNo = ServiceSegment;
END //

DELIMITER ;
