-- The leave types of the employee calendar (EmployeeCalendarManager.GetLeaveType): enum rows of the key LeaveType.
USE eservice_t1;

INSERT INTO MstEnumData (`Key`, `Value`, DisplayValue, DisplayOrder, StepValue, StartRange, EndRange, IsActive) VALUES
('LeaveType', 'Vacation', 'Vacation', 1, NULL, NULL, NULL, 1),
('LeaveType', 'Sick', 'Sick leave', 2, NULL, NULL, NULL, 1),
('LeaveType', 'Training', 'Training', 3, NULL, NULL, NULL, 1);
