-- The scheduling board (api/Scheduling): the settings the technician calendar reads, the legends,
-- the technicians' shifts per week and the own procedures over them and over the staging table
-- MstSegmentData (type-ahead from staging).
USE eservice_t1;

INSERT INTO MstApplicationConfiguration (Company, ServiceCenter, `Key`, `Value`, ValueType, Description, GroupName, DefaultValue,
    ConfigurationType, Module, IsVisible, IsEditable, IsEETSettings, IsKeyVault, CreatedBy, CreatedOn) VALUES
('all', 'all', 'GetAssignDataForDaysWeb', '6', 'int', 'Days of shifts and assignments the scheduling board reads ahead', 'Scheduling', '6', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'ShowTechSOSBeyondSchHrs', 'true', 'bool', 'Show the technicians'' actual work beside their assignments', 'Scheduling', 'true', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP());

INSERT INTO MstLegend (LegendCode, LegendInfo, IconPath, Type, DisplayOrder, IsActive) VALUES
('RedAlarm', 'Red alarm', '/images/legend/red-alarm.png', 'segment', 1, 1),
('YellowAlarm', 'Yellow alarm', '/images/legend/yellow-alarm.png', 'segment', 2, 1),
('GreenAlarm', 'Green alarm', '/images/legend/green-alarm.png', 'segment', 3, 1),
('GrayAlarm', 'Gray alarm', '/images/legend/gray-alarm.png', 'segment', 4, 1),
('BOParts', 'Back-ordered parts', '/images/legend/bo-parts.png', 'segment', 5, 1),
('Blocked', 'Blocked for credit or estimate', '/images/legend/blocked.png', 'segment', 6, 1),
('Started', 'Task started', '/images/legend/started.png', 'technician', 7, 1),
('Holiday', 'Holiday', '/images/legend/holiday.png', 'technician', 8, 1),
('Leave', 'Leave', '/images/legend/leave.png', 'technician', 9, 1),
('WeekOff', 'Week off', '/images/legend/week-off.png', 'technician', 10, 1);

-- A technician's shift in one week (WeekStart a Monday): Shifts holds the seven days' hours,
-- Monday first, as HH:mm-HH:mm joined by '~' ('00:00-00:00' is a day without working hours);
-- WeekOff names the days off ('Saturday,Sunday').
CREATE TABLE EmployeeWeekShift (
    Company varchar(6) NOT NULL,
    EmployeeCode varchar(20) NOT NULL,
    WeekStart date NOT NULL,
    ShiftName varchar(50) NOT NULL,
    Shifts varchar(200) NOT NULL,
    WeekOff varchar(100) NOT NULL DEFAULT '',
    PRIMARY KEY (Company, EmployeeCode, WeekStart)
);

DELIMITER //

-- SchedulingManager.GetShifts: per employee of the list (''E1'',''E2'' or 'E1','E2'), the hours of
-- the Days days from FromDate and those days (yyyy-MM-dd), each joined by '~' in the same order,
-- with the shift name and days off of his first week in them. A day of a week without a row has no
-- working hours.
CREATE PROCEDURE eServicePlus_GetShiftsByWeek_V1(IN Company varchar(6), IN FromDate datetime, IN EmpList text, IN Days int)
BEGIN
    DECLARE list text DEFAULT REPLACE(REPLACE(IFNULL(EmpList, ''), '''', ''), ' ', '');
    WITH RECURSIVE ShiftDay (Day) AS (
        SELECT DATE(FromDate)
        UNION ALL
        SELECT d.Day + INTERVAL 1 DAY FROM ShiftDay d WHERE d.Day + INTERVAL 1 DAY < DATE(FromDate) + INTERVAL Days DAY
    )
    SELECT e.EmployeeCode AS EmpCode,
           GROUP_CONCAT(IFNULL(SUBSTRING_INDEX(SUBSTRING_INDEX(w.Shifts, '~', WEEKDAY(d.Day) + 1), '~', -1), '00:00-00:00') ORDER BY d.Day SEPARATOR '~') AS Shifts,
           SUBSTRING_INDEX(GROUP_CONCAT(w.ShiftName ORDER BY d.Day SEPARATOR '~'), '~', 1) AS ShiftName,
           SUBSTRING_INDEX(GROUP_CONCAT(w.WeekOff ORDER BY d.Day SEPARATOR '~'), '~', 1) AS WeekOff,
           GROUP_CONCAT(DATE_FORMAT(d.Day, '%Y-%m-%d') ORDER BY d.Day SEPARATOR '~') AS WeekDate
    FROM (SELECT DISTINCT s.EmployeeCode FROM EmployeeWeekShift s WHERE s.Company = Company AND FIND_IN_SET(s.EmployeeCode, list) > 0) e
    CROSS JOIN ShiftDay d
    LEFT JOIN EmployeeWeekShift w ON w.Company = Company AND w.EmployeeCode = e.EmployeeCode AND w.WeekStart = d.Day - INTERVAL WEEKDAY(d.Day) DAY
    GROUP BY e.EmployeeCode
    ORDER BY e.EmployeeCode;
END //

-- SchedulingManager.GetAutoCompleteDetails from staging: at most MaxRecords distinct values of the
-- kind AutoCompFor of the company's segments at the centres of ServCntr (quoted or not, all when
-- empty) that contain Prefix, with the columns the kind reads.
CREATE PROCEDURE eServicePlus_GetStagingSOSData_V1(IN Prefix varchar(100), IN AutoCompFor varchar(30), IN Company varchar(6), IN ServCntr text, IN MaxRecords int)
BEGIN
    DECLARE columnList text;
    DECLARE matchColumns text;
    SET @company = Company;
    SET @centres = REPLACE(REPLACE(IFNULL(ServCntr, ''), '''', ''), ' ', '');
    SET @prefix = CONCAT('%', IFNULL(Prefix, ''), '%');
    SET @maxRecords = IF(IFNULL(MaxRecords, 0) > 0, MaxRecords, 2147483647);
    CASE AutoCompFor
        WHEN 'so' THEN SET columnList = 'SONo', matchColumns = 'SONo';
        WHEN 'equip' THEN SET columnList = 'EquipDesc', matchColumns = 'EquipDesc';
        WHEN 'unitno' THEN SET columnList = 'UnitNo', matchColumns = 'UnitNo';
        WHEN 'model' THEN SET columnList = 'Model, ModelDesc', matchColumns = 'CONCAT_WS('' '', Model, ModelDesc)';
        WHEN 'serialno' THEN SET columnList = 'SerialNo', matchColumns = 'SerialNo';
        WHEN 'customer' THEN SET columnList = 'CustCode, CustName', matchColumns = 'CONCAT_WS('' '', CustCode, CustName)';
        WHEN 'custunit' THEN SET columnList = 'CustUnit', matchColumns = 'CustUnit';
        WHEN 'invtocust' THEN SET columnList = 'InvToCustCode, InvToCustName', matchColumns = 'CONCAT_WS('' '', InvToCustCode, InvToCustName)';
        WHEN 'manuf' THEN SET columnList = 'Mfg, MfgDesc', matchColumns = 'CONCAT_WS('' '', Mfg, MfgDesc)';
        WHEN 'job' THEN SET columnList = 'JobCode, JobDesc', matchColumns = 'CONCAT_WS('' '', JobCode, JobDesc)';
        WHEN 'component' THEN SET columnList = 'CompClass, CompDesc', matchColumns = 'CONCAT_WS('' '', CompClass, CompDesc)';
        WHEN 'tech' THEN SET columnList = 'TechCode, TechName', matchColumns = 'CONCAT_WS('' '', TechCode, TechName)';
        WHEN 'workaddr' THEN SET columnList = 'AddressM, ApartNo, City, State, Country, County, CountyDesc, Area, ZipCode AS Zipcode',
            matchColumns = 'CONCAT_WS('' '', AddressM, ApartNo, City, State, Country, CountyDesc, Area, ZipCode)';
        WHEN 'sc' THEN SET columnList = 'ServCntr, ServCntrDesc', matchColumns = 'CONCAT_WS('' '', ServCntr, ServCntrDesc)';
        WHEN 'segdesc' THEN SET columnList = 'SegDesc', matchColumns = 'SegDesc';
        WHEN 'acthrs' THEN SET columnList = 'ActHours', matchColumns = 'ActHours';
        WHEN 'schhrs' THEN SET columnList = 'SchHours', matchColumns = 'SchHours';
        WHEN 'priority' THEN SET columnList = 'Priority', matchColumns = 'Priority';
        WHEN 'servicetype' THEN SET columnList = 'ServiceTypeCode, ServiceTypeDesc', matchColumns = 'CONCAT_WS('' '', ServiceTypeCode, ServiceTypeDesc)';
        WHEN 'prodcategory' THEN SET columnList = 'ProdCategoryCode, ProdCategoryDesc', matchColumns = 'CONCAT_WS('' '', ProdCategoryCode, ProdCategoryDesc)';
        WHEN 'histequipunitno' THEN SET columnList = 'HistEquipUnitNo', matchColumns = 'HistEquipUnitNo';
        WHEN 'exesc' THEN SET columnList = 'ExeServCntr, ExeServCntrDesc', matchColumns = 'CONCAT_WS('' '', ExeServCntr, ExeServCntrDesc)';
        ELSE SET columnList = NULL;
    END CASE;
    IF columnList IS NOT NULL THEN
        SET @autoCompSql = CONCAT('SELECT DISTINCT ', columnList, ' FROM MstSegmentData WHERE Company = ? AND (? = '''' OR FIND_IN_SET(ServCntr, ?) > 0) AND ',
            matchColumns, ' LIKE ? ORDER BY 1 LIMIT ?');
        PREPARE autoCompStatement FROM @autoCompSql;
        EXECUTE autoCompStatement USING @company, @centres, @centres, @prefix, @maxRecords;
        DEALLOCATE PREPARE autoCompStatement;
    END IF;
END //

DELIMITER ;
