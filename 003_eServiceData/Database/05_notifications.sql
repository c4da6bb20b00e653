-- The rows the notifications need on a first run: their settings, the functional points (actions)
-- of module 1, the device types, the placeholders a template offers, and a default rule with its
-- templates for the assignment (1), the deallocation (2), the user's set-password notice (3) and
-- the test messages (6). Recipients (SendToId): 1 customer or user, 2 employee, 3 foreman,
-- 5 general addresses; devices: 1 android, 2 ios.
USE eservice_t1;

INSERT INTO MstApplicationConfiguration (Company, ServiceCenter, `Key`, `Value`, ValueType, Description, GroupName, DefaultValue,
    ConfigurationType, Module, IsVisible, IsEditable, IsEETSettings, IsKeyVault, CreatedBy, CreatedOn) VALUES
('all', 'all', 'NotifyBy', 'EMAIL,SMS,TAB', 'string', 'Channels of the notices (EMAIL, SMS, TAB or NONE)', 'Notification', 'NONE', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'UseFCM', 'false', 'bool', 'Reach iOS devices through FCM instead of APNs', 'Notification', 'false', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'androidFCMAuthKey', 'stand-in-android-key', 'string', 'FCM server key for Android', 'Notification', '', 1, 1, 1, 1, 0, 1, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'androidGoogleSenderId', '100000000001', 'string', 'FCM sender id for Android', 'Notification', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'iosFCMAuthKey', 'stand-in-ios-key', 'string', 'FCM server key for iOS', 'Notification', '', 1, 1, 1, 1, 0, 1, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'iosGoogleSenderId', '100000000002', 'string', 'FCM sender id for iOS', 'Notification', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'mailnotificationtype', 'EMAIL', 'string', 'Notification type of a mail on the eTools queue', 'Notification', 'EMAIL', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'mailvendor', 'SMTP', 'string', 'Vendor of a mail on the eTools queue', 'Notification', 'SMTP', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'smsnotificationtype', 'SMS', 'string', 'Notification type of an SMS on the eTools queue', 'Notification', 'SMS', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'smsvendor', 'SMSGateway', 'string', 'Vendor of an SMS on the eTools queue', 'Notification', 'SMSGateway', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP());

INSERT INTO MstNotifFunctionalPoint (FunctionalPointId, ModuleId, FunctionalPointCode, FunctionalPointDesc) VALUES
(1, 1, 'Alloc', 'Allocation'), (2, 1, 'Dealloc', 'Deallocation'), (3, 1, 'UserRegistration', 'User registration'),
(5, 1, 'ADUserRegistration', 'AD user registration'), (6, 1, 'TestNotification', 'Test notification');

INSERT INTO MstDeviceType (DeviceId, DeviceType) VALUES (1, 'android'), (2, 'ios');

-- The placeholders of the assignment notices (mail and SMS) and of the user's notice.
INSERT INTO MstTemplateAttribute (FunctionalPointId, Type, IsSummarized, AttributeValue, AttributeText, CreatedBy, CreatedOn)
SELECT fp.Id, t.Type, 0, a.Value, a.Text, 'setup', UTC_TIMESTAMP()
FROM (SELECT 1 AS Id UNION ALL SELECT 2) fp
CROSS JOIN (SELECT 'email' AS Type UNION ALL SELECT 'sms') t
CROSS JOIN (SELECT '<%ServiceOrderNumber%>' AS Value, 'Service order' AS Text, 0 AS MailOnly UNION ALL SELECT '<%SegmentNumber%>', 'Segment', 0
    UNION ALL SELECT '<%Company%>', 'Company', 0 UNION ALL SELECT '<%ServiceCenter%>', 'Service centre', 0
    UNION ALL SELECT '<%CustomerName%>', 'Customer', 0 UNION ALL SELECT '<%UnitNumber%>', 'Unit', 0 UNION ALL SELECT '<%Model%>', 'Model', 0
    UNION ALL SELECT '<%SerialNumber%>', 'Serial number', 0 UNION ALL SELECT '<%Address%>', 'Work site address', 0
    UNION ALL SELECT '<%Complaint%>', 'Complaint', 0 UNION ALL SELECT '<%EmployeeName%>', 'Employee', 0
    UNION ALL SELECT '<%ForemanCode%>', 'Foreman code', 1 UNION ALL SELECT '<%ForemanName%>', 'Foreman', 1
    UNION ALL SELECT '<%StartTime%>', 'Start time', 1 UNION ALL SELECT '<%EndTime%>', 'End time', 1) a
WHERE t.Type = 'email' OR a.MailOnly = 0;

INSERT INTO MstTemplateAttribute (FunctionalPointId, Type, IsSummarized, AttributeValue, AttributeText, CreatedBy, CreatedOn)
SELECT 3, t.Type, 0, a.Value, a.Text, 'setup', UTC_TIMESTAMP()
FROM (SELECT 'email' AS Type UNION ALL SELECT 'sms') t
CROSS JOIN (SELECT '<%UserName%>' AS Value, 'User' AS Text UNION ALL SELECT '<%Link%>', 'Link'
    UNION ALL SELECT '<%Time%>', 'Time' UNION ALL SELECT '<%ServiceCenter%>', 'Service centre') a;

-- The default rules: every recipient at once, by mail and SMS (push to the employee); the general
-- addresses of the assignment notice.
INSERT INTO TrnNotifSetup (ModuleId, FunctionalPointId, Company, ServiceCenter, EmailGenTo, EmailGenCc, SmsgenTo, SmsgenCc,
    IsDefault, IsDelete, IsSystem, CreatedBy, CreatedOn) VALUES
(1, 1, 'all', 'all', 'dispatch@eservice.local', '', '+4900000005', '', 1, 0, 1, 'setup', UTC_TIMESTAMP());
SET @rule = LAST_INSERT_ID();
INSERT INTO TrnNotifSetupAdvanced (NotifSetupId, SendToId, Email, EmailTime, Sms, Smstime, Push, PushTime, EmailIsSum, SmsisSum, PushIsSum, CreatedBy, CreatedOn) VALUES
(@rule, 1, 'Immediate', '', 'Immediate', '', '', '', 0, 0, 0, 'setup', UTC_TIMESTAMP()),
(@rule, 2, 'Immediate', '', 'Immediate', '', 'Immediate', '', 0, 0, 0, 'setup', UTC_TIMESTAMP()),
(@rule, 3, 'Immediate', '', '', '', '', '', 0, 0, 0, 'setup', UTC_TIMESTAMP());

INSERT INTO TrnNotifSetup (ModuleId, FunctionalPointId, Company, ServiceCenter, EmailGenTo, EmailGenCc, SmsgenTo, SmsgenCc,
    IsDefault, IsDelete, IsSystem, CreatedBy, CreatedOn) VALUES
(1, 2, 'all', 'all', 'dispatch@eservice.local', '', '', '', 1, 0, 1, 'setup', UTC_TIMESTAMP());
SET @rule = LAST_INSERT_ID();
INSERT INTO TrnNotifSetupAdvanced (NotifSetupId, SendToId, Email, EmailTime, Sms, Smstime, Push, PushTime, EmailIsSum, SmsisSum, PushIsSum, CreatedBy, CreatedOn) VALUES
(@rule, 1, '', '', '', '', '', '', 0, 0, 0, 'setup', UTC_TIMESTAMP()),
(@rule, 2, 'Immediate', '', 'Immediate', '', 'Immediate', '', 0, 0, 0, 'setup', UTC_TIMESTAMP());

INSERT INTO TrnNotifSetup (ModuleId, FunctionalPointId, Company, ServiceCenter, EmailGenTo, EmailGenCc, SmsgenTo, SmsgenCc,
    IsDefault, IsDelete, IsSystem, CreatedBy, CreatedOn) VALUES
(1, 3, 'all', 'all', '', '', '', '', 1, 0, 1, 'setup', UTC_TIMESTAMP());
SET @rule = LAST_INSERT_ID();
INSERT INTO TrnNotifSetupAdvanced (NotifSetupId, SendToId, Email, EmailTime, Sms, Smstime, Push, PushTime, EmailIsSum, SmsisSum, PushIsSum, CreatedBy, CreatedOn) VALUES
(@rule, 1, 'Immediate', '', 'Immediate', '', '', '', 0, 0, 0, 'setup', UTC_TIMESTAMP());

INSERT INTO TrnNotifTemplateSetup (ModuleId, Company, ServiceCenter, Culture, Type, Subject, Body, FunctionalPointId, DeviceId, SendToId,
    IsDefault, IsSummarized, IsDelete, IsSystem, CreatedBy, CreatedOn) VALUES
(1, 'all', 'all', 'en-US', 'email', 'Service order <%ServiceOrderNumber%>/<%SegmentNumber%> is assigned to you',
    '<p>Dear <%EmployeeName%>, you are assigned to service order <%ServiceOrderNumber%>/<%SegmentNumber%> of <%CustomerName%> at <%Address%>, from <%StartTime%> to <%EndTime%>. Complaint: <%Complaint%></p>',
    1, 0, 2, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
(1, 'all', 'all', 'en-US', 'sms', 'Assignment', 'Dear <%EmployeeName%>, service order <%ServiceOrderNumber%>/<%SegmentNumber%> at <%Address%> is assigned to you.',
    1, 0, 2, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
(1, 'all', 'all', 'en-US', 'email', 'Your service order <%ServiceOrderNumber%>',
    '<p>Dear <%CustomerName%>, <%EmployeeName%> will serve your unit <%UnitNumber%> (<%Model%>, <%SerialNumber%>) from <%StartTime%>.</p>',
    1, 0, 1, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
(1, 'all', 'all', 'en-US', 'sms', 'Assignment', 'Dear <%CustomerName%>, <%EmployeeName%> will serve your service order <%ServiceOrderNumber%>.',
    1, 0, 1, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
(1, 'all', 'all', 'en-US', 'email', 'Service order <%ServiceOrderNumber%>/<%SegmentNumber%> is assigned to <%EmployeeName%>',
    '<p>Dear <%ForemanName%>, <%EmployeeName%> is assigned to service order <%ServiceOrderNumber%>/<%SegmentNumber%>.</p>',
    1, 0, 3, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
(1, 'all', 'all', 'en-US', 'email', 'Service order <%ServiceOrderNumber%>/<%SegmentNumber%> is assigned',
    '<p><%EmployeeName%> is assigned to service order <%ServiceOrderNumber%>/<%SegmentNumber%> of <%CustomerName%>.</p>',
    1, 0, 5, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
(1, 'all', 'all', 'en-US', 'sms', 'Assignment', '<%EmployeeName%> is assigned to service order <%ServiceOrderNumber%>/<%SegmentNumber%>.',
    1, 0, 5, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
(1, 'all', 'all', 'en-US', 'push', 'Assignment',
    '{"to":"<%DeviceId%>","notification":{"title":"eService","body":"Service order <%SO%>/<%SN%> is assigned to you"},"data":{"EID":"<%EID%>","COM":"<%COM%>","SC":"<%SC%>","SO":"<%SO%>","SN":"<%SN%>","ST":"<%ST%>","ET":"<%ET%>","ACT":"<%ACT%>"}}',
    1, 1, 2, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
(1, 'all', 'all', 'en-US', 'push', 'Assignment',
    '{"to":"<%DeviceId%>","notification":{"body":"Service order <%SO%>/<%SN%> is assigned to you"},"data":{"EID":"<%EID%>","COM":"<%COM%>","SC":"<%SC%>","SO":"<%SO%>","SN":"<%SN%>","ST":"<%ST%>","ET":"<%ET%>","ACT":"<%ACT%>"}}',
    1, 2, 2, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
(1, 'all', 'all', 'en-US', 'email', 'Service order <%ServiceOrderNumber%>/<%SegmentNumber%> is no longer assigned to you',
    '<p>Dear <%EmployeeName%>, you are no longer assigned to service order <%ServiceOrderNumber%>/<%SegmentNumber%>.</p>',
    2, 0, 2, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
(1, 'all', 'all', 'en-US', 'sms', 'Deallocation', 'Dear <%EmployeeName%>, service order <%ServiceOrderNumber%>/<%SegmentNumber%> is no longer assigned to you.',
    2, 0, 2, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
(1, 'all', 'all', 'en-US', 'email', 'Service order <%ServiceOrderNumber%>/<%SegmentNumber%> is deallocated',
    '<p><%EmployeeName%> is no longer assigned to service order <%ServiceOrderNumber%>/<%SegmentNumber%>.</p>',
    2, 0, 5, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
(1, 'all', 'all', 'en-US', 'push', 'Deallocation',
    '{"to":"<%DeviceId%>","notification":{"title":"eService","body":"Service order <%SO%>/<%SN%> is no longer assigned to you"},"data":{"EID":"<%EID%>","COM":"<%COM%>","SC":"<%SC%>","SO":"<%SO%>","SN":"<%SN%>","ST":"<%ST%>","ET":"<%ET%>","ACT":"<%ACT%>"}}',
    2, 1, 2, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
(1, 'all', 'all', 'en-US', 'push', 'Deallocation',
    '{"to":"<%DeviceId%>","notification":{"body":"Service order <%SO%>/<%SN%> is no longer assigned to you"},"data":{"EID":"<%EID%>","COM":"<%COM%>","SC":"<%SC%>","SO":"<%SO%>","SN":"<%SN%>","ST":"<%ST%>","ET":"<%ET%>","ACT":"<%ACT%>"}}',
    2, 2, 2, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
(1, 'all', 'all', 'en-US', 'sms', 'Set your password', 'Dear <%UserName%>, set your password here: <%Link%>',
    3, 0, 1, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
(1, 'all', 'all', 'en-US', 'sms', 'Test', 'This is a test message of eService.',
    6, 0, 1, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
(1, 'all', 'all', 'en-US', 'push', 'Test',
    '{"to":"<%DeviceId%>","notification":{"title":"eService","body":"Test notification of <%currDate%>"},"data":{"ACT":"0"}}',
    6, 1, 2, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
(1, 'all', 'all', 'en-US', 'push', 'Test',
    '{"to":"<%DeviceId%>","notification":{"body":"Test notification of <%currDate%>"},"data":{"ACT":"0"}}',
    6, 2, 2, 1, 0, 0, 1, 'setup', UTC_TIMESTAMP());
