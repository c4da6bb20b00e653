-- Settings of the eTools sync that the settings page (a change of the service-order statuses shown or
-- of AllowIsBlocked), the service-centre list and the full data sync start, and the audit reason of a
-- status change. eToolsUtilPath needs the absolute path of the program: setup.sh sets it to
-- stubs/eToolsSync.sh.
USE eservice_t1;

INSERT INTO MstApplicationConfiguration (Company, ServiceCenter, `Key`, `Value`, ValueType, Description, GroupName, DefaultValue,
    ConfigurationType, Module, IsVisible, IsEditable, IsEETSettings, IsKeyVault, CreatedBy, CreatedOn) VALUES
('all', 'all', 'eToolsUtilPath', '', 'string', 'Path of the eTools sync program', 'eTools', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'eToolsUtilSOSStagingArg', 'SOSStaging', 'string', 'Arguments the eTools sync program starts with', 'eTools', 'SOSStaging', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'ShowSOSByStatus', '', 'string', 'Service-order statuses shown, separated by commas', 'Scheduling', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'AllowIsBlocked', 'false', 'bool', 'Show blocked service orders', 'Scheduling', 'false', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP());

INSERT INTO MstEnumData (`Key`, `Value`, DisplayValue, DisplayOrder, StepValue, StartRange, EndRange, IsActive) VALUES
('SOSStagingSyncReason', 'SOStatusChange', 'Service-order status change', 1, NULL, NULL, NULL, 1);
