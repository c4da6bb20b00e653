-- Stand-in of what the assigning jobs of the scheduling board (api/Scheduling: assign, manual and
-- recurring assign, move and resize, unassign, external booking) and of the auto-assignment
-- (api/AutoAssign) call in the ERP and eServiceTech: the writes of the assignments of
-- 03_orders.sql (each a line of its segment), the segment's scheduled hours, a technician's
-- assignments, the labour of a stopped task and the time log of a started one, and the locations,
-- allocations and unallocated segments the auto-assignment reads. A technician an assignment names
-- becomes the segment's technician; with none yet, its foreman too (IsUpdateForemanHdr). Tables
-- start empty; tests and tries fill them. Times are kept in UTC.
USE eservice_erp;

-- eServiceTech: the planned window of a technician's task on a segment (its time log), which a
-- resize of the started task moves.
CREATE TABLE TaskTimelog (
    Company varchar(6) NOT NULL,
    ServiceOrder varchar(20) NOT NULL,
    ServiceSegment int NOT NULL,
    Engineer varchar(20) NOT NULL,
    PlannedStartTime datetime NOT NULL,
    PlannedFinishTime datetime NOT NULL
);

DELIMITER //

-- The technician who is to be the segment's (EmpCode; an empty row for none), and whether he
-- becomes its foreman as well; with UpdateHeader the segment without a foreman takes him.
CREATE PROCEDURE SegmentTechnician(IN Company varchar(6), IN SONo varchar(20), IN SOSNo int, IN EmpCode varchar(20), IN UpdateHeader int)
BEGIN
    DECLARE foreman int DEFAULT 0;
    IF UpdateHeader = 1 AND IFNULL(EmpCode, '') <> '' THEN
        UPDATE ServiceOrderSegment sg SET sg.ForemanCode = EmpCode
        WHERE sg.Company = Company AND sg.SONo = SONo AND sg.SOSNo = SOSNo AND IFNULL(sg.ForemanCode, '') = '';
        SET foreman = ROW_COUNT() > 0;
    END IF;
    SELECT IFNULL(EmpCode, '') AS EmpCode, IFNULL((SELECT e.EmpName FROM Employee e WHERE e.Company = Company AND e.EmpCode = EmpCode), '') AS EmpName,
           foreman AS IsUpdateForemanHdr;
END //

-- A new line of the segment for the technician (Result 1 and its LineNo; 0 when the segment is
-- not there); with UpdateTechnicianInERP 'true' then the technician (SegmentTechnician).
CREATE PROCEDURE eServicePlus_InsertSOSAssignment_V1(IN Company varchar(6), IN SONo varchar(20), IN SOSNo int, IN EmpCode varchar(20),
    IN SDate datetime, IN EDate datetime, IN AssigDuration decimal(10,2), IN RecurId int, IN UpdateTechnicianInERP varchar(10), IN Source varchar(20))
BEGIN
    DECLARE line int DEFAULT 0;
    IF EXISTS (SELECT 1 FROM ServiceOrderSegment sg WHERE sg.Company = Company AND sg.SONo = SONo AND sg.SOSNo = SOSNo) THEN
        SELECT IFNULL(MAX(a.LineNo), 0) + 1 INTO line FROM Assignment a WHERE a.Company = Company AND a.SONo = SONo AND a.SOSNo = SOSNo;
        INSERT INTO Assignment (Company, SONo, SOSNo, LineNo, EmpCode, SDate, EDate, SchHours, Started, RecurId)
        VALUES (Company, SONo, SOSNo, line, EmpCode, SDate, EDate, AssigDuration, 0, IFNULL(RecurId, 0));
    END IF;
    SELECT IF(line > 0, 1, 0) AS Result, line AS `LineNo`;
    IF line > 0 AND UpdateTechnicianInERP = 'true' THEN
        CALL SegmentTechnician(Company, SONo, SOSNo, EmpCode, 1);
    END IF;
END //

-- Moves the line to the technician and times given (with UpdateOccurence, every line of the
-- recurrence RecurId to the times of day given, each on its own day) and gives the number of
-- lines moved; with UpdateTechnicianInERP 'true' then the technician (SegmentTechnician).
CREATE PROCEDURE eServicePlus_UpdateSOSAssignment_V1(IN Company varchar(6), IN SONo varchar(20), IN SOSNo int, IN `LineNo` int, IN EmpCode varchar(20),
    IN SDate datetime, IN EDate datetime, IN AssigDuration decimal(10,2), IN RecurId int, IN UpdateOccurence int, IN UpdateTechnicianInERP varchar(10),
    IN Source varchar(20))
BEGIN
    DECLARE moved int DEFAULT 0;
    IF IFNULL(UpdateOccurence, 0) = 0 OR IFNULL(RecurId, 0) = 0 THEN
        UPDATE Assignment a SET a.EmpCode = EmpCode, a.SDate = SDate, a.EDate = EDate, a.SchHours = AssigDuration
        WHERE a.Company = Company AND a.SONo = SONo AND a.SOSNo = SOSNo AND a.LineNo = `LineNo`;
    ELSE
        UPDATE Assignment a SET a.EmpCode = EmpCode, a.SDate = TIMESTAMP(DATE(a.SDate), TIME(SDate)),
               a.EDate = TIMESTAMP(DATE(a.SDate), TIME(SDate)) + INTERVAL TIMESTAMPDIFF(SECOND, SDate, EDate) SECOND, a.SchHours = AssigDuration
        WHERE a.Company = Company AND a.SONo = SONo AND a.SOSNo = SOSNo AND a.RecurId = RecurId;
    END IF;
    SET moved = ROW_COUNT();
    SELECT moved AS Result;
    IF moved > 0 AND UpdateTechnicianInERP = 'true' THEN
        CALL SegmentTechnician(Company, SONo, SOSNo, EmpCode, 1);
    END IF;
END //

-- Removes the line (with UpdateOccurence, every line of the recurrence RecurId); with
-- UpdateTechnicianInERP 'true' first the technician of the last line left (SegmentTechnician),
-- then the number of lines removed.
CREATE PROCEDURE eServicePlus_DeallocateSOS_V1(IN Company varchar(6), IN SONo varchar(20), IN SOSNo int, IN `LineNo` int, IN RecurId int,
    IN UpdateOccurence int, IN UpdateTechnicianInERP varchar(10))
BEGIN
    DECLARE removed int DEFAULT 0;
    DECLARE lastTech varchar(20);
    DELETE a FROM Assignment a
    WHERE a.Company = Company AND a.SONo = SONo AND a.SOSNo = SOSNo
      AND IF(IFNULL(UpdateOccurence, 0) = 0 OR IFNULL(RecurId, 0) = 0, a.LineNo = `LineNo`, a.RecurId = RecurId);
    SET removed = ROW_COUNT();
    IF UpdateTechnicianInERP = 'true' THEN
        SELECT a.EmpCode INTO lastTech FROM Assignment a WHERE a.Company = Company AND a.SONo = SONo AND a.SOSNo = SOSNo ORDER BY a.LineNo DESC LIMIT 1;
        CALL SegmentTechnician(Company, SONo, SOSNo, lastTech, 0);
    END IF;
    SELECT removed AS Result;
END //

-- The scheduled hours of the segment: the sum of its lines.
CREATE PROCEDURE eServicePlus_GetSchHours_V1(IN Company varchar(6), IN SONo varchar(20), IN SOSNo int)
BEGIN
    SELECT IFNULL(SUM(a.SchHours), 0) AS SchHours FROM Assignment a WHERE a.Company = Company AND a.SONo = SONo AND a.SOSNo = SOSNo;
END //

-- The technician's assignments that overlap the Days days from FromDate.
CREATE PROCEDURE eServicePlus_GetTechnicianAssignments_V1(IN Company varchar(6), IN EmpCode varchar(20), IN FromDate datetime, IN Days int)
BEGIN
    SELECT a.EmpCode, IFNULL(e.EmpName, '') AS EmpName, a.SONo, a.SOSNo, a.LineNo, a.SchHours AS ActHours, a.SDate, a.EDate,
           IFNULL(so.CustName, '') AS CustName, IFNULL(sg.BOParts, 'No') AS BOParts
    FROM Assignment a
    LEFT JOIN Employee e ON e.Company = a.Company AND e.EmpCode = a.EmpCode
    LEFT JOIN ServiceOrder so ON so.Company = a.Company AND so.SONo = a.SONo
    LEFT JOIN ServiceOrderSegment sg ON sg.Company = a.Company AND sg.SONo = a.SONo AND sg.SOSNo = a.SOSNo
    WHERE a.Company = Company AND a.EmpCode = EmpCode AND a.EDate > FromDate AND a.SDate < FromDate + INTERVAL Days DAY
    ORDER BY a.SDate;
END //

-- The labour the engineer booked and stopped on the segment within the old planned window, as the
-- labour lines of the booking service (t_...; times in UTC, t_tzon the zone of his device); when
-- one of them is approved, instead whether each is approved (approv) and its status.
CREATE PROCEDURE eServicePlus_GetLaborData_V1(IN CompanyName varchar(6), IN ServiceOrder varchar(20), IN ServiceSegment int,
    IN OldServiceEngineer varchar(20), IN PlannedStartTime datetime, IN PlannedFinishTime datetime)
BEGIN
    DROP TEMPORARY TABLE IF EXISTS LaborData;
    CREATE TEMPORARY TABLE LaborData
        SELECT t.* FROM LaborTimeRecord t
        WHERE t.Company = CompanyName AND t.ServiceOrderNo = ServiceOrder AND t.ServiceOrderSegmentNo = ServiceSegment
          AND t.Technician = OldServiceEngineer AND t.IsStarted = 0 AND t.EndTime IS NOT NULL
          AND t.StartTime < PlannedFinishTime AND t.EndTime > PlannedStartTime;
    IF EXISTS (SELECT 1 FROM LaborData l WHERE l.LaborRecordStatus = 'Approved') THEN
        SELECT IF(l.LaborRecordStatus = 'Approved', 1, 0) AS approv, 0 AS status, l.RecordId AS t_seqn
        FROM LaborData l ORDER BY l.LaborRecordStatus = 'Approved' DESC, l.StartTime;
    ELSE
        SELECT l.RecordId AS t_seqn, '' AS t_rtxt, CONCAT('LTR', l.RecordId) AS t_rcod, 'eServiceTech' AS t_afrm, IFNULL(sg.CompClass, '') AS t_cocl,
               l.Technician AS t_emno, IFNULL(e.ForemanCode, '') AS t_efrm, l.EndTime AS t_etim, IFNULL(sg.EstHours, 0) AS t_ehrs, '' AS t_chlt,
               1 AS t_lino, 0 AS t_maet, l.ServCntr AS t_cwoc, IFNULL(sg.ForemanCode, '') AS t_ofrm, 0 AS t_pseq, l.EndTime AS t_retm,
               ROUND(TIMESTAMPDIFF(MINUTE, l.StartTime, l.EndTime) / 60, 2) AS t_rhrs, l.StartTime AS t_rstm, l.ServiceOrderSegmentNo AS t_acln,
               l.ServiceOrderNo AS t_orno, l.Shift AS t_shft, l.StartTime AS t_stim, l.Task AS t_ctsk,
               ROUND(TIMESTAMPDIFF(MINUTE, l.StartTime, l.EndTime) / 60, 2) AS t_hurs, '' AS t_tkid, IFNULL(d.EmployeeTimeZone, 'UTC') AS t_tzon,
               DATE(l.StartTime) AS t_wdat, 0 AS t_prc1, 0 AS t_prc2, 0 AS t_prc3, 0 AS t_prc4, 0 AS t_prc5, DAYOFWEEK(l.StartTime) AS t_day,
               0 AS t_fild, 0 AS t_ledh, 0 AS t_cons, 0 AS t_incf, 0 AS t_trvl, 0 AS t_crgh, 0 AS t_injf, 0 AS t_fwct, 0 AS t_dtrv, '' AS t_dtru,
               0 AS t_pdim, 0 AS t_loal, 0 AS t_faid, '' AS t_injt, '' AS t_inct, 0 AS t_btim, 0 AS t_pant, 0 AS t_tcrb, 0 AS t_whrs
        FROM LaborData l
        LEFT JOIN ServiceOrderSegment sg ON sg.Company = l.Company AND sg.SONo = l.ServiceOrderNo AND sg.SOSNo = l.ServiceOrderSegmentNo
        LEFT JOIN Employee e ON e.Company = l.Company AND e.EmpCode = l.Technician
        LEFT JOIN EmployeeDevice d ON d.Company = l.Company AND d.ResourceId = l.Technician
        ORDER BY l.StartTime;
    END IF;
    DROP TEMPORARY TABLE LaborData;
END //

-- eServiceTech: moves the time log of the engineer's task on the segment from the old planned
-- window (its start) to the new one.
CREATE PROCEDURE eServiceTech_UpdateTimelog_V1(IN CompanyName varchar(6), IN ServiceOrder varchar(20), IN ServiceSegment int,
    IN OldServiceEngineer varchar(20), IN PlannedStartTime datetime, IN PlannedFinishTime datetime, IN DefaultStartTime datetime, IN DefaultEndTime datetime)
BEGIN
    UPDATE TaskTimelog l SET l.PlannedStartTime = DefaultStartTime, l.PlannedFinishTime = DefaultEndTime
    WHERE l.Company = CompanyName AND l.ServiceOrder = ServiceOrder AND l.ServiceSegment = ServiceSegment
      AND l.Engineer = OldServiceEngineer AND l.PlannedStartTime = PlannedStartTime;
END //

-- Auto-assignment: the segments of the company made from FromDate (a date as text, yyyy-MM-dd or
-- MM/dd/yyyy) that have no assignment yet, with their unit and planned span (from the segment
-- date, its estimate long).
CREATE PROCEDURE eServicePlus_GetUnallocatedServiceOrders_V1(IN Company varchar(6), IN FromDate varchar(30))
BEGIN
    SELECT sg.SONo AS OrderNo, sg.SOSNo AS SegmentNo, sg.ServCntr AS ServiceCenterCode, sg.Priority, IFNULL(so.PrmsDate, so.OrderDate) AS PromiseDate,
           IFNULL(sg.SegmentType, '') AS SegmentTypeCode, IFNULL(sg.SegmentType, '') AS SegmentType, IFNULL(sg.UnitNo, '') AS UnitNo,
           IFNULL(sg.ModelNo, '') AS ModelCode, IFNULL(sg.SerialNo, '') AS SerialNo, IFNULL(sg.Manuf, '') AS Manufacturer,
           IFNULL(sg.ForemanCode, '') AS ForemanCode, sg.SegmentDate AS PlannedStartTime,
           sg.SegmentDate + INTERVAL ROUND(sg.EstHours * 60) MINUTE AS PlannedEndTime, IFNULL(sg.ModelDesc, '') AS ModelDescription
    FROM ServiceOrderSegment sg
    JOIN ServiceOrder so ON so.Company = sg.Company AND so.SONo = sg.SONo
    WHERE sg.Company = Company AND sg.SegmentDate >= SqlServerDate(FromDate)
      AND NOT EXISTS (SELECT 1 FROM Assignment a WHERE a.Company = sg.Company AND a.SONo = sg.SONo AND a.SOSNo = sg.SOSNo)
    ORDER BY sg.SONo, sg.SOSNo;
END //

-- Auto-assignment: the service technicians of the company, each with his assignments that end
-- from FromDate on (one row without a segment, SegmentNo 0, for a technician without any).
CREATE PROCEDURE eServicePlus_GetTechnicianAllocation_V1(IN Company varchar(6), IN FromDate varchar(30))
BEGIN
    SELECT e.EmpCode AS EmployeeNo, e.EmpName AS EmployeeName, a.SONo AS OrderNo, a.SOSNo AS SegmentNo, a.SDate AS PlannedStartTime, a.EDate AS PlannedEndTime
    FROM Employee e
    LEFT JOIN Assignment a ON a.Company = e.Company AND a.EmpCode = e.EmpCode AND a.EDate >= SqlServerDate(FromDate)
    WHERE e.Company = Company AND e.NonServiceEmp = 0
    ORDER BY e.EmpCode, a.SDate;
END //

-- Auto-assignment: the last reported position of the units of the list (U1,U2).
CREATE PROCEDURE eServicePlus_GetEquipmentLocation_V1(IN Company varchar(6), IN UnitNo text)
BEGIN
    DECLARE list text DEFAULT PlainList(UnitNo);
    SELECT q.UnitNo AS UnitNumber, q.Lat AS Latitude, q.`Long` AS Logitude, q.EquipAddr AS EquipmentAddress, q.GPSLastUpdate AS ReportedOn
    FROM Equipment q
    WHERE q.Company = Company AND FIND_IN_SET(q.UnitNo, list) > 0
    ORDER BY q.UnitNo;
END //

-- Auto-assignment: the last reported position of the technicians of the list ('E1','E2').
CREATE PROCEDURE eServicePlus_GetEmployeeLocations_V1(IN CompanyName varchar(6), IN EmployeeList text)
BEGIN
    DECLARE list text DEFAULT PlainList(EmployeeList);
    SELECT e.EmpCode AS EmployeeCode, e.Lat AS Latitude, e.`Long` AS Longitude, e.LocationUpdatedOn AS ModifiedOn
    FROM Employee e
    WHERE e.Company = CompanyName AND FIND_IN_SET(e.EmpCode, list) > 0
    ORDER BY e.EmpCode;
END //

DELIMITER ;
