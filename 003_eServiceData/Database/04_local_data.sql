-- The rows tenant T1 cannot start without: its settings, modules, menus, lookup data, legends,
-- custom errors, and the super admin of the first login (admin / Admin@123, stored encrypted).
USE eservice_t1;

INSERT INTO MstApplicationConfiguration (Company, ServiceCenter, `Key`, `Value`, ValueType, Description, GroupName, DefaultValue,
    ConfigurationType, Module, IsVisible, IsEditable, IsEETSettings, IsKeyVault, CreatedBy, CreatedOn) VALUES
('all', 'all', 'eServicePlusSuffix', 'V1', 'string', 'Suffix of the eServicePlus procedures', 'Database', 'V1', 1, 1, 0, 0, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'eServiceTechSuffix', 'V1', 'string', 'Suffix of the eServiceTech procedures', 'Database', 'V1', 1, 1, 0, 0, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'eSchedulerSuffix', 'V1', 'string', 'Suffix of the eScheduler procedures', 'Database', 'V1', 1, 1, 0, 0, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'ConnectionTimeOut', '30', 'int', 'Command timeout in seconds', 'Database', '30', 1, 1, 0, 0, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'EnableNLog', 'false', 'bool', 'Trace method start and end', 'Logging', 'false', 1, 1, 1, 1, 1, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'EnableExceptionNLog', 'true', 'bool', 'Log exceptions', 'Logging', 'true', 1, 1, 1, 1, 1, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'EnableRepositoryNLog', 'false', 'bool', 'Trace repository calls', 'Logging', 'false', 1, 1, 1, 1, 1, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'ShortDateFormat', 'MM/dd/yyyy', 'string', 'Short date format', 'General', 'MM/dd/yyyy', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'TimeFormat', 'HH:mm', 'string', 'Time format', 'General', 'HH:mm', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'EnableADAuthentication', 'false', 'bool', 'Sign in against Active Directory', 'Login', 'false', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'EnableAzureADAuthentication', 'false', 'bool', 'Sign in with Azure AD', 'Login', 'false', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'MessageDelay', '3000', 'int', 'Milliseconds a message stays on screen', 'Login', '3000', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'CheckUserSessionExists', 'false', 'bool', 'Check on each page that the login still exists', 'Login', 'false', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'UsePrincipleName', 'false', 'bool', 'Show the principal name for the user name', 'Login', 'false', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'ShowPassword', 'true', 'bool', 'Offer to show the typed password', 'Login', 'true', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'IsAnalyticsEnabled', 'false', 'bool', 'Add the analytics scripts to the pages', 'Login', 'false', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'AnalyticsHeadScript', '', 'string', 'Analytics script of the page head', 'Login', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'AnalyticsBodyScript', '', 'string', 'Analytics script of the page body', 'Login', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'Version', '1.0', 'string', 'Version of the scripts and styles', 'Login', '1.0', 1, 1, 1, 0, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'CacheTimeOut', '20', 'int', 'Minutes the session stays', 'Login', '20', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'OTPExpireMins', '10', 'int', 'Minutes an OTP stays valid', 'Login', '10', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'ForgotLinkExpHrs', '24', 'int', 'Hours a password reset link stays valid', 'Login', '24', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'OTPEmailTemplate', '<p>Your one-time password is ###OTP###. It is valid for ###OTPExpireMins### minutes.</p>', 'string', 'Mail text of a one-time password', 'Login', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'AdminEmailId', 'admin@eservice.local', 'string', 'Sender of the mails', 'SMTP', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'IsSMTPModernAuth', 'false', 'bool', 'Send mail through Microsoft Graph instead of SMTP', 'SMTP', 'false', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'UseEToolsJob', 'false', 'bool', 'Queue mail and SMS for the eTools job', 'SMTP', 'false', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'SMTPServer', '127.0.0.1', 'string', 'SMTP server', 'SMTP', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'SMTPPort', '2525', 'int', 'SMTP port', 'SMTP', '25', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'IsSSL', 'false', 'bool', 'SMTP over SSL', 'SMTP', 'false', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'SMTPAuthUser', '', 'string', 'SMTP user', 'SMTP', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'SMTPAuthPwd', '', 'string', 'SMTP password', 'SMTP', '', 1, 1, 1, 1, 0, 1, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'SMSGatewayUrl', 'http://127.0.0.1:5090/sms', 'string', 'SMS gateway', 'Notification', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'PushNotifURL', 'http://127.0.0.1:5090/fcm/send', 'string', 'Push service (FCM)', 'Notification', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'APNCertificateHostname', 'http://127.0.0.1:5090', 'string', 'Push service (APNs) host', 'Notification', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'APNp8key', 'MIGHAgEAMBMGByqGSM49AgEGCCqGSM49AwEHBG0wawIBAQQgMH1b6tHZTuchti47fXhWfwlDxlvxcv/P4aFRZhzH+eOhRANCAAS8RA0tNabne52vEIgB9O11kzZQvZ294AOUNLOUwVNQXvNlYGdEAlNFm+cwpLqxzX6VkV7GDKAT3EgMoGjOBpnF', 'string', 'APNs signing key (.p8, stand-in key)', 'Notification', '', 1, 1, 0, 0, 0, 1, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'APNp8keyid', 'KEYID00001', 'string', 'APNs key id', 'Notification', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'APNTeamid', 'TEAMID0001', 'string', 'APNs team id', 'Notification', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'APNBundleid', 'com.eservice.technician', 'string', 'APNs app bundle', 'Notification', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'BDEServiceUrl', 'http://127.0.0.1:5090/bde', 'string', 'Labour-booking (BDE) service', 'Scheduling', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'eServiceTechService', 'https://127.0.0.1:5091', 'string', 'eServiceTech services base address', 'Scheduling', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP());

INSERT INTO MstModule (ModuleId, ModuleName, IsAuthorizedApp) VALUES (1, 'eService', 1), (2, 'Technician', 1);

INSERT INTO MstCompanyConfig (Company, EmployeeShiftType, EmployeeShiftHrs, CreatedBy, CreatedOn) VALUES
('100', 'Day', 8, 'setup', UTC_TIMESTAMP()), ('200', 'Day', 8, 'setup', UTC_TIMESTAMP());

INSERT INTO MstUser (UserId, UserName, Password, Email, EmployeeCode, Culture, DefaultMenu, ErpDataLang, TimeZone, PrincipleName,
    IsActive, IsDelete, IsADUser, IsAzureADuser, IsSuperAdmin, MobileView, DeletedDate, CreatedBy, CreatedOn) VALUES
(1, 'admin', 'lXMBzv1f5QvZ+T3P6TUfyA==', 'admin@eservice.local', NULL, 'en-US', NULL, 'en', 'UTC', NULL,
    1, 0, 0, 0, 1, 0, '1900-01-01', 'setup', UTC_TIMESTAMP());

INSERT INTO MstLocalization (Culture, ResourceKey, ResourceValue) VALUES
('en-US', '_LNMaster.Company', 'Company'), ('en-US', '_LNCompany.EmployeeShiftType', 'Shift type'),
('en-US', '_LNCompany.EmployeeShiftHrs', 'Shift hours');

INSERT INTO MstCulture (CultureCode, CultureDesc, GMapCultureCode, ErpcultureCode, ErpDataLang, IsActive, CreatedBy, CreatedOn) VALUES
('en-US', 'English', 'en', 'en', 'en', 1, 'setup', UTC_TIMESTAMP()), ('de-DE', 'Deutsch', 'de', 'de', 'de', 1, 'setup', UTC_TIMESTAMP());

INSERT INTO MstMenu (MenuId, MenuCode, MenuDescription, Url, ImageUrl, ParentId, ModuleId, SortOrder, IsActive, DefaultPage) VALUES
(1, 'SCHSLATE', 'Scheduling slate', '/SchedulingSlate/Index', NULL, NULL, 1, 1, 1, 1),
(2, 'ADMIN', 'Administration', NULL, NULL, NULL, 1, 2, 1, 0),
(3, 'MEDIASETUP', 'Media setup', '/Admin/AppConfig/MediaSetup', NULL, 2, 1, 3, 1, 0),
(4, 'SMTPSETUP', 'SMTP setup', '/Admin/AppConfig/SMTPSetUp', NULL, 2, 1, 4, 1, 0),
(5, 'ROLES', 'Roles', '/Admin/Role/Index', NULL, 2, 1, 5, 1, 0);

INSERT INTO MstEnumData (`Key`, `Value`, DisplayValue, DisplayOrder, StepValue, StartRange, EndRange, IsActive) VALUES
('MaxImageSelectionForUpload', '10', '10', 1, 1, 1, 20, 1),
('MaxDocSelectionForUpload', '10', '10', 2, 1, 1, 20, 1),
('MaxSizeOfImage', '5', '5 MB', 3, 1, 1, 50, 1),
('MaxSizeOfDocument', '10', '10 MB', 4, 1, 1, 50, 1);

-- A super user who signs in with a one-time password mailed to him.
INSERT INTO MstUser (UserId, UserName, Password, Email, Culture, TimeZone, IsActive, IsDelete, IsADUser, IsAzureADuser, IsSuperAdmin, MobileView,
    DeletedDate, CreatedBy, CreatedOn) VALUES
(2, 'otpadmin', NULL, 'otpadmin@eservice.local', 'en-US', 'UTC', 1, 0, 0, 0, 1, 0, '1900-01-01', 'setup', UTC_TIMESTAMP());
INSERT INTO MstOTPUserDetails (UserName, Email, Phone, OTP, OTPCreatedOn, IsActive, CreatedBy, CreatedOn) VALUES
('otpadmin', 'XiIEIVXeUwovT9FPZCwqrJbJtiiOSkPKw3c1N7XV7Sc=', NULL, NULL, UTC_TIMESTAMP(), 1, 'setup', UTC_TIMESTAMP());

-- The mail that carries the link to set a new password (functional point 3 of module 1, to the user).
INSERT INTO TrnNotifTemplateSetup (ModuleId, Company, ServiceCenter, Culture, Type, Subject, Body, FunctionalPointId, DeviceId, SendToId,
    IsDefault, IsSummarized, IsDelete) VALUES
(1, 'all', 'all', 'en-US', 'email', 'Set your password', '<p>Dear <%UserName%>, set your password here: <a href="<%Link%>"><%Link%></a></p>', 3, 0, 1, 1, 0, 0);
