-- Stand-in of eScheduler for the migration to eService (api/Migration): eScheduler's users of a
-- company with their editions, and per company whether the migration was done or turned off. One
-- procedure does each step, named by CallFrom. The tables start empty; tests and tries fill them.
USE eservice_erp;

CREATE TABLE ESchedulerUser (
    Company varchar(6) NOT NULL,
    Username varchar(256) NOT NULL,
    EmployeeName varchar(100) NULL,
    EmployeeCode varchar(20) NULL,
    Timezone varchar(64) NULL,
    EditionCode varchar(20) NULL,
    IsMigrated tinyint(1) NOT NULL DEFAULT 0,
    PRIMARY KEY (Company, Username)
);

CREATE TABLE ESchedulerMigration (
    Company varchar(6) NOT NULL PRIMARY KEY,
    IsDisabled tinyint(1) NOT NULL DEFAULT 0,
    MigratedOn datetime NULL,
    MigratedBy varchar(256) NULL
);

DELIMITER //

-- Migrate: marks the company's users not yet migrated as migrated, unless the migration is turned
-- off, and answers Status (Migrated, Disabled) and MigratedUsers. ExportEmployees: the company's
-- users. GetEditonsOfUsers: the migrated ones. DisableMigraton: turns the migration off.
CREATE PROCEDURE eScheduler_eServicePlusMigration_V1(IN Company varchar(6), IN TenantCode varchar(20), IN UserName varchar(256), IN CallFrom varchar(30))
BEGIN
    DECLARE disabled int DEFAULT (SELECT IFNULL(MAX(m.IsDisabled), 0) FROM ESchedulerMigration m WHERE m.Company = Company);
    DECLARE migrated int DEFAULT 0;
    IF CallFrom = 'Migrate' THEN
        IF disabled = 1 THEN
            SELECT 'Disabled' AS Status, 0 AS MigratedUsers;
        ELSE
            UPDATE ESchedulerUser u SET u.IsMigrated = 1 WHERE u.Company = Company AND u.IsMigrated = 0;
            SET migrated = ROW_COUNT();
            INSERT INTO ESchedulerMigration (Company, MigratedOn, MigratedBy) VALUES (Company, UTC_TIMESTAMP(), UserName)
                ON DUPLICATE KEY UPDATE MigratedOn = UTC_TIMESTAMP(), MigratedBy = UserName;
            SELECT 'Migrated' AS Status, migrated AS MigratedUsers;
        END IF;
    ELSEIF CallFrom IN ('ExportEmployees', 'GetEditonsOfUsers') THEN
        SELECT u.Username, u.EmployeeName, u.EmployeeCode, u.Company, u.Timezone, u.EditionCode
        FROM ESchedulerUser u
        WHERE u.Company = Company AND (CallFrom = 'ExportEmployees' OR u.IsMigrated = 1)
        ORDER BY u.EmployeeCode, u.Username;
    ELSEIF CallFrom = 'DisableMigraton' THEN
        INSERT INTO ESchedulerMigration (Company, IsDisabled) VALUES (Company, 1) ON DUPLICATE KEY UPDATE IsDisabled = 1;
    END IF;
END //

DELIMITER ;
