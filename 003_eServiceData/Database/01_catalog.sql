-- The catalog: the tenants and the database each of their systems lives in, and the stand-in
-- tables of the key-vault library (its settings and secrets per tenant and product).
CREATE USER IF NOT EXISTS 'eservice'@'%' IDENTIFIED BY 'eservice';
CREATE USER IF NOT EXISTS 'eservice'@'localhost' IDENTIFIED BY 'eservice';
GRANT ALL PRIVILEGES ON *.* TO 'eservice'@'%';
GRANT ALL PRIVILEGES ON *.* TO 'eservice'@'localhost';

DROP DATABASE IF EXISTS eservice_catalog;
CREATE DATABASE eservice_catalog CHARACTER SET utf8mb4;
USE eservice_catalog;

CREATE TABLE Tenant (
    TenantCode varchar(20) NOT NULL PRIMARY KEY,
    TenantDesc varchar(100) NULL,
    eServicePlusConnString varchar(500) NULL,
    eServicePlusNLogConnString varchar(500) NULL,
    ERPConnString varchar(500) NULL,
    eSchedulerConnString varchar(500) NULL,
    eServiceTechConnString varchar(500) NULL,
    eServiceJobConnString varchar(500) NULL,
    XIConnString varchar(500) NULL,
    IDMDbOwner varchar(64) NULL,
    ExtendDbOwner varchar(64) NULL,
    LocalDbOwner varchar(64) NULL,
    LocalDbProvider varchar(64) NULL,
    ExtendDbProvider varchar(64) NULL,
    LicenseKey varchar(500) NULL
);

CREATE TABLE KeyVaultConfig (
    TenantCode varchar(20) NOT NULL,
    Product varchar(20) NOT NULL,
    KeyVaultURL varchar(500) NULL,
    ClientID varchar(500) NULL,
    ClientSecret varchar(500) NULL,
    TenantID varchar(500) NULL,
    IsActive tinyint(1) NOT NULL DEFAULT 0,
    CreatedBy varchar(100) NULL,
    CreatedOn datetime NULL,
    ModifiedBy varchar(100) NULL,
    ModifiedOn datetime NULL,
    PRIMARY KEY (TenantCode, Product)
);

CREATE TABLE KeyVaultSecret (
    TenantCode varchar(20) NOT NULL,
    Product varchar(20) NOT NULL,
    Name varchar(100) NOT NULL,
    Value varchar(1000) NOT NULL,
    IsEnabled tinyint(1) NOT NULL DEFAULT 1,
    PRIMARY KEY (TenantCode, Product, Name)
);

-- Claims of a directory user, given to the login (UserManager.GetAzureAdResp).
CREATE TABLE UserClaim (
    UserName varchar(256) NOT NULL,
    Type varchar(256) NOT NULL,
    Value varchar(1000) NOT NULL
);

DELIMITER //
CREATE PROCEDURE eService_GetUserClaims(IN UserName varchar(256))
BEGIN
    SELECT c.Type, c.Value FROM UserClaim c WHERE c.UserName = UserName;
END //

CREATE PROCEDURE eService_GetTenantData(IN TenantCode varchar(20))
BEGIN
    SELECT t.TenantCode, t.TenantDesc, t.eServicePlusConnString, t.eServicePlusNLogConnString, t.ERPConnString,
           t.eSchedulerConnString, t.eServiceTechConnString, t.eServiceJobConnString, t.XIConnString, t.IDMDbOwner,
           t.ExtendDbOwner, t.LocalDbOwner, t.LocalDbProvider, t.ExtendDbProvider, t.LicenseKey
    FROM Tenant t
    WHERE t.TenantCode = TenantCode;
END //
DELIMITER ;

-- One tenant: its own database eservice_t1 (settings, users, logs), the outside systems in the
-- stand-in database eservice_erp.
INSERT INTO Tenant VALUES ('T1', 'Demo tenant',
    'Server=127.0.0.1;Port=3306;Database=eservice_t1;User ID=eservice;Password=eservice',
    'Server=127.0.0.1;Port=3306;Database=eservice_t1;User ID=eservice;Password=eservice',
    'Server=127.0.0.1;Port=3306;Database=eservice_erp;User ID=eservice;Password=eservice',
    'Server=127.0.0.1;Port=3306;Database=eservice_erp;User ID=eservice;Password=eservice',
    'Server=127.0.0.1;Port=3306;Database=eservice_erp;User ID=eservice;Password=eservice',
    'Server=127.0.0.1;Port=3306;Database=eservice_erp;User ID=eservice;Password=eservice',
    'Server=127.0.0.1;Port=3306;Database=eservice_erp;User ID=eservice;Password=eservice',
    'eservice_erp', 'eservice_erp', 'eservice_t1', 'MySqlConnector', 'MySqlConnector', NULL);
