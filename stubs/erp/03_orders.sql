-- Stand-in of the ERP's service orders, their segments, the technicians' assignments to them and
-- the units' warranties, with the procedures of the warranty panel (api/Equipment) and the
-- dashboard tiles (api/Dashboard). The tables start empty; tests and tries fill them. Times are
-- kept in UTC.
USE eservice_erp;

CREATE TABLE ServiceOrder (
    Company varchar(6) NOT NULL,
    SONo varchar(20) NOT NULL,
    CustCode varchar(20) NULL,
    CustName varchar(100) NULL,
    InvToCustName varchar(100) NULL,
    CustPO varchar(30) NULL,
    OrderDate datetime NOT NULL,
    PrmsDate datetime NULL,
    IsMonthlyOrder int NOT NULL DEFAULT 0,
    PRIMARY KEY (Company, SONo)
);

-- A segment belongs to a service centre (ServCntr) and may be executed by another (ExeServCntr);
-- lists of centres select the segments of either. Status is its status code.
CREATE TABLE ServiceOrderSegment (
    Company varchar(6) NOT NULL,
    SONo varchar(20) NOT NULL,
    SOSNo int NOT NULL,
    ServCntr varchar(6) NOT NULL,
    ExeServCntr varchar(6) NULL,
    Status varchar(20) NOT NULL,
    SegDesc varchar(100) NULL,
    SegmentType varchar(30) NULL,
    JobDesc varchar(100) NULL,
    ForemanCode varchar(20) NULL,
    UnitNo varchar(20) NULL,
    ModelNo varchar(30) NULL,
    SerialNo varchar(30) NULL,
    MachineNo varchar(30) NULL,
    Priority int NOT NULL DEFAULT 0,
    EstHours decimal(10,2) NOT NULL DEFAULT 0,
    ActHours decimal(10,2) NOT NULL DEFAULT 0,
    BOParts varchar(3) NOT NULL DEFAULT 'No',
    SegmentDate datetime NOT NULL,
    LaborDate datetime NULL,
    TransactionDate datetime NULL,
    CustCulture varchar(10) NULL,
    CustEmailId varchar(256) NULL,
    CustMobile varchar(30) NULL,
    WorksiteAddress varchar(200) NULL,
    Complaint varchar(500) NULL,
    PRIMARY KEY (Company, SONo, SOSNo)
);

-- A technician's planned time on a segment; Started once he began it.
CREATE TABLE Assignment (
    Company varchar(6) NOT NULL,
    SONo varchar(20) NOT NULL,
    SOSNo int NOT NULL,
    LineNo int NOT NULL,
    EmpCode varchar(20) NOT NULL,
    SDate datetime NOT NULL,
    EDate datetime NOT NULL,
    SchHours decimal(10,2) NOT NULL,
    Started int NOT NULL DEFAULT 0,
    PRIMARY KEY (Company, SONo, SOSNo, LineNo)
);

-- The span, the scheduled hours and the last line of each segment's assignments.
CREATE VIEW SegmentAssignment AS
    SELECT a.Company, a.SONo, a.SOSNo, MIN(a.SDate) AS SDate, MAX(a.EDate) AS EDate, SUM(a.SchHours) AS SchHours, MAX(a.LineNo) AS LastLineNo
    FROM Assignment a
    GROUP BY a.Company, a.SONo, a.SOSNo;

CREATE TABLE Warranty (
    Company varchar(6) NOT NULL,
    UnitNo varchar(20) NOT NULL,
    WarrantyCode varchar(20) NOT NULL,
    Description varchar(100) NULL,
    WarrantyCerNo varchar(30) NULL,
    StartDate datetime NULL,
    EndDate datetime NULL,
    Status varchar(20) NULL,
    StartReading decimal(12,2) NOT NULL DEFAULT 0,
    EndReading decimal(12,2) NOT NULL DEFAULT 0,
    PRIMARY KEY (Company, UnitNo, WarrantyCode)
);

DELIMITER //

-- The warranties of the unit; without a unit number, of the unit of the order's segment.
CREATE PROCEDURE eServicePlus_GetWarrantyInformation_V1(IN Company varchar(6), IN UnitNo varchar(20), IN ServiceOrder varchar(20), IN ServiceSegment varchar(10))
BEGIN
    DECLARE unit varchar(20) DEFAULT NULLIF(UnitNo, '');
    IF unit IS NULL THEN
        SELECT sg.UnitNo INTO unit FROM ServiceOrderSegment sg
        WHERE sg.Company = Company AND sg.SONo = ServiceOrder AND sg.SOSNo = ServiceSegment;
    END IF;
    SELECT w.WarrantyCode, w.Description, w.WarrantyCerNo, w.StartDate, w.EndDate, w.Status, w.StartReading, w.EndReading
    FROM Warranty w
    WHERE w.Company = Company AND w.UnitNo = unit
    ORDER BY w.StartDate, w.WarrantyCode;
END //

-- The work orders (order/segment) planned on the day of UtcTime at the centres of the list, with
-- the technician and the start of each assignment (yyyy-MM-dd HH:mm, UTC).
CREATE PROCEDURE eServicePlus_GetWorkorderSchedule_V1(IN Company varchar(6), IN ServCntrList text, IN UtcTime datetime)
BEGIN
    DECLARE list text DEFAULT PlainList(ServCntrList);
    SELECT CONCAT(a.SONo, '/', a.SOSNo) AS WorkorderNo, sg.Status, DATE_FORMAT(a.SDate, '%Y-%m-%d %H:%i') AS AssignedOn,
           IFNULL(e.EmpName, a.EmpCode) AS TechnicianName
    FROM Assignment a
    JOIN ServiceOrderSegment sg ON sg.Company = a.Company AND sg.SONo = a.SONo AND sg.SOSNo = a.SOSNo
    LEFT JOIN Employee e ON e.Company = a.Company AND e.EmpCode = a.EmpCode
    WHERE a.Company = Company
      AND (list = '' OR FIND_IN_SET(sg.ServCntr, list) > 0 OR FIND_IN_SET(sg.ExeServCntr, list) > 0)
      AND a.SDate < DATE(UtcTime) + INTERVAL 1 DAY AND a.EDate >= DATE(UtcTime)
    ORDER BY a.SDate, a.SONo, a.SOSNo;
END //

-- The number of segments of the centre in each status.
CREATE PROCEDURE eServicePlus_GetWorkorderStatusCount_V1(IN Company varchar(6), IN ServCntr varchar(6))
BEGIN
    DROP TEMPORARY TABLE IF EXISTS WorkorderStatusCount;
    CREATE TEMPORARY TABLE WorkorderStatusCount (`Status Count` int NOT NULL)
        SELECT sg.Status, COUNT(*) AS `Status Count`
        FROM ServiceOrderSegment sg
        WHERE sg.Company = Company AND (sg.ServCntr = ServCntr OR sg.ExeServCntr = ServCntr)
        GROUP BY sg.Status;
    SELECT w.Status, w.`Status Count` FROM WorkorderStatusCount w ORDER BY w.Status;
    DROP TEMPORARY TABLE WorkorderStatusCount;
END //

DELIMITER ;
