-- Stand-in for what the notifications read and write in the outside systems: the eTools mail/SMS
-- queue (eJob_SaveNotification into EToolsNotification), the employees and service-order segments
-- of the ERP that a notice is filled from, the technicians' devices and settings of eServiceTech,
-- and the pending assignment notices (eServicePlus_FetchPendingNotificationData), which are the
-- assignment log rows of the tenant's own database eservice_t1 not yet notified nor dropped.
USE eservice_erp;

-- The eTools queue: one row per mail or SMS handed to the eTools notification job.
CREATE TABLE EToolsNotification (
    NotificationId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    NotificationType varchar(20) NULL,
    Vendor varchar(50) NULL,
    CreatedDate datetime NULL,
    Subject text NULL,
    Body text NULL,
    NotificationTO text NULL,
    NotificationCC text NULL,
    ApplicationName varchar(50) NULL,
    TenantCode varchar(20) NULL,
    NotificationFrom varchar(256) NULL,
    IsBodyHtml tinyint(1) NULL,
    Priority varchar(20) NULL
);

-- eServiceTech: the device each technician's app registered, and his time zone there.
CREATE TABLE EmployeeDevice (
    Company varchar(6) NOT NULL,
    ServCntr varchar(6) NULL,
    ResourceId varchar(20) NOT NULL,
    DeviceToken varchar(400) NULL,
    DeviceType varchar(20) NULL,
    EmployeeTimeZone varchar(100) NULL,
    PRIMARY KEY (Company, ResourceId)
);

-- eServiceTech settings; Attrib1 of PushIOSFCM tells whether iOS devices are reached through FCM.
CREATE TABLE TechSetting (
    SettingKey varchar(50) NOT NULL PRIMARY KEY,
    Attrib1 varchar(100) NULL
);
INSERT INTO TechSetting VALUES ('PushIOSFCM', 'false');

DELIMITER //

-- Queues a mail or SMS for the eTools job.
CREATE PROCEDURE eJob_SaveNotification(IN NotificationType varchar(20), IN Vendor varchar(50), IN CreatedDate datetime,
    IN Subject text, IN Body text, IN NotificationTO text, IN NotificationCC text, IN ApplicationName varchar(50),
    IN TenantCode varchar(20), IN NotificationFrom varchar(256), IN IsBodyHtml tinyint(1), IN Priority varchar(20))
BEGIN
    INSERT INTO EToolsNotification (NotificationType, Vendor, CreatedDate, Subject, Body, NotificationTO, NotificationCC,
        ApplicationName, TenantCode, NotificationFrom, IsBodyHtml, Priority)
    VALUES (NotificationType, Vendor, CreatedDate, Subject, Body, NotificationTO, NotificationCC,
        ApplicationName, TenantCode, NotificationFrom, IsBodyHtml, Priority);
END //

-- One segment of a service order.
CREATE PROCEDURE eServicePlus_GetServiceOrderSegmentDetails_V1(IN Company varchar(6), IN ServiceOrder varchar(20), IN ServiceSegment varchar(10))
BEGIN
    SELECT s.SONo, s.SOSNo, s.Company, s.ServCntr AS ServOfcId, o.CustName, s.CustCulture, s.CustEmailId, s.CustMobile, s.UnitNo,
           s.ModelNo, s.SerialNo, s.WorksiteAddress, s.Complaint
    FROM ServiceOrderSegment s
    LEFT JOIN ServiceOrder o ON o.Company = s.Company AND o.SONo = s.SONo
    WHERE s.Company = Company AND s.SONo = ServiceOrder AND (ServiceSegment IS NULL OR s.SOSNo = ServiceSegment);
END //

-- The device of a technician.
CREATE PROCEDURE eServiceTech_GetDeviceId_V1(IN Company varchar(6), IN ResourceId varchar(20))
BEGIN
    SELECT d.EmployeeTimeZone, d.DeviceToken, d.DeviceType FROM EmployeeDevice d WHERE d.Company = Company AND d.ResourceId = ResourceId;
END //

-- Whether iOS push goes through FCM.
CREATE PROCEDURE eServiceTech_GetPushIOSFCMValue_V1()
BEGIN
    SELECT t.Attrib1 FROM TechSetting t WHERE t.SettingKey = 'PushIOSFCM';
END //

-- The time zone of a technician of a service centre.
CREATE PROCEDURE eServiceTech_GetEmployeeTimeZone_SP_V1(IN Company varchar(6), IN ServCntr varchar(6), IN EmpCode varchar(20))
BEGIN
    SELECT d.EmployeeTimeZone FROM EmployeeDevice d
    WHERE d.Company = Company AND d.ResourceId = EmpCode AND (d.ServCntr IS NULL OR d.ServCntr = ServCntr);
END //

-- One page (PageIndex from 1) of the assignment notices of a company not sent and not dropped yet,
-- newest first, in the centres of the list ('SC1','SC2') or all, whose order or employee contains
-- the search text; TotalCnt is the count of all pages.
CREATE PROCEDURE eServicePlus_FetchPendingNotificationData_V1(IN Company varchar(6), IN SearchText varchar(100), IN UserName varchar(256),
    IN PageSize varchar(10), IN PageIndex varchar(10), IN ServCntrList text)
BEGIN
    DECLARE size int DEFAULT CAST(PageSize AS UNSIGNED);
    DECLARE skip int DEFAULT (GREATEST(CAST(PageIndex AS UNSIGNED), 1) - 1) * CAST(PageSize AS UNSIGNED);
    DECLARE total int;
    DROP TEMPORARY TABLE IF EXISTS PendingNotificationPage;
    CREATE TEMPORARY TABLE PendingNotificationPage (
        AssignmentLogId int, Company varchar(6), ServiceCenter varchar(6), ServiceOrder varchar(20), SegmentNo int, `LineNo` int,
        EmployeeCode varchar(20), AssignmentStartDate datetime, AssignmentEndDate datetime, ActivityHours int, Action varchar(20),
        CreatedOn datetime, NotifyDate varchar(30), TotalCnt int, ParentId int);
    INSERT INTO PendingNotificationPage
    SELECT a.AssignmentLogId, a.Company, a.ServiceCenter, a.ServiceOrder, a.SegmentNo, a.`LineNo`, a.EmployeeCode,
           a.AssignmentStartDate, a.AssignmentEndDate, a.ActivityHours, a.Action, a.CreatedOn, a.NotifyDate, 0, a.ParentId
    FROM eservice_t1.TrnAssignmentLog a
    WHERE a.Company = Company AND a.NotifyDate IS NULL AND a.NotifIsDelete = 0
      AND (ServCntrList IS NULL OR ServCntrList = '' OR FIND_IN_SET(a.ServiceCenter, PlainList(ServCntrList)) > 0)
      AND (SearchText IS NULL OR SearchText = '' OR a.ServiceOrder LIKE CONCAT('%', SearchText, '%') OR a.EmployeeCode LIKE CONCAT('%', SearchText, '%'))
    ORDER BY a.AssignmentLogId DESC;
    SELECT COUNT(*) INTO total FROM PendingNotificationPage;
    UPDATE PendingNotificationPage SET TotalCnt = total;
    SELECT p.* FROM PendingNotificationPage p ORDER BY p.AssignmentLogId DESC LIMIT skip, size;
    DROP TEMPORARY TABLE PendingNotificationPage;
END //

DELIMITER ;
