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
('all', 'all', 'ForgotLinkExpHrs', '24', 'int', 'Hours a password reset link stays valid', 'Login', '24', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP());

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
