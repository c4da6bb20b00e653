-- Stand-in of the ERP's employee master (employees, shifts, skills) and of eServiceTech's labour
-- time records, with the procedures api/Employee calls. The tables start empty; tests and tries
-- fill them. Service centre lists come quoted or not ('SC1','SC2' or SC1,SC2); an empty list
-- means all centres.
USE eservice_erp;

CREATE TABLE Employee (
    Company varchar(6) NOT NULL,
    EmpCode varchar(20) NOT NULL,
    EmpName varchar(100) NOT NULL,
    ServCntr varchar(6) NOT NULL,
    EmailId varchar(100) NULL,
    NonServiceEmp int NOT NULL DEFAULT 0,
    Culture varchar(10) NULL,
    ForemanCode varchar(20) NULL,
    Mobile1 varchar(30) NULL,
    Mobile2 varchar(30) NULL,
    CountryCode varchar(6) NULL,
    Telephone1 varchar(30) NULL,
    Telephone2 varchar(30) NULL,
    Fax varchar(30) NULL,
    Address1 varchar(100) NULL,
    Address2 varchar(100) NULL,
    ServiceArea varchar(50) NULL,
    ServiceCar varchar(50) NULL,
    LoginCode varchar(50) NULL,
    MaxOverTime int NULL,
    ShiftID int NULL,
    DefaultPCode varchar(20) NULL,
    DefaultPDesc varchar(100) NULL,
    P2Code varchar(20) NULL,
    P2Desc varchar(100) NULL,
    P3Code varchar(20) NULL,
    P3Desc varchar(100) NULL,
    P4Code varchar(20) NULL,
    P4Desc varchar(100) NULL,
    P5Code varchar(20) NULL,
    P5Desc varchar(100) NULL,
    CostingLaborCode varchar(20) NULL,
    CostingLaborDesc varchar(100) NULL,
    SellingLaborCode varchar(20) NULL,
    SellingLaborDesc varchar(100) NULL,
    ExtendStatus varchar(20) NOT NULL DEFAULT 'Active',
    StartDate datetime NOT NULL DEFAULT '1900-01-01',
    EndDate datetime NOT NULL DEFAULT '9999-12-31',
    PRIMARY KEY (Company, EmpCode)
);

-- The shifts of a service centre; times as HH:mm.
CREATE TABLE Shift (
    Company varchar(6) NOT NULL,
    ServCntr varchar(6) NOT NULL,
    ShiftID int NOT NULL,
    ShiftStart varchar(5) NOT NULL,
    ShiftEnd varchar(5) NOT NULL,
    PRIMARY KEY (Company, ServCntr, ShiftID)
);

CREATE TABLE Skill (
    Company varchar(6) NOT NULL,
    SkillCode varchar(20) NOT NULL,
    SkillDesc varchar(100) NULL,
    PRIMARY KEY (Company, SkillCode)
);

CREATE TABLE EmployeeSkill (
    Company varchar(6) NOT NULL,
    EmpCode varchar(20) NOT NULL,
    SkillCode varchar(20) NOT NULL,
    ObjectGroup varchar(20) NULL,
    SkillFactor float NOT NULL DEFAULT 1,
    PRIMARY KEY (Company, EmpCode, SkillCode)
);

-- eServiceTech: the times a technician booked on a task (clock, work, travel, break...), with the
-- order segment, its segment type (work, WIP, paid break...) and the state the storyline and the
-- work summary read (by the SOAP stand-in, stubs/ExternalServices); a started task has no end yet.
CREATE TABLE LaborTimeRecord (
    RecordId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Company varchar(6) NOT NULL,
    ServCntr varchar(6) NOT NULL,
    Technician varchar(20) NOT NULL,
    Shift varchar(10) NOT NULL DEFAULT '1',
    Task varchar(20) NOT NULL,
    StartTime datetime NOT NULL,
    EndTime datetime NULL,
    ServiceOrderNo varchar(20) NOT NULL DEFAULT '',
    ServiceOrderSegmentNo varchar(10) NOT NULL DEFAULT '',
    Description varchar(200) NOT NULL DEFAULT '',
    IsStarted tinyint(1) NOT NULL DEFAULT 0,
    LaborRecordStatus varchar(20) NOT NULL DEFAULT 'Stopped',
    SegmentType varchar(30) NOT NULL DEFAULT ''
);

DELIMITER //

-- One page of the employees of the company's centres, filtered by code or name, sorted by the
-- caller's text (a column of the result and ASC/DESC), with the count of all that match.
-- SearchType is in the contract but no caller passes it.
CREATE PROCEDURE eServicePlus_Employee_GetAll_V1(IN Company varchar(6), IN ServCntrList text, IN SearchCriteria varchar(100),
    IN PageIndex int, IN PageSize int, IN Sorting varchar(200), IN SearchType varchar(20))
BEGIN
    DECLARE total int;
    DECLARE list text DEFAULT PlainList(ServCntrList);
    DROP TEMPORARY TABLE IF EXISTS EmployeePage;
    CREATE TEMPORARY TABLE EmployeePage (TotalCount int NOT NULL DEFAULT 0)
        SELECT e.EmpCode AS EmployeeCode, e.EmpName AS EmployeeName, e.ServCntr AS ServiceCenter,
               e.ExtendStatus, e.StartDate, e.EndDate
        FROM Employee e
        WHERE e.Company = Company
          AND (list = '' OR FIND_IN_SET(e.ServCntr, list) > 0)
          AND (IFNULL(SearchCriteria, '') = '' OR e.EmpCode LIKE CONCAT('%', SearchCriteria, '%') OR e.EmpName LIKE CONCAT('%', SearchCriteria, '%'));
    SELECT COUNT(*) INTO total FROM EmployeePage;
    UPDATE EmployeePage SET TotalCount = total;
    SET @pageSize = IF(IFNULL(PageSize, 0) > 0, PageSize, 2147483647);
    SET @pageOffset = IF(IFNULL(PageIndex, 0) > 1, (PageIndex - 1) * @pageSize, 0);
    SET @pageSql = CONCAT('SELECT EmployeeCode, EmployeeName, ServiceCenter, TotalCount, EndDate, StartDate, ExtendStatus FROM EmployeePage ORDER BY ',
        IF(IFNULL(Sorting, '') = '', 'EmployeeCode', Sorting), ' LIMIT ?, ?');
    PREPARE pageStatement FROM @pageSql;
    EXECUTE pageStatement USING @pageOffset, @pageSize;
    DEALLOCATE PREPARE pageStatement;
    DROP TEMPORARY TABLE EmployeePage;
END //

-- Type-ahead: at most MaxRecords employees (all without it) whose code or name starts with Prefix;
-- non-service employees only when NonServiceEmp is 1/true.
CREATE PROCEDURE eServicePlus_GetAllEmployee_V1(IN Company varchar(6), IN Prefix varchar(100), IN NonServiceEmp varchar(5),
    IN ServCntrList text, IN MaxRecords int)
BEGIN
    DECLARE list text DEFAULT PlainList(ServCntrList);
    DECLARE maxRows int DEFAULT IFNULL(MaxRecords, 2147483647);
    SELECT e.EmpCode, e.EmpName, e.EmailId AS EmpMail, e.NonServiceEmp AS NonSerEmp, e.ServCntr AS ServiceCenter
    FROM Employee e
    WHERE e.Company = Company
      AND (list = '' OR FIND_IN_SET(e.ServCntr, list) > 0)
      AND (e.EmpCode LIKE CONCAT(IFNULL(Prefix, ''), '%') OR e.EmpName LIKE CONCAT(IFNULL(Prefix, ''), '%'))
      AND (e.NonServiceEmp = 0 OR NonServiceEmp IN ('1', 'true'))
    ORDER BY e.EmpName
    LIMIT maxRows;
END //

-- An employee with his foreman.
CREATE PROCEDURE eServicePlus_GetEmployeeDetails_V1(IN Company varchar(6), IN EmpCode varchar(20))
BEGIN
    SELECT e.EmpName, e.EmailId AS EmpEmailId, e.NonServiceEmp AS NonSerEmp, e.Culture AS EmpCulture,
           e.ForemanCode, f.EmpName AS ForemanName, f.Culture AS ForemanCulture, f.EmailId AS ForemanEmailId,
           e.Mobile1 AS EmpMobile1, e.Mobile2 AS EmpMobile2, e.CountryCode
    FROM Employee e
    LEFT JOIN Employee f ON f.Company = e.Company AND f.EmpCode = e.ForemanCode
    WHERE e.Company = Company AND e.EmpCode = EmpCode;
END //

-- The shifts of a service centre, or the shift of the employee when one is named.
CREATE PROCEDURE eServicePlus_Shift_GetAll_V1(IN Company varchar(6), IN ServCntr varchar(6), IN EmpCode varchar(20))
BEGIN
    SELECT s.ShiftID, s.ServCntr AS ServiceCenter
    FROM Shift s
    WHERE s.Company = Company AND s.ServCntr = ServCntr
      AND (IFNULL(EmpCode, '') = '' OR s.ShiftID = (SELECT e.ShiftID FROM Employee e WHERE e.Company = Company AND e.EmpCode = EmpCode))
    ORDER BY s.ShiftID;
END //

CREATE PROCEDURE eServicePlus_GetServiceEmployeeSkills_V1(IN Company varchar(6), IN EmpCode varchar(20))
BEGIN
    SELECT e.EmpCode AS EmployeeCode, e.EmpName AS EmployeeName, es.SkillCode AS Skill, s.SkillDesc, es.ObjectGroup, es.SkillFactor
    FROM EmployeeSkill es
    JOIN Employee e ON e.Company = es.Company AND e.EmpCode = es.EmpCode
    LEFT JOIN Skill s ON s.Company = es.Company AND s.SkillCode = es.SkillCode
    WHERE es.Company = Company AND es.EmpCode = EmpCode
    ORDER BY es.SkillCode;
END //

CREATE PROCEDURE eServicePlus_GetSkillList_V1(IN CompanyName varchar(6))
BEGIN
    SELECT s.SkillCode, s.SkillDesc FROM Skill s WHERE s.Company = CompanyName ORDER BY s.SkillCode;
END //

-- The employee's assignments that are not started yet, planned on the Days days from FromDate
-- (MM/dd/yyyy).
CREATE PROCEDURE eServicePlus_GetEmpUnstartedAssgnByDays_V1(IN Company varchar(6), IN EmpCode varchar(20), IN Days int, IN FromDate varchar(10))
BEGIN
    DECLARE fromDay date DEFAULT STR_TO_DATE(FromDate, '%m/%d/%Y');
    SELECT a.SONo AS ServiceOrderNo, a.SOSNo AS ServiceSegmentNo, a.SDate AS PlanStartTime, a.EDate AS PlanFinishTime,
           sg.Priority AS ProblemPriority, sg.Status AS SegmentStatus, sg.MachineNo, so.CustCode, so.CustName
    FROM Assignment a
    JOIN ServiceOrderSegment sg ON sg.Company = a.Company AND sg.SONo = a.SONo AND sg.SOSNo = a.SOSNo
    JOIN ServiceOrder so ON so.Company = a.Company AND so.SONo = a.SONo
    WHERE a.Company = Company AND a.EmpCode = EmpCode AND a.Started = 0
      AND a.SDate < fromDay + INTERVAL Days DAY AND a.EDate >= fromDay
    ORDER BY a.SDate;
END //

CREATE PROCEDURE eServicePlus_GetTechnicianDetails_V1(IN Company varchar(6), IN EmpCode varchar(20))
BEGIN
    SELECT e.EmpName AS EmployeeName1, e.EmailId, e.Telephone1, e.Telephone2, e.Culture AS TechLanguage,
           e.ForemanCode AS Foreman, f.EmpName AS ForemanName,
           e.DefaultPCode, e.DefaultPDesc, e.P2Code, e.P2Desc, e.P3Code, e.P3Desc, e.P4Code, e.P4Desc, e.P5Code, e.P5Desc,
           e.CostingLaborCode, e.CostingLaborDesc, e.SellingLaborCode, e.SellingLaborDesc,
           e.Address1, e.Address2, e.ServiceArea, e.ServiceCar, e.LoginCode,
           e.ServCntr AS ServiceCenter, sc.ServCntrDesc AS ServiceCenterDesc, e.MaxOverTime, e.Fax
    FROM Employee e
    LEFT JOIN Employee f ON f.Company = e.Company AND f.EmpCode = e.ForemanCode
    LEFT JOIN ServiceCenter sc ON sc.Company = e.Company AND sc.ServCntr = e.ServCntr
    WHERE e.Company = Company AND e.EmpCode = EmpCode;
END //

-- The shift times of the centres of the list (ShiftName is the shift's number, ServiceCenter the
-- centre's description).
CREATE PROCEDURE eServicePlus_GetServiceCenterShiftTimings_V1(IN Company varchar(6), IN ServCntr text)
BEGIN
    DECLARE list text DEFAULT PlainList(ServCntr);
    SELECT s.ShiftID AS ShiftName, s.ShiftStart, s.ShiftEnd, s.ServCntr AS ServCntrCode, sc.ServCntrDesc AS ServiceCenter
    FROM Shift s
    LEFT JOIN ServiceCenter sc ON sc.Company = s.Company AND sc.ServCntr = s.ServCntr
    WHERE s.Company = Company AND (list = '' OR FIND_IN_SET(s.ServCntr, list) > 0)
    ORDER BY s.ServCntr, s.ShiftID;
END //

-- eServiceTech: per technician of the list ('T1','T2'), shift, task and day of the Days days from
-- FromDate, the booked time as days, hours and minutes; the day as MM/dd/yyyy.
CREATE PROCEDURE eServiceTech_GetTechnicianTimesheet_V1(IN CompanyName varchar(6), IN ServCntrlist text, IN Technician text,
    IN FromDate datetime, IN Days int)
BEGIN
    DECLARE list text DEFAULT PlainList(ServCntrlist);
    DECLARE techList text DEFAULT PlainList(Technician);
    SELECT t.Technician, t.Shift, t.Task, DATE_FORMAT(DATE(t.StartTime), '%m/%d/%Y') AS StartDate,
           SUM(TIMESTAMPDIFF(MINUTE, t.StartTime, t.EndTime)) DIV 1440 AS Days,
           SUM(TIMESTAMPDIFF(MINUTE, t.StartTime, t.EndTime)) MOD 1440 DIV 60 AS Hours,
           SUM(TIMESTAMPDIFF(MINUTE, t.StartTime, t.EndTime)) MOD 60 AS Minutes
    FROM LaborTimeRecord t
    WHERE t.Company = CompanyName
      AND (list = '' OR FIND_IN_SET(t.ServCntr, list) > 0)
      AND FIND_IN_SET(t.Technician, techList) > 0
      AND t.StartTime >= DATE(FromDate) AND t.StartTime < DATE(FromDate) + INTERVAL Days DAY
    GROUP BY t.Technician, t.Shift, t.Task, DATE(t.StartTime)
    ORDER BY t.Technician, DATE(t.StartTime), t.Task;
END //

DELIMITER ;
