-- The own procedures the code calls on the tenant's local database. Names carry the
-- eServicePlusSuffix setting (V1).
USE eservice_t1;
DELIMITER //

-- NLogger: the three logging switches, then the users whose calls are traced and in which modules.
CREATE PROCEDURE eServicePlus_UserTraceAndConfigData()
BEGIN
    SELECT c.`Key`, c.`Value` FROM MstApplicationConfiguration c
    WHERE c.`Key` IN ('EnableNLog', 'EnableExceptionNLog', 'EnableRepositoryNLog');
    SELECT t.UserName AS Username, t.TracingModule FROM MstUserWiseModuleTracing t;
END //

-- The texts of one culture.
CREATE PROCEDURE eServicePlus_GetLocalizationList_V1(IN Culture varchar(10))
BEGIN
    SELECT l.ResourceKey, l.ResourceValue FROM MstLocalization l WHERE l.Culture = Culture;
END //

DELIMITER ;
