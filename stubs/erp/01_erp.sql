-- Stand-in for the outside systems' databases (ERP, eServiceTech, eScheduler, eTools, IDM): one
-- MariaDB database, eservice_erp, holding each procedure the code calls, with the parameters it
-- passes and the columns it reads, over plain tables that tests and tries fill. The procedure
-- names carry the suffix V1 of the tenant's eServicePlusSuffix/eServiceTechSuffix/eSchedulerSuffix.
DROP DATABASE IF EXISTS eservice_erp;
CREATE DATABASE eservice_erp CHARACTER SET utf8mb4;
USE eservice_erp;

CREATE TABLE Company (
    Company varchar(6) NOT NULL PRIMARY KEY,
    CompanyName varchar(100) NULL
);

CREATE TABLE ServiceCenter (
    Company varchar(6) NOT NULL,
    ServCntr varchar(6) NOT NULL,
    ServCntrDesc varchar(100) NULL,
    PRIMARY KEY (Company, ServCntr)
);

INSERT INTO Company VALUES ('100', 'Demo company'), ('200', 'Second company');
INSERT INTO ServiceCenter VALUES ('100', 'SC1', 'North centre'), ('100', 'SC2', 'South centre'), ('200', 'SC3', 'East centre');

DELIMITER //

-- A list of codes as the callers send it ('A','B', or ''A'',''B'', spaces allowed) as A,B for
-- FIND_IN_SET; '' for none.
CREATE FUNCTION PlainList(t text) RETURNS text DETERMINISTIC
    RETURN REPLACE(REPLACE(IFNULL(t, ''), '''', ''), ' ', '') //

-- The companies.
CREATE PROCEDURE eServicePlus_GetCompanyList_V1()
BEGIN
    SELECT c.Company FROM Company c ORDER BY c.Company;
END //

-- The service centres of a company, all of them or those of the list ('SC1','SC2').
CREATE PROCEDURE eServicePlus_GetServiceCenterByCompany_V1(IN Company varchar(6), IN ServCntrList text)
BEGIN
    SELECT s.ServCntr, s.ServCntrDesc FROM ServiceCenter s
    WHERE s.Company = Company
      AND (ServCntrList IS NULL OR ServCntrList = '' OR FIND_IN_SET(s.ServCntr, PlainList(ServCntrList)) > 0)
    ORDER BY s.ServCntr;
END //

DELIMITER ;
