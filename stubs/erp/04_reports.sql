-- Stand-in of the ERP's scheduler reports (api/Report) over the orders, segments, assignments
-- and employees of 02_employees.sql and 03_orders.sql (the tables start empty; tests and tries
-- fill them), and the log of the assignment actions the users took (the recent orders report),
-- which is the program's own TrnAssignmentLog in the tenant's database eservice_t1.
-- Centre lists come quoted ('SC1','SC2'); a segment is at a centre when it belongs to it or is
-- executed by it. DisplayMonthlyOrder 0/false leaves out the monthly orders; empty shows them.
USE eservice_erp;

DELIMITER //

-- The assignments from FromDate to ToDate (whole days) at the centres, of the segments of the
-- foremen and the status codes of the lists when they are given.
CREATE PROCEDURE eServicePlus_GetTechnicianAssignmentReport_V1(IN Company varchar(6), IN ServCntrList text, IN FromDate datetime, IN ToDate datetime,
    IN Foreman text, IN StatusList text, IN DisplayMonthlyOrder varchar(5))
BEGIN
    DECLARE list text DEFAULT PlainList(ServCntrList);
    DECLARE foremen text DEFAULT PlainList(Foreman);
    DECLARE statuses text DEFAULT PlainList(StatusList);
    SELECT sg.ServCntr, sc.ServCntrDesc, a.EmpCode, e.EmpName, a.SONo, a.SOSNo, sg.ActHours, a.SchHours, sg.EstHours,
           a.SDate, a.EDate, so.PrmsDate, so.CustName, sg.Status AS SOSStatus, sg.ModelNo, sg.BOParts, sg.SerialNo, sg.SegDesc,
           so.CustPO, so.InvToCustName, sg.ExeServCntr, xc.ServCntrDesc AS ExeServCntrDesc
    FROM Assignment a
    JOIN ServiceOrderSegment sg ON sg.Company = a.Company AND sg.SONo = a.SONo AND sg.SOSNo = a.SOSNo
    JOIN ServiceOrder so ON so.Company = a.Company AND so.SONo = a.SONo
    LEFT JOIN Employee e ON e.Company = a.Company AND e.EmpCode = a.EmpCode
    LEFT JOIN ServiceCenter sc ON sc.Company = sg.Company AND sc.ServCntr = sg.ServCntr
    LEFT JOIN ServiceCenter xc ON xc.Company = sg.Company AND xc.ServCntr = sg.ExeServCntr
    WHERE a.Company = Company
      AND (list = '' OR FIND_IN_SET(sg.ServCntr, list) > 0 OR FIND_IN_SET(sg.ExeServCntr, list) > 0)
      AND a.SDate < DATE(ToDate) + INTERVAL 1 DAY AND a.EDate >= DATE(FromDate)
      AND (foremen = '' OR FIND_IN_SET(sg.ForemanCode, foremen) > 0)
      AND (statuses = '' OR FIND_IN_SET(sg.Status, statuses) > 0)
      AND (IFNULL(DisplayMonthlyOrder, '') NOT IN ('0', 'false') OR so.IsMonthlyOrder = 0)
    ORDER BY sg.ServCntr, a.EmpCode, a.SDate;
END //

-- The assignments from FromDate to ToDate at the centres, each with the length of the
-- technician's shift in hours (his shift, else the first of his centre, else 0), its number in
-- the technician's day and whether it overlaps another of his assignments.
CREATE PROCEDURE eServicePlus_GetOverallocationReport_V1(IN Company varchar(6), IN ServCntrList text, IN FromDate datetime, IN ToDate datetime)
BEGIN
    DECLARE list text DEFAULT PlainList(ServCntrList);
    SELECT sg.ServCntr, sc.ServCntrDesc, a.EmpCode, e.EmpName, a.SchHours, a.SDate,
           IFNULL((SELECT MOD(TIME_TO_SEC(TIMEDIFF(s.ShiftEnd, s.ShiftStart)) + 86400, 86400) / 3600 FROM Shift s
                   WHERE s.Company = e.Company AND s.ServCntr = e.ServCntr AND (s.ShiftID = e.ShiftID OR e.ShiftID IS NULL)
                   ORDER BY s.ShiftID LIMIT 1), 0) AS ShiftDuration,
           a.EDate,
           ROW_NUMBER() OVER (PARTITION BY a.EmpCode, DATE(a.SDate) ORDER BY a.SDate) AS rownum,
           EXISTS (SELECT 1 FROM Assignment o
                   WHERE o.Company = a.Company AND o.EmpCode = a.EmpCode AND o.SDate < a.EDate AND o.EDate > a.SDate
                     AND NOT (o.SONo = a.SONo AND o.SOSNo = a.SOSNo AND o.LineNo = a.LineNo)) AS isOverlapped,
           sg.ExeServCntr, xc.ServCntrDesc AS ExeServCntrDesc
    FROM Assignment a
    JOIN ServiceOrderSegment sg ON sg.Company = a.Company AND sg.SONo = a.SONo AND sg.SOSNo = a.SOSNo
    LEFT JOIN Employee e ON e.Company = a.Company AND e.EmpCode = a.EmpCode
    LEFT JOIN ServiceCenter sc ON sc.Company = sg.Company AND sc.ServCntr = sg.ServCntr
    LEFT JOIN ServiceCenter xc ON xc.Company = sg.Company AND xc.ServCntr = sg.ExeServCntr
    WHERE a.Company = Company
      AND (list = '' OR FIND_IN_SET(sg.ServCntr, list) > 0 OR FIND_IN_SET(sg.ExeServCntr, list) > 0)
      AND a.SDate < DATE(ToDate) + INTERVAL 1 DAY AND a.EDate >= DATE(FromDate)
    ORDER BY a.EmpCode, a.SDate;
END //

-- The technicians' assignments from FromDate to ToDate at the centres; of the segment type
-- ReportType when it is given.
CREATE PROCEDURE eServicePlus_GetTechnicianWorkReport_V1(IN Company varchar(6), IN ServCntrList text, IN FromDate datetime, IN ToDate datetime, IN ReportType varchar(30))
BEGIN
    DECLARE list text DEFAULT PlainList(ServCntrList);
    SELECT sg.ServCntr AS ServiceCenter, sc.ServCntrDesc, a.EmpCode AS EmployeeID, e.EmpName AS EmployeeName,
           a.SchHours AS ActivityHours, a.SDate AS StartDateTime, a.EDate AS EndDateTime, so.PrmsDate AS Promisedate,
           a.SONo, a.SOSNo, so.CustName AS CustomerName, sg.Status AS StatusCode, sg.SegmentType, a.LineNo,
           so.IsMonthlyOrder, sg.ExeServCntr AS ExecutingSC, xc.ServCntrDesc AS ExecutingSCDesc
    FROM Assignment a
    JOIN ServiceOrderSegment sg ON sg.Company = a.Company AND sg.SONo = a.SONo AND sg.SOSNo = a.SOSNo
    JOIN ServiceOrder so ON so.Company = a.Company AND so.SONo = a.SONo
    LEFT JOIN Employee e ON e.Company = a.Company AND e.EmpCode = a.EmpCode
    LEFT JOIN ServiceCenter sc ON sc.Company = sg.Company AND sc.ServCntr = sg.ServCntr
    LEFT JOIN ServiceCenter xc ON xc.Company = sg.Company AND xc.ServCntr = sg.ExeServCntr
    WHERE a.Company = Company
      AND (list = '' OR FIND_IN_SET(sg.ServCntr, list) > 0 OR FIND_IN_SET(sg.ExeServCntr, list) > 0)
      AND a.SDate < DATE(ToDate) + INTERVAL 1 DAY AND a.EDate >= DATE(FromDate)
      AND (IFNULL(ReportType, '') = '' OR sg.SegmentType = ReportType)
    ORDER BY a.EmpCode, a.SDate;
END //

-- The segments at the centres (of the status codes of OrderStatusCode when given) with the days
-- since their order, segment, labour and transaction dates (a missing date is 1900-01-01 and 0
-- days); AgingDays counts from the date AgingBy names (OrderDate, SegmentDate, LaborDate or
-- TransactionDate; OrderDate when empty). WhereClause (on AgingDays) and OrderBy are the texts
-- the caller built.
CREATE PROCEDURE eServicePlus_GetAgingReport_V1(IN Company varchar(6), IN ServCntrList text, IN WhereClause text, IN OrderBy text,
    IN AgingBy varchar(30), IN OrderStatusCode text, IN DisplayMonthlyOrder varchar(5))
BEGIN
    DECLARE list text DEFAULT PlainList(ServCntrList);
    DECLARE statuses text DEFAULT PlainList(OrderStatusCode);
    DROP TEMPORARY TABLE IF EXISTS AgingRows;
    CREATE TEMPORARY TABLE AgingRows
        SELECT sg.ServCntr, sg.SONo AS SONO, sg.SOSNo AS SOSNO, so.CustName, sg.SegmentType, sg.UnitNo, sg.ModelNo, sg.SerialNo,
               sg.JobDesc, sg.ForemanCode AS Foreman,
               so.OrderDate, DATEDIFF(CURDATE(), so.OrderDate) AS OrderDateAging,
               sg.SegmentDate, DATEDIFF(CURDATE(), sg.SegmentDate) AS SegmentDateAging,
               IFNULL(sg.LaborDate, CAST('1900-01-01' AS datetime)) AS LaborDate, IFNULL(DATEDIFF(CURDATE(), sg.LaborDate), 0) AS LaborDateAging,
               IFNULL(sg.TransactionDate, CAST('1900-01-01' AS datetime)) AS TransactionDate, IFNULL(DATEDIFF(CURDATE(), sg.TransactionDate), 0) AS TransactionDateAging,
               sg.Status AS SOSStatus,
               IFNULL(DATEDIFF(CURDATE(), CASE AgingBy WHEN 'SegmentDate' THEN sg.SegmentDate WHEN 'LaborDate' THEN sg.LaborDate
                   WHEN 'TransactionDate' THEN sg.TransactionDate ELSE so.OrderDate END), 0) AS AgingDays,
               sg.BOParts, sg.ExeServCntr AS ExeServiceCenter, xc.ServCntrDesc AS ExeServiceCenterDesc
        FROM ServiceOrderSegment sg
        JOIN ServiceOrder so ON so.Company = sg.Company AND so.SONo = sg.SONo
        LEFT JOIN ServiceCenter xc ON xc.Company = sg.Company AND xc.ServCntr = sg.ExeServCntr
        WHERE sg.Company = Company
          AND (list = '' OR FIND_IN_SET(sg.ServCntr, list) > 0 OR FIND_IN_SET(sg.ExeServCntr, list) > 0)
          AND (statuses = '' OR FIND_IN_SET(sg.Status, statuses) > 0)
          AND (IFNULL(DisplayMonthlyOrder, '') NOT IN ('0', 'false') OR so.IsMonthlyOrder = 0);
    SET @agingSql = CONCAT('SELECT * FROM AgingRows',
        IF(IFNULL(WhereClause, '') = '', '', CONCAT(' WHERE ', WhereClause)),
        ' ORDER BY ', IF(IFNULL(OrderBy, '') = '', 'AgingDays DESC, SONO, SOSNO', OrderBy));
    PREPARE agingStatement FROM @agingSql;
    EXECUTE agingStatement;
    DEALLOCATE PREPARE agingStatement;
    DROP TEMPORARY TABLE AgingRows;
END //

-- The assignment actions the user CreatedBy took from FromDate to ToDate (whole days) at the
-- centres, newest first.
CREATE PROCEDURE eServicePlus_GetRecentOrdersReport_V1(IN Company varchar(6), IN ServCntrList text, IN FromDate datetime, IN ToDate datetime,
    IN CreatedBy varchar(100), IN DisplayMonthlyOrder varchar(5))
BEGIN
    DECLARE list text DEFAULT PlainList(ServCntrList);
    SELECT l.ServiceOrder, l.SegmentNo, sg.Status, l.AssignmentStartDate, l.AssignmentEndDate, l.ServiceCenter, l.Action,
           l.CreatedOn, l.EmployeeCode, sg.SerialNo, so.CustName, sg.ExeServCntr, xc.ServCntrDesc AS ExeServCntrDesc
    FROM eservice_t1.TrnAssignmentLog l
    LEFT JOIN ServiceOrderSegment sg ON sg.Company = l.Company AND sg.SONo = l.ServiceOrder AND sg.SOSNo = l.SegmentNo
    LEFT JOIN ServiceOrder so ON so.Company = l.Company AND so.SONo = l.ServiceOrder
    LEFT JOIN ServiceCenter xc ON xc.Company = sg.Company AND xc.ServCntr = sg.ExeServCntr
    WHERE l.Company = Company AND l.CreatedBy = CreatedBy
      AND (list = '' OR FIND_IN_SET(l.ServiceCenter, list) > 0 OR FIND_IN_SET(sg.ExeServCntr, list) > 0)
      AND l.CreatedOn >= DATE(FromDate) AND l.CreatedOn < DATE(ToDate) + INTERVAL 1 DAY
      AND (IFNULL(DisplayMonthlyOrder, '') NOT IN ('0', 'false') OR IFNULL(so.IsMonthlyOrder, 0) = 0)
    ORDER BY l.CreatedOn DESC, l.AssignmentLogId DESC;
END //

DELIMITER ;
