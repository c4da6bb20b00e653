-- Stand-in of what the scheduling board (api/Scheduling) reads from the ERP and eServiceTech: the
-- segment grid, the technicians with their assignments and actual work, the map views, the
-- type-ahead lists, the company's labour-rate time unit and executing-centre flag, and the check
-- whether a task was started. It adds the columns these read to the orders, segments,
-- assignments, employees and centres of 01_erp.sql, 02_employees.sql and 03_orders.sql (booked
-- times are the LaborTimeRecord rows of 02_employees.sql), and keeps the equipment and the company
-- settings. Tables start empty; tests and tries fill them. Centre and code lists come quoted or not ('SC1','SC2' or SC1,SC2); an empty
-- centre list means all centres. Times are kept in UTC.
USE eservice_erp;

-- The order's customer contact, invoice-to customer code and work site.
ALTER TABLE ServiceOrder
    ADD COLUMN IF NOT EXISTS InvToCustCode varchar(20) NULL,
    ADD COLUMN IF NOT EXISTS CustRef varchar(30) NULL,
    ADD COLUMN IF NOT EXISTS ContactFName varchar(50) NULL,
    ADD COLUMN IF NOT EXISTS ContactLName varchar(50) NULL,
    ADD COLUMN IF NOT EXISTS Telephone varchar(30) NULL,
    ADD COLUMN IF NOT EXISTS AddressM varchar(100) NULL,
    ADD COLUMN IF NOT EXISTS ApartNo varchar(30) NULL,
    ADD COLUMN IF NOT EXISTS City varchar(50) NULL,
    ADD COLUMN IF NOT EXISTS State varchar(30) NULL,
    ADD COLUMN IF NOT EXISTS Country varchar(50) NULL,
    ADD COLUMN IF NOT EXISTS County varchar(10) NULL,
    ADD COLUMN IF NOT EXISTS CountyDesc varchar(50) NULL,
    ADD COLUMN IF NOT EXISTS Area varchar(30) NULL,
    ADD COLUMN IF NOT EXISTS Zipcode varchar(15) NULL;

-- The segment's status code, component, manufacturer, job, equipment and model texts, progress
-- (Percentage), warranty state, next service planning date and blocks ('Yes'/'No').
ALTER TABLE ServiceOrderSegment
    ADD COLUMN IF NOT EXISTS StatusCode int NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS CompClass varchar(10) NULL,
    ADD COLUMN IF NOT EXISTS CompDesc varchar(50) NULL,
    ADD COLUMN IF NOT EXISTS Manuf varchar(10) NULL,
    ADD COLUMN IF NOT EXISTS ManufDesc varchar(50) NULL,
    ADD COLUMN IF NOT EXISTS JobCode varchar(10) NULL,
    ADD COLUMN IF NOT EXISTS EquipDesc varchar(50) NULL,
    ADD COLUMN IF NOT EXISTS ModelDesc varchar(50) NULL,
    ADD COLUMN IF NOT EXISTS MachLoc varchar(50) NULL,
    ADD COLUMN IF NOT EXISTS Percentage decimal(5,2) NOT NULL DEFAULT 0,
    ADD COLUMN IF NOT EXISTS Warranty varchar(20) NULL,
    ADD COLUMN IF NOT EXISTS ServPlanning datetime NULL,
    ADD COLUMN IF NOT EXISTS IsBlockedCredit varchar(3) NOT NULL DEFAULT 'No',
    ADD COLUMN IF NOT EXISTS IsBlockedEstHdr varchar(3) NOT NULL DEFAULT 'No',
    ADD COLUMN IF NOT EXISTS IsBlockedEstSeg varchar(3) NOT NULL DEFAULT 'No';

-- The recurrence an assignment was made by (0: none).
ALTER TABLE Assignment
    ADD COLUMN IF NOT EXISTS RecurId int NOT NULL DEFAULT 0;

-- The technician's last reported position and his days off ('Saturday,Sunday').
ALTER TABLE Employee
    ADD COLUMN IF NOT EXISTS Lat double NULL,
    ADD COLUMN IF NOT EXISTS `Long` double NULL,
    ADD COLUMN IF NOT EXISTS LocationUpdatedOn datetime NULL,
    ADD COLUMN IF NOT EXISTS WeeklyOff varchar(100) NULL;

ALTER TABLE ServiceCenter
    ADD COLUMN IF NOT EXISTS AAddress varchar(100) NULL,
    ADD COLUMN IF NOT EXISTS ApartmentNo varchar(30) NULL,
    ADD COLUMN IF NOT EXISTS City varchar(50) NULL,
    ADD COLUMN IF NOT EXISTS State varchar(30) NULL,
    ADD COLUMN IF NOT EXISTS CountyName varchar(50) NULL,
    ADD COLUMN IF NOT EXISTS ZipCode varchar(15) NULL,
    ADD COLUMN IF NOT EXISTS Country varchar(50) NULL,
    ADD COLUMN IF NOT EXISTS Area varchar(30) NULL;

-- The units, with their last GPS position.
CREATE TABLE Equipment (
    Company varchar(6) NOT NULL,
    UnitNo varchar(20) NOT NULL,
    SerialNo varchar(30) NULL,
    Model varchar(30) NULL,
    ModelDesc varchar(50) NULL,
    MachineNo varchar(30) NULL,
    CustomerCode varchar(20) NULL,
    CustomerName varchar(100) NULL,
    PhysicalStatus varchar(20) NULL,
    EquipAddr varchar(200) NULL,
    Lat double NULL,
    `Long` double NULL,
    GPSLastUpdate datetime NULL,
    PRIMARY KEY (Company, UnitNo)
);

-- Per company: the time unit of the labour rates ('hrs' or 'min') and whether segments carry an
-- executing service centre.
CREATE TABLE CompanySetting (
    Company varchar(6) NOT NULL PRIMARY KEY,
    LaborRateTimeUnit varchar(5) NOT NULL DEFAULT 'hrs',
    IsEnableExecutingSC varchar(5) NOT NULL DEFAULT 'false'
);

INSERT INTO CompanySetting VALUES ('100', 'hrs', 'false'), ('200', 'hrs', 'false');

DELIMITER //

-- The ERP is SQL Server: criteria and sort texts that callers build in its dialect reach the
-- stand-in as written. CONVERT(date, x, 101) (a date column, or a text in MM/dd/yyyy) becomes
-- SqlServerDate(x); CAST(... AS FLOAT(10)) and CAST(... AS INT) become MariaDB casts.
CREATE FUNCTION SqlServerDate(v varchar(40)) RETURNS date DETERMINISTIC
    RETURN IF(v REGEXP '^[0-9]{4}-', DATE(v), STR_TO_DATE(v, '%m/%d/%Y')) //

CREATE FUNCTION SqlServerText(t text) RETURNS text DETERMINISTIC
    RETURN REPLACE(REPLACE(REGEXP_REPLACE(t, 'CONVERT\\(date, *(.+?) *, *101\\)', 'SqlServerDate(\\1)'), 'AS FLOAT(10)', 'AS DOUBLE'), 'AS INT)', 'AS SIGNED)') //

-- The segment board: one page (PageIndex from 1, PageSize rows) of the company's segments at the
-- centres of ServCntrList that meet SearchCriteria (the caller's condition on the columns of the
-- result), sorted by Sorting (SONo, SOSNo when empty), each with the count of all that meet it
-- (TotalCnt). A segment's dates are the span of its assignments (its segment date without any),
-- its scheduled hours their sum, its technician the one of its last assignment line.
-- CallFrom, WorkProgress, ShowOpenOrders, ShowRelatedOrders, LastSyncDate, OrderStatusCode and
-- AllowIsBlocked are in the contract and not applied.
CREATE PROCEDURE eServicePlus_GetAllServiceOrderSegments_V1(IN CallFrom varchar(20), IN Company varchar(6), IN ServCntrList text,
    IN PageIndex int, IN PageSize int, IN SearchCriteria text, IN Sorting text, IN WorkProgress varchar(10), IN ShowOpenOrders varchar(10),
    IN ShowRelatedOrders varchar(10), IN LastSyncDate varchar(30), IN OrderStatusCode text, IN AllowIsBlocked varchar(10))
BEGIN
    DECLARE list text DEFAULT PlainList(ServCntrList);
    DROP TEMPORARY TABLE IF EXISTS SegmentGrid;
    CREATE TEMPORARY TABLE SegmentGrid
        SELECT sg.SONo, sg.SOSNo, sg.Status, sg.StatusCode,
               IFNULL(sa.SDate, sg.SegmentDate) AS SDate, IFNULL(sa.EDate, sg.SegmentDate) AS EDate,
               sg.Priority, sg.CompClass, sg.CompDesc, sg.Manuf, sg.ManufDesc, sg.JobCode, sg.JobDesc, sg.EquipDesc,
               sg.ModelNo AS Model, sg.ModelDesc, sg.SerialNo, sg.UnitNo, so.PrmsDate, so.CustCode, so.CustName,
               so.InvToCustCode AS InvCustCode, so.InvToCustName AS InvCustName, sg.ServCntr, sc.ServCntrDesc,
               sg.ActHours, sg.EstHours,
               IFNULL(sa.SchHours, 0) AS SchHours, IFNULL(sa.LastLineNo, 0) AS `LineNo`,
               IF(sg.BOParts = 'Yes', 1, 0) AS BOParts, sg.Percentage, sg.Warranty,
               IFNULL(sg.ServPlanning, CAST('1900-01-01' AS datetime)) AS ServPlanning,
               sg.IsBlockedCredit, sg.IsBlockedEstHdr, sg.IsBlockedEstSeg,
               t.EmpCode AS TechCode, t.EmpName AS TechName, sg.ForemanCode, f.EmpName AS ForemanName,
               so.AddressM, so.ApartNo, so.City, so.State, so.Country, so.County, so.CountyDesc, so.Area, so.Zipcode,
               CONCAT_WS(', ', NULLIF(so.AddressM, ''), NULLIF(so.ApartNo, ''), NULLIF(so.Area, ''), NULLIF(so.City, ''),
                   NULLIF(IFNULL(NULLIF(so.CountyDesc, ''), so.County), ''), NULLIF(so.State, ''), NULLIF(so.Zipcode, ''), NULLIF(so.Country, '')) AS WorksiteAddr,
               so.OrderDate AS CreationDate, sg.SegmentDate AS SegCreationDate, sg.SegDesc
        FROM ServiceOrderSegment sg
        JOIN ServiceOrder so ON so.Company = sg.Company AND so.SONo = sg.SONo
        LEFT JOIN ServiceCenter sc ON sc.Company = sg.Company AND sc.ServCntr = sg.ServCntr
        LEFT JOIN Employee f ON f.Company = sg.Company AND f.EmpCode = sg.ForemanCode
        LEFT JOIN SegmentAssignment sa ON sa.Company = sg.Company AND sa.SONo = sg.SONo AND sa.SOSNo = sg.SOSNo
        LEFT JOIN Assignment last ON last.Company = sg.Company AND last.SONo = sg.SONo AND last.SOSNo = sg.SOSNo AND last.LineNo = sa.LastLineNo
        LEFT JOIN Employee t ON t.Company = sg.Company AND t.EmpCode = last.EmpCode
        WHERE sg.Company = Company
          AND (list = '' OR FIND_IN_SET(sg.ServCntr, list) > 0 OR FIND_IN_SET(sg.ExeServCntr, list) > 0);
    SET @gridFilter = IF(IFNULL(SearchCriteria, '') = '', '1 = 1', SqlServerText(SearchCriteria));
    SET @gridSql = CONCAT('SELECT COUNT(*) INTO @gridTotal FROM SegmentGrid WHERE ', @gridFilter);
    PREPARE gridStatement FROM @gridSql;
    EXECUTE gridStatement;
    DEALLOCATE PREPARE gridStatement;
    SET @pageSize = IF(IFNULL(PageSize, 0) > 0, PageSize, 2147483647);
    SET @pageOffset = IF(IFNULL(PageIndex, 0) > 1, (PageIndex - 1) * @pageSize, 0);
    SET @gridSql = CONCAT('SELECT g.*, ', @gridTotal, ' AS TotalCnt FROM SegmentGrid g WHERE ', @gridFilter,
        ' ORDER BY ', IF(IFNULL(Sorting, '') = '', 'SONo, SOSNo', SqlServerText(Sorting)), ' LIMIT ?, ?');
    PREPARE gridStatement FROM @gridSql;
    EXECUTE gridStatement USING @pageOffset, @pageSize;
    DEALLOCATE PREPARE gridStatement;
    DROP TEMPORARY TABLE SegmentGrid;
END //

-- The technicians of the board: one page (PageIndex from 1) of the service employees of the
-- centres of ServCntrList, of the codes of Technician, the foremen of Foreman, the skills of Skills
-- and the shifts of Shifts when given, sorted by name (by code when TechOrderBy names the code;
-- descending when it ends in DESC), with the count of all (TechnicianPage, TotalCount).
CREATE PROCEDURE FillTechnicianPage(IN Company varchar(6), IN ServCntrList text, IN PageIndex int, IN PageSize int, IN Technician text,
    IN Foreman text, IN Skills text, IN TechOrderBy varchar(50), IN Shifts text)
BEGIN
    DECLARE list text DEFAULT PlainList(ServCntrList);
    DECLARE techList text DEFAULT PlainList(Technician);
    DECLARE foremen text DEFAULT PlainList(Foreman);
    DECLARE skillList text DEFAULT PlainList(Skills);
    DECLARE shiftList text DEFAULT PlainList(Shifts);
    DECLARE total int;
    DECLARE pageRows int DEFAULT IF(IFNULL(PageSize, 0) > 0, PageSize, 2147483647);
    DECLARE byCode bool DEFAULT IFNULL(TechOrderBy, '') LIKE '%code%';
    DECLARE descending bool DEFAULT IFNULL(TechOrderBy, '') LIKE '% desc';
    DROP TEMPORARY TABLE IF EXISTS TechnicianPage;
    CREATE TEMPORARY TABLE TechnicianPage (TotalCount int NOT NULL DEFAULT 0)
        SELECT e.Company, e.EmpCode, e.EmpName, e.ServCntr AS EmpSC, sc.ServCntrDesc AS EmpSCDesc, IFNULL(e.Lat, 0) AS Lat, IFNULL(e.`Long`, 0) AS `Long`,
               e.ShiftID AS EmpShift, s.ShiftStart AS ShiftSTime, s.ShiftEnd AS ShiftETime, IFNULL(e.WeeklyOff, '') AS WeeklyOff,
               ROW_NUMBER() OVER (ORDER BY IF(descending, NULL, IF(byCode, e.EmpCode, e.EmpName)),
                   IF(descending, IF(byCode, e.EmpCode, e.EmpName), NULL) DESC, e.EmpCode) AS RowNo
        FROM Employee e
        LEFT JOIN ServiceCenter sc ON sc.Company = e.Company AND sc.ServCntr = e.ServCntr
        LEFT JOIN Shift s ON s.Company = e.Company AND s.ServCntr = e.ServCntr AND s.ShiftID = e.ShiftID
        WHERE e.Company = Company AND e.NonServiceEmp = 0
          AND (list = '' OR FIND_IN_SET(e.ServCntr, list) > 0)
          AND (techList = '' OR FIND_IN_SET(e.EmpCode, techList) > 0)
          AND (foremen = '' OR FIND_IN_SET(e.ForemanCode, foremen) > 0)
          AND (skillList = '' OR EXISTS (SELECT 1 FROM EmployeeSkill k WHERE k.Company = e.Company AND k.EmpCode = e.EmpCode AND FIND_IN_SET(k.SkillCode, skillList) > 0))
          AND (shiftList = '' OR FIND_IN_SET(e.ShiftID, shiftList) > 0);
    SELECT COUNT(*) INTO total FROM TechnicianPage;
    DELETE FROM TechnicianPage WHERE RowNo <= (GREATEST(IFNULL(PageIndex, 1), 1) - 1) * pageRows OR RowNo > GREATEST(IFNULL(PageIndex, 1), 1) * pageRows;
    UPDATE TechnicianPage SET TotalCount = total;
END //

-- The technician calendar: the page of technicians (FillTechnicianPage), then their assignments that
-- overlap the Days days from FromDate. AvailFromDate, AvailToDate, EmpLoc, Distance and View are
-- in the contract and not applied.
CREATE PROCEDURE eServicePlus_GetAllTechnicianAssignments_V1(IN Company varchar(6), IN ServCntrList text, IN FromDate datetime,
    IN PageIndex int, IN PageSize int, IN Days int, IN Technician text, IN Foreman text, IN Skills text, IN AvailFromDate varchar(30),
    IN AvailToDate varchar(30), IN EmpLoc varchar(100), IN Distance varchar(20), IN TechOrderBy varchar(50), IN Shifts text, IN `View` varchar(20))
BEGIN
    CALL FillTechnicianPage(Company, ServCntrList, PageIndex, PageSize, Technician, Foreman, Skills, TechOrderBy, Shifts);
    SELECT p.EmpCode, p.EmpName, p.EmpSC, p.EmpSCDesc, p.Lat, p.`Long`, p.TotalCount FROM TechnicianPage p ORDER BY p.RowNo;
    SELECT sg.ServCntr, a.EmpCode, p.EmpName, a.SONo, a.SOSNo, a.LineNo, a.SchHours AS ActHours, sg.EstHours, a.SDate, a.EDate,
           so.PrmsDate, so.CustName, sg.Status AS SOSStatus, IF(a.Started = 1, '40', '') AS AcceptRejectStatus, sg.UnitNo,
           sg.ModelNo, sg.ModelDesc, sg.BOParts, so.ContactFName, so.ContactLName, so.Telephone, sg.JobCode, sg.JobDesc,
           sg.IsBlockedCredit, sg.IsBlockedEstSeg, a.RecurId, sg.MachineNo, so.CustRef, sg.MachLoc, sg.ExeServCntr AS ExeSC
    FROM Assignment a
    JOIN TechnicianPage p ON p.Company = a.Company AND p.EmpCode = a.EmpCode
    JOIN ServiceOrderSegment sg ON sg.Company = a.Company AND sg.SONo = a.SONo AND sg.SOSNo = a.SOSNo
    JOIN ServiceOrder so ON so.Company = a.Company AND so.SONo = a.SONo
    WHERE a.SDate < FromDate + INTERVAL Days DAY AND a.EDate > FromDate
    ORDER BY a.EmpCode, a.SDate;
    DROP TEMPORARY TABLE TechnicianPage;
END //

-- The technician search: the page of technicians (FillTechnicianPage) with their shift and days off.
CREATE PROCEDURE eServicePlus_GetAllAdvanceSearchTechnician_V1(IN Company varchar(6), IN ServCntrList text, IN FromDate datetime,
    IN PageIndex int, IN PageSize int, IN Days int, IN Technician text, IN Foreman text, IN Skills text, IN AvailFromDate varchar(30),
    IN AvailToDate varchar(30), IN EmpLoc varchar(100), IN Distance varchar(20), IN TechOrderBy varchar(50), IN Shifts text)
BEGIN
    CALL FillTechnicianPage(Company, ServCntrList, PageIndex, PageSize, Technician, Foreman, Skills, TechOrderBy, Shifts);
    SELECT p.EmpCode, p.EmpName, IFNULL(p.EmpShift, '') AS EmpShift, IFNULL(p.ShiftSTime, '') AS ShiftSTime, IFNULL(p.ShiftETime, '') AS ShiftETime,
           p.WeeklyOff, p.EmpSC, p.EmpSCDesc, p.Lat, p.`Long`, p.TotalCount
    FROM TechnicianPage p ORDER BY p.RowNo;
    DROP TEMPORARY TABLE TechnicianPage;
END //

-- eServiceTech: the times the technicians (of Technician when given) booked on orders at the
-- centres from the day of FromDate (for Days days when given) that are not approved yet (a task
-- still running ends now), beside the planned time of their assignment (the booked time itself
-- without one).
CREATE PROCEDURE eServiceTech_GetServiceActualExecution_SP_V1(IN CompanyName varchar(6), IN FromDate datetime, IN ServCntrList text,
    IN Technician text, IN Days int, IN CallFrom varchar(20))
BEGIN
    CALL ActualExecution(CompanyName, FromDate, ServCntrList, Technician, Days, 0);
END //

-- The same times once they are approved.
CREATE PROCEDURE eServiceTech_GetServiceApprovedActualExecution_SP_V1(IN CompanyName varchar(6), IN FromDate datetime, IN ServCntrList text)
BEGIN
    CALL ActualExecution(CompanyName, FromDate, ServCntrList, NULL, NULL, 1);
END //

CREATE PROCEDURE ActualExecution(IN CompanyName varchar(6), IN FromDate datetime, IN ServCntrList text, IN Technician text, IN Days int, IN Approved int)
BEGIN
    DECLARE list text DEFAULT PlainList(ServCntrList);
    DECLARE techList text DEFAULT PlainList(Technician);
    SELECT t.ServiceOrderNo AS ServiceOrder, t.ServiceOrderSegmentNo AS SOSegment, DATE(t.StartTime) AS TaskDate, t.Technician,
           t.StartTime AS TaskStartTime, IFNULL(t.EndTime, UTC_TIMESTAMP()) AS TaskEndTime,
           IFNULL(MIN(a.SDate), t.StartTime) AS TaskEstimatedStartTime, IFNULL(MAX(a.EDate), IFNULL(t.EndTime, UTC_TIMESTAMP())) AS TaskEstimatedEndTime
    FROM LaborTimeRecord t
    LEFT JOIN Assignment a ON a.Company = t.Company AND a.SONo = t.ServiceOrderNo AND a.SOSNo = t.ServiceOrderSegmentNo AND a.EmpCode = t.Technician
    WHERE t.Company = CompanyName AND t.ServiceOrderNo <> '' AND (t.LaborRecordStatus = 'Approved') = (Approved = 1)
      AND (list = '' OR FIND_IN_SET(t.ServCntr, list) > 0)
      AND (techList = '' OR FIND_IN_SET(t.Technician, techList) > 0)
      AND t.StartTime >= DATE(FromDate) AND (IFNULL(Days, 0) <= 0 OR t.StartTime < DATE(FromDate) + INTERVAL Days DAY)
    GROUP BY t.RecordId
    ORDER BY t.Technician, t.StartTime;
END //

-- The map: the segments of the list (SONo-SOSNo items) with their work site.
CREATE PROCEDURE eServicePlus_GetSOSDetailsMapView_V1(IN Company varchar(6), IN SOSList text)
BEGIN
    DECLARE list text DEFAULT PlainList(SOSList);
    SELECT so.CustCode, so.CustName, sg.SONo, sg.SOSNo, sg.Status,
           IFNULL(sa.SchHours, 0) AS SchHours, IFNULL(sa.SDate, sg.SegmentDate) AS SDate, IFNULL(sa.EDate, sg.SegmentDate) AS EDate,
           so.AddressM AS AAddress, so.ApartNo AS ApartmentNo, so.City, so.State, so.Country, IFNULL(NULLIF(so.CountyDesc, ''), so.County) AS CountyName,
           so.Area, so.Zipcode, sg.UnitNo
    FROM ServiceOrderSegment sg
    JOIN ServiceOrder so ON so.Company = sg.Company AND so.SONo = sg.SONo
    LEFT JOIN SegmentAssignment sa ON sa.Company = sg.Company AND sa.SONo = sg.SONo AND sa.SOSNo = sg.SOSNo
    WHERE sg.Company = Company AND FIND_IN_SET(CONCAT(sg.SONo, '-', sg.SOSNo), list) > 0
    ORDER BY sg.SONo, sg.SOSNo;
END //

-- The map: the assignments of the technicians of the list that end today or later, then the
-- technicians with their last position, foreman and centre.
CREATE PROCEDURE eServicePlus_GetTechnicianDetailsMapView_V1(IN Company varchar(6), IN EmpList text)
BEGIN
    DECLARE list text DEFAULT PlainList(EmpList);
    SELECT a.EmpCode, a.SONo, a.SOSNo, a.SDate, a.EDate, so.CustName, sg.Status
    FROM Assignment a
    JOIN ServiceOrderSegment sg ON sg.Company = a.Company AND sg.SONo = a.SONo AND sg.SOSNo = a.SOSNo
    JOIN ServiceOrder so ON so.Company = a.Company AND so.SONo = a.SONo
    WHERE a.Company = Company AND FIND_IN_SET(a.EmpCode, list) > 0 AND a.EDate >= UTC_DATE()
    ORDER BY a.EmpCode, a.SDate;
    SELECT e.EmpCode, IFNULL(e.Lat, 0) AS Lat, IFNULL(e.`Long`, 0) AS `Long`, IFNULL(DATE_FORMAT(e.LocationUpdatedOn, '%Y-%m-%d %H:%i'), '') AS LastUpdatedOn,
           e.EmpName, e.ForemanCode AS Foreman, f.EmpName AS ForemanName, e.ServCntr, sc.ServCntrDesc
    FROM Employee e
    LEFT JOIN Employee f ON f.Company = e.Company AND f.EmpCode = e.ForemanCode
    LEFT JOIN ServiceCenter sc ON sc.Company = e.Company AND sc.ServCntr = e.ServCntr
    WHERE e.Company = Company AND FIND_IN_SET(e.EmpCode, list) > 0
    ORDER BY e.EmpCode;
END //

-- The map: the units of the list.
CREATE PROCEDURE eServicePlus_GetEquipmentDetailsMapView_V1(IN Company varchar(6), IN UnitNoList text)
BEGIN
    DECLARE list text DEFAULT PlainList(UnitNoList);
    SELECT q.UnitNo, q.Lat, q.`Long`, q.EquipAddr, q.SerialNo, q.Model, q.ModelDesc, q.CustomerCode, q.CustomerName, q.PhysicalStatus,
           q.MachineNo, IFNULL(DATE_FORMAT(q.GPSLastUpdate, '%Y-%m-%d %H:%i'), '') AS GPSLastUpdate
    FROM Equipment q
    WHERE q.Company = Company AND FIND_IN_SET(q.UnitNo, list) > 0
    ORDER BY q.UnitNo;
END //

-- The map: the units with a position within Distance km of CenterPos ('lat,long').
CREATE PROCEDURE eServicePlus_GetOtherEquipmentLocation(IN CenterPos varchar(60), IN Distance varchar(20))
BEGIN
    DECLARE lat double DEFAULT CAST(TRIM(SUBSTRING_INDEX(CenterPos, ',', 1)) AS double);
    DECLARE lng double DEFAULT CAST(TRIM(SUBSTRING_INDEX(CenterPos, ',', -1)) AS double);
    SELECT q.UnitNo, q.Lat, q.`Long`, q.SerialNo, q.Model, q.MachineNo
    FROM Equipment q
    WHERE q.Lat IS NOT NULL AND q.`Long` IS NOT NULL
      AND 6371 * 2 * ASIN(SQRT(POWER(SIN(RADIANS(q.Lat - lat) / 2), 2)
          + COS(RADIANS(lat)) * COS(RADIANS(q.Lat)) * POWER(SIN(RADIANS(q.`Long` - lng) / 2), 2))) <= CAST(Distance AS double)
    ORDER BY q.UnitNo;
END //

-- The map: the address of the centres of the list.
CREATE PROCEDURE eServicePlus_GetServiceCenterAddress_V1(IN Company varchar(6), IN ServCntrList text)
BEGIN
    DECLARE list text DEFAULT PlainList(ServCntrList);
    SELECT s.ServCntr, s.ServCntrDesc, IFNULL(s.AAddress, '') AS AAddress, IFNULL(s.ApartmentNo, '') AS ApartmentNo,
           IFNULL(s.CountyName, '') AS CountyName, IFNULL(s.City, '') AS City, IFNULL(s.State, '') AS State,
           IFNULL(s.ZipCode, '') AS ZipCode, IFNULL(s.Country, '') AS Country, IFNULL(s.Area, '') AS Area
    FROM ServiceCenter s
    WHERE s.Company = Company AND FIND_IN_SET(s.ServCntr, list) > 0
    ORDER BY s.ServCntr;
END //

-- Type-ahead from the ERP: the distinct values of the company's orders and segments that contain
-- Prefix.
CREATE PROCEDURE eServicePlus_GetSOSForAutoComp_V1(IN Prefix varchar(100), IN Company varchar(6))
BEGIN
    SELECT DISTINCT CONCAT(sg.SONo, '-', sg.SOSNo) AS SOS FROM ServiceOrderSegment sg
    WHERE sg.Company = Company AND CONCAT(sg.SONo, '-', sg.SOSNo) LIKE CONCAT('%', IFNULL(Prefix, ''), '%') ORDER BY 1;
END //

CREATE PROCEDURE eServicePlus_GetEquipForAutoComp_V1(IN Prefix varchar(100), IN Company varchar(6))
BEGIN
    SELECT DISTINCT sg.EquipDesc FROM ServiceOrderSegment sg
    WHERE sg.Company = Company AND sg.EquipDesc LIKE CONCAT('%', IFNULL(Prefix, ''), '%') ORDER BY 1;
END //

CREATE PROCEDURE eServicePlus_GetInvToCustForAutoComp_V1(IN Prefix varchar(100), IN Company varchar(6))
BEGIN
    SELECT DISTINCT so.InvToCustName AS InvToCust FROM ServiceOrder so
    WHERE so.Company = Company AND so.InvToCustName LIKE CONCAT('%', IFNULL(Prefix, ''), '%') ORDER BY 1;
END //

CREATE PROCEDURE eServicePlus_GetUnitNoForAutoComp_V1(IN Prefix varchar(100), IN Company varchar(6))
BEGIN
    SELECT DISTINCT sg.UnitNo FROM ServiceOrderSegment sg
    WHERE sg.Company = Company AND sg.UnitNo LIKE CONCAT('%', IFNULL(Prefix, ''), '%') ORDER BY 1;
END //

CREATE PROCEDURE eServicePlus_GetModelForAutoComp_V1(IN Prefix varchar(100), IN Company varchar(6))
BEGIN
    SELECT DISTINCT sg.ModelNo AS Model, sg.ModelDesc FROM ServiceOrderSegment sg
    WHERE sg.Company = Company AND CONCAT_WS(' ', sg.ModelNo, sg.ModelDesc) LIKE CONCAT('%', IFNULL(Prefix, ''), '%') ORDER BY 1;
END //

CREATE PROCEDURE eServicePlus_GetSerialNoForAutoComp_V1(IN Prefix varchar(100), IN Company varchar(6))
BEGIN
    SELECT DISTINCT sg.SerialNo FROM ServiceOrderSegment sg
    WHERE sg.Company = Company AND sg.SerialNo LIKE CONCAT('%', IFNULL(Prefix, ''), '%') ORDER BY 1;
END //

CREATE PROCEDURE eServicePlus_GetCustForAutoComp_V1(IN Prefix varchar(100), IN Company varchar(6))
BEGIN
    SELECT DISTINCT so.CustCode AS CustomerCode, so.CustName AS CustomerDesc FROM ServiceOrder so
    WHERE so.Company = Company AND CONCAT_WS(' ', so.CustCode, so.CustName) LIKE CONCAT('%', IFNULL(Prefix, ''), '%') ORDER BY 1;
END //

CREATE PROCEDURE eServicePlus_GetManufForAutoComp_V1(IN Prefix varchar(100), IN Company varchar(6))
BEGIN
    SELECT DISTINCT sg.Manuf AS Manufacturer, sg.ManufDesc FROM ServiceOrderSegment sg
    WHERE sg.Company = Company AND CONCAT_WS(' ', sg.Manuf, sg.ManufDesc) LIKE CONCAT('%', IFNULL(Prefix, ''), '%') ORDER BY 1;
END //

CREATE PROCEDURE eServicePlus_GetJobForAutoComp_V1(IN Prefix varchar(100), IN Company varchar(6))
BEGIN
    SELECT DISTINCT sg.JobCode, sg.JobDesc FROM ServiceOrderSegment sg
    WHERE sg.Company = Company AND CONCAT_WS(' ', sg.JobCode, sg.JobDesc) LIKE CONCAT('%', IFNULL(Prefix, ''), '%') ORDER BY 1;
END //

CREATE PROCEDURE eServicePlus_GetComponentForAutoComp_V1(IN Prefix varchar(100), IN Company varchar(6))
BEGIN
    SELECT DISTINCT sg.CompDesc AS Component, sg.CompClass AS ComponentCode FROM ServiceOrderSegment sg
    WHERE sg.Company = Company AND CONCAT_WS(' ', sg.CompClass, sg.CompDesc) LIKE CONCAT('%', IFNULL(Prefix, ''), '%') ORDER BY 1;
END //

-- The foremen (employees who are foreman of another) of the centres of ServCntr.
CREATE PROCEDURE eServicePlus_GetForemanForAutoComp_V1(IN Prefix varchar(100), IN Company varchar(6), IN ServCntr text)
BEGIN
    DECLARE list text DEFAULT PlainList(ServCntr);
    SELECT DISTINCT f.EmpCode AS ForemanCode, f.EmpName AS ForemanName, f.ServCntr AS ForemanSC FROM Employee f
    WHERE f.Company = Company AND EXISTS (SELECT 1 FROM Employee e WHERE e.Company = f.Company AND e.ForemanCode = f.EmpCode)
      AND (list = '' OR FIND_IN_SET(f.ServCntr, list) > 0)
      AND CONCAT_WS(' ', f.EmpCode, f.EmpName) LIKE CONCAT('%', IFNULL(Prefix, ''), '%') ORDER BY 1;
END //

CREATE PROCEDURE eServicePlus_GetWorkSiteAddrForAutoComp_V1(IN Prefix varchar(100), IN Company varchar(6))
BEGIN
    SELECT DISTINCT so.AddressM, so.ApartNo, so.City, so.State, so.Country, so.County, so.CountyDesc, so.Area, so.Zipcode FROM ServiceOrder so
    WHERE so.Company = Company AND CONCAT_WS(' ', so.AddressM, so.ApartNo, so.Area, so.City, so.CountyDesc, so.State, so.Zipcode, so.Country) LIKE CONCAT('%', IFNULL(Prefix, ''), '%')
    ORDER BY 1;
END //

CREATE PROCEDURE eServicePlus_GetSCForAutoComp_V1(IN Prefix varchar(100), IN Company varchar(6))
BEGIN
    SELECT s.ServCntr AS SC, s.ServCntrDesc AS SCDesc FROM ServiceCenter s
    WHERE s.Company = Company AND CONCAT_WS(' ', s.ServCntr, s.ServCntrDesc) LIKE CONCAT('%', IFNULL(Prefix, ''), '%') ORDER BY 1;
END //

CREATE PROCEDURE eServicePlus_GetSegDescForAutoComp_V1(IN Prefix varchar(100), IN Company varchar(6))
BEGIN
    SELECT DISTINCT sg.SegDesc FROM ServiceOrderSegment sg
    WHERE sg.Company = Company AND sg.SegDesc LIKE CONCAT('%', IFNULL(Prefix, ''), '%') ORDER BY 1;
END //

CREATE PROCEDURE eServicePlus_GetLaborRateTimeUnit_V1(IN Company varchar(6))
BEGIN
    SELECT c.LaborRateTimeUnit FROM CompanySetting c WHERE c.Company = Company;
END //

CREATE PROCEDURE eServicePlus_IsEnableExecutingSC_V1(IN Company varchar(6))
BEGIN
    SELECT c.IsEnableExecutingSC FROM CompanySetting c WHERE c.Company = Company;
END //

-- eServiceTech: the number of tasks the engineer started on the order's segment.
CREATE PROCEDURE eServiceTech_CheckTaskStarted_V1(IN CompanyName varchar(6), IN ServiceOrder varchar(20), IN ServiceSegment int,
    IN LineNumber int, IN OldServiceEngineer varchar(20), IN NewServiceEngineer varchar(20), IN PlannedStartTime datetime,
    IN PlannedFinishTime datetime, IN AssignmentDuration decimal(10,2))
BEGIN
    SELECT COUNT(*) FROM LaborTimeRecord t
    WHERE t.Company = CompanyName AND t.ServiceOrderNo = ServiceOrder AND t.ServiceOrderSegmentNo = ServiceSegment
      AND t.Technician = OldServiceEngineer AND t.IsStarted = 1;
END //

DELIMITER ;
