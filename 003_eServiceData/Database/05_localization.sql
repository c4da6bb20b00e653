-- Languages and texts: the localization procedures that DBPropertyLocal names besides
-- GetLocalizationList (03_local_procedures.sql), the map languages offered for a new language (enum
-- data "GMapLanguage") and the texts of the seeded grid columns. Lists are passed as JSON arrays,
-- texts in the order of their keys.
USE eservice_t1;

DELIMITER //

-- The columns of the translation grid: the active cultures, in the order they were added.
CREATE PROCEDURE eServicePlus_GetLocalizationColumns_V1()
BEGIN
    SELECT c.CultureCode, c.CultureDesc FROM MstCulture c WHERE c.IsActive = 1 ORDER BY c.CultureId;
END //

-- Every text of every culture, one row per key and culture.
CREATE PROCEDURE eServicePlus_GetLocalizationAllData_V1()
BEGIN
    SELECT l.ResourceKey, l.Culture, l.ResourceValue, l.IsForMobileWeb FROM MstLocalization l ORDER BY l.ResourceKey, l.Culture;
END //

-- A new language: an active culture. Returns its id, or 0 when the code is taken.
CREATE PROCEDURE eServicePlus_SetNewLanguage_V1(IN ERPLanguageCode varchar(10), IN GMAPLanguageCode varchar(10),
    IN LanguageCode varchar(10), IN Description varchar(100), IN InsertedBy varchar(256))
BEGIN
    IF EXISTS (SELECT 1 FROM MstCulture c WHERE c.CultureCode = LanguageCode) THEN
        SELECT 0 AS CultureId;
    ELSE
        INSERT INTO MstCulture (CultureCode, CultureDesc, GMapCultureCode, ErpcultureCode, ErpDataLang, IsActive, CreatedBy, CreatedOn)
        VALUES (LanguageCode, Description, GMAPLanguageCode, ERPLanguageCode, ERPLanguageCode, 1, InsertedBy, UTC_TIMESTAMP());
        SELECT LAST_INSERT_ID() AS CultureId;
    END IF;
END //

-- Keeps the texts of one culture (changed where the key has one, added where not) and removes
-- the keys of DeleteKeyList from every culture. Returns the texts kept and the texts removed.
CREATE PROCEDURE eServicePlus_SetLocalizationList_V1(IN Culture varchar(10), IN ResourceKeyList longtext,
    IN ResourceValueList longtext, IN IsForMobileWebList longtext, IN DeleteKeyList longtext)
BEGIN
    DECLARE saved int DEFAULT 0;
    DECLARE deleted int DEFAULT 0;
    DROP TEMPORARY TABLE IF EXISTS LocalizationInput;
    CREATE TEMPORARY TABLE LocalizationInput AS
        SELECT k.ResourceKey, v.ResourceValue, COALESCE(m.IsForMobileWeb, 0) AS IsForMobileWeb
        FROM JSON_TABLE(ResourceKeyList, '$[*]' COLUMNS (n FOR ORDINALITY, ResourceKey varchar(200) PATH '$')) k
        LEFT JOIN JSON_TABLE(ResourceValueList, '$[*]' COLUMNS (n FOR ORDINALITY, ResourceValue longtext PATH '$')) v ON v.n = k.n
        LEFT JOIN JSON_TABLE(IsForMobileWebList, '$[*]' COLUMNS (n FOR ORDINALITY, IsForMobileWeb int PATH '$')) m ON m.n = k.n
        WHERE k.ResourceKey IS NOT NULL AND k.ResourceKey <> '';
    UPDATE MstLocalization l JOIN LocalizationInput i ON i.ResourceKey = l.ResourceKey
        SET l.ResourceValue = i.ResourceValue, l.IsForMobileWeb = i.IsForMobileWeb
        WHERE l.Culture = Culture;
    INSERT INTO MstLocalization (Culture, ResourceKey, ResourceValue, IsForMobileWeb)
        SELECT Culture, i.ResourceKey, i.ResourceValue, i.IsForMobileWeb FROM LocalizationInput i
        WHERE NOT EXISTS (SELECT 1 FROM MstLocalization l WHERE l.Culture = Culture AND l.ResourceKey = i.ResourceKey);
    SELECT COUNT(*) INTO saved FROM LocalizationInput;
    DELETE l FROM MstLocalization l
        JOIN JSON_TABLE(DeleteKeyList, '$[*]' COLUMNS (ResourceKey varchar(200) PATH '$')) d ON d.ResourceKey = l.ResourceKey;
    SET deleted = ROW_COUNT();
    DROP TEMPORARY TABLE LocalizationInput;
    SELECT saved AS Saved, deleted AS Deleted;
END //

DELIMITER ;

INSERT INTO MstEnumData (`Key`, `Value`, DisplayValue, DisplayOrder, StepValue, StartRange, EndRange, IsActive) VALUES
('GMapLanguage', 'en', 'English', 1, NULL, NULL, NULL, 1),
('GMapLanguage', 'de', 'German', 2, NULL, NULL, NULL, 1),
('GMapLanguage', 'fr', 'French', 3, NULL, NULL, NULL, 1),
('GMapLanguage', 'es', 'Spanish', 4, NULL, NULL, NULL, 1);

INSERT INTO MstLocalization (Culture, ResourceKey, ResourceValue) VALUES
('en-US', 'EmployeeCode', 'Employee code'), ('de-DE', 'EmployeeCode', 'Mitarbeiternummer'),
('en-US', 'EmployeeName', 'Employee name'), ('de-DE', 'EmployeeName', 'Mitarbeitername'),
('en-US', 'Skills', 'Skills'), ('de-DE', 'Skills', 'Qualifikationen'),
('en-US', 'ServiceOrder', 'Service order'), ('de-DE', 'ServiceOrder', 'Serviceauftrag'),
('en-US', 'Customer', 'Customer'), ('de-DE', 'Customer', 'Kunde');
