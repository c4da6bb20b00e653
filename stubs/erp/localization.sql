-- Stand-in for the ERP's languages: the culture codes the ERP of each company knows, offered
-- when a language is added to the translations.
USE eservice_erp;

CREATE TABLE ErpCulture (
    Company varchar(6) NOT NULL,
    CultureCode varchar(10) NOT NULL,
    CultureDesc varchar(100) NULL,
    PRIMARY KEY (Company, CultureCode)
);

INSERT INTO ErpCulture VALUES ('100', 'de', 'German'), ('100', 'en', 'English'), ('100', 'fr', 'French'), ('200', 'en', 'English');

DELIMITER //

-- The languages of a company's ERP.
CREATE PROCEDURE eServicePlus_GetERPCultureCodes_V1(IN Company varchar(6))
BEGIN
    SELECT e.CultureCode, e.CultureDesc FROM ErpCulture e WHERE e.Company = Company ORDER BY e.CultureCode;
END //

DELIMITER ;
