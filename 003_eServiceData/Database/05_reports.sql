-- The setting the recent orders report reads (api/Report/GetRecentOrdersReport).
USE eservice_t1;

INSERT INTO MstApplicationConfiguration (Company, ServiceCenter, `Key`, `Value`, ValueType, Description, GroupName, DefaultValue,
    ConfigurationType, Module, IsVisible, IsEditable, IsEETSettings, IsKeyVault, CreatedBy, CreatedOn) VALUES
('all', 'all', 'ShowMonthlyWO', 'true', 'bool', 'Show the monthly work orders in the recent orders report', 'Report', 'true', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP());
