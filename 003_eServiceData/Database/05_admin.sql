-- Roles, grid columns and distributors of tenant T1 for a first run: a system role that the
-- super admin holds and a plain role, the role menus (with the actions each offers) and their
-- grants, the columns of the technician filter and of the segment grid, one distributor, and the
-- companies and service centres of the super admin.
USE eservice_t1;

INSERT INTO MstRole (RoleId, RoleName, RoleDescription, IsActive, ModuleId, IsSysRole, IsDelete, CreatedBy, CreatedOn) VALUES
(1, 'Administrator', 'Every right of eService', 1, 1, 1, 0, 'setup', UTC_TIMESTAMP()),
(2, 'Dispatcher', 'Plans the service orders', 1, 1, 0, 0, 'setup', UTC_TIMESTAMP());

INSERT INTO MstRoleMenu (RoleMenuId, RoleMenuCode, RoleMenuDescription, ParentId, ModuleId, SortOrder, `View`, `New`, `Edit`, `Delete`, `Authorize`, EETeVAAccess) VALUES
(1, 'SCHSLATE', 'Scheduling slate', 0, 1, 1, 1, 1, 1, 0, 1, 0),
(2, 'ADMIN', 'Administration', 0, 1, 2, 1, 0, 0, 0, 0, 0),
(3, 'ROLES', 'Roles', 2, 1, 3, 1, 1, 1, 1, 0, 0),
(4, 'USERS', 'Users', 2, 1, 4, 1, 1, 1, 1, 0, 0),
(5, 'EVAREPORTS', 'eVA reports', 0, 1, 5, 1, 0, 0, 0, 0, 1),
(6, 'TECHAPP', 'Technician app', 0, 2, 1, 1, 0, 1, 0, 0, 0);

INSERT INTO MstRoleAuthorization (RoleId, RoleMenuId, `View`, `New`, `Edit`, `Delete`, `Authorize`, IsDelete, CreatedBy, CreatedOn) VALUES
(1, 1, 1, 1, 1, 0, 1, 0, 'setup', UTC_TIMESTAMP()),
(1, 2, 1, 0, 0, 0, 0, 0, 'setup', UTC_TIMESTAMP()),
(1, 3, 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
(1, 4, 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
(1, 5, 1, 0, 0, 0, 0, 0, 'setup', UTC_TIMESTAMP()),
(2, 1, 1, 1, 1, 0, 0, 0, 'setup', UTC_TIMESTAMP());

INSERT INTO MstUserRole (UserId, RoleId, EditionId, IsDelete, CreatedBy, CreatedOn) VALUES (1, 1, 0, 0, 'setup', UTC_TIMESTAMP());

-- Module 1 is eService, 2 the technician (AppEnums.Module); DefaultFlag: shown until a user
-- arranges the columns; IsMandate: never hidden.
INSERT INTO MstColumnMaster (ColumnId, ColumnName, ColumnOrder, DefaultFlag, IsMandate, Module, Type, SubType) VALUES
(1, 'EmployeeCode', 1, 1, 1, 2, 'TechFilter', 'TechFilter'),
(2, 'EmployeeName', 2, 1, 0, 2, 'TechFilter', 'TechFilter'),
(3, 'Skills', 3, 0, 0, 2, 'TechFilter', 'TechFilter'),
(4, 'ServiceOrder', 1, 1, 1, 1, 'eSlate', 'Segment'),
(5, 'Customer', 2, 1, 0, 1, 'eSlate', 'Segment');

INSERT INTO MstCssixberiaDistributor (Distributor, DistributorId, DistributorPassword, Cssurl, CallbackUrl, IsDeleted, CreatedBy, CreatedOn) VALUES
('Demo distributor', 'D100', 'demo-password', 'http://127.0.0.1:5090/css', 'http://127.0.0.1:5080/api/callback', 0, 'setup', UTC_TIMESTAMP()),
('Former distributor', 'D200', 'demo-password', 'http://127.0.0.1:5090/css', 'http://127.0.0.1:5080/api/callback', 1, 'setup', UTC_TIMESTAMP());

-- The companies and service centres of the super admin, company 100 and centre SC1 his default.
INSERT INTO MstCompanyAndServiceCenterDetail (UserId, Company, ServiceCenter, DefaultCompany, DefaultServiceCenter, IsDelete, CreatedBy, CreatedOn) VALUES
(1, '100', 'SC1', '100', 'SC1', 0, 'setup', UTC_TIMESTAMP()),
(1, '100', 'SC2', '100', 'SC1', 0, 'setup', UTC_TIMESTAMP()),
(1, '200', 'SC3', '100', 'SC1', 0, 'setup', UTC_TIMESTAMP());
