-- Stand-in of IDM (Infor Document Management) and eTools for the documents of a segment: the items
-- IDM keeps (the IDM REST stand-in, stubs/ExternalServices/Idm.cs, writes them on upload), the
-- count of a segment's items by kind (eServicePlus_GetDocumentCount, read over the tenant's XI
-- database), eTools' queue of files to upload to IDM later (eJob_SaveFile), and the unit and model
-- of a segment (eServicePlus_GetServiceOrderSegmentDetails, in 06_notifications.sql).
USE eservice_erp;

-- An item: its file (Content) and, in IdmItemAttr, its attributes (MDS_EntityType,
-- MDS_AccountingEntity = company, MDS_id1 = order, MDS_id2 = segment, MDS_id11 = unit, MDS_id17 =
-- file category).
CREATE TABLE IdmItem (
    Id int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Pid varchar(100) NOT NULL UNIQUE,
    EntityName varchar(100) NOT NULL,
    FileName varchar(260) NOT NULL,
    MimeType varchar(100) NOT NULL,
    Content longblob NOT NULL,
    CreatedTS datetime NOT NULL,
    LastChangedTS datetime NOT NULL
);

CREATE TABLE IdmItemAttr (
    ItemId int NOT NULL,
    Name varchar(100) NOT NULL,
    Value varchar(255) NULL,
    PRIMARY KEY (ItemId, Name)
);

-- A file eTools is to upload to IDM: where it lies, the IDM attributes to give it (JSON), and how
-- far the upload got.
CREATE TABLE eToolsFile (
    FileId int NOT NULL AUTO_INCREMENT PRIMARY KEY,
    FileName varchar(260) NOT NULL,
    FilePath varchar(500) NULL,
    FileAttributeObj longtext NULL,
    ApplicationName varchar(50) NULL,
    TenantCode varchar(20) NULL,
    UserId varchar(256) NULL,
    Company varchar(6) NULL,
    IsUploaded tinyint(1) NOT NULL DEFAULT 0,
    Status varchar(20) NULL,
    Attempt varchar(5) NULL,
    CreatedDate datetime NULL,
    TransactionNo varchar(50) NULL
);

DELIMITER //

-- The number of IDM items of the segment (of the unit too, when MDS_Id11 is given) by kind:
-- images and documents by the extensions of the lists (".jpg,.png"), videos by their type, forms by
-- their file category; the others are the rest.
CREATE PROCEDURE eServicePlus_GetDocumentCount(IN Company varchar(6), IN EntityType varchar(100), IN MDS_Id1 varchar(20), IN MDS_Id2 varchar(10),
    IN MDS_Id11 varchar(20), IN ImageExt text, IN DocExt text)
BEGIN
    DECLARE images, documents, videos, forms, others int DEFAULT 0;
    DROP TEMPORARY TABLE IF EXISTS SegmentItem;
    CREATE TEMPORARY TABLE SegmentItem
        SELECT CASE WHEN FIND_IN_SET(CONCAT('.', LOWER(SUBSTRING_INDEX(i.FileName, '.', -1))), REPLACE(LOWER(IFNULL(ImageExt, '')), ' ', '')) > 0 AND INSTR(i.FileName, '.') > 0 THEN 'image'
                    WHEN FIND_IN_SET(CONCAT('.', LOWER(SUBSTRING_INDEX(i.FileName, '.', -1))), REPLACE(LOWER(IFNULL(DocExt, '')), ' ', '')) > 0 AND INSTR(i.FileName, '.') > 0 THEN 'document'
                    WHEN i.MimeType LIKE 'video/%' THEN 'video'
                    WHEN EXISTS (SELECT 1 FROM IdmItemAttr c WHERE c.ItemId = i.Id AND c.Name = 'MDS_id17' AND c.Value = 'Form') THEN 'form'
                    ELSE 'other' END AS Kind
        FROM IdmItem i
        WHERE EXISTS (SELECT 1 FROM IdmItemAttr a WHERE a.ItemId = i.Id AND a.Name = 'MDS_EntityType' AND a.Value = EntityType)
          AND EXISTS (SELECT 1 FROM IdmItemAttr a WHERE a.ItemId = i.Id AND a.Name = 'MDS_AccountingEntity' AND a.Value = Company)
          AND EXISTS (SELECT 1 FROM IdmItemAttr a WHERE a.ItemId = i.Id AND a.Name = 'MDS_id1' AND a.Value = MDS_Id1)
          AND EXISTS (SELECT 1 FROM IdmItemAttr a WHERE a.ItemId = i.Id AND a.Name = 'MDS_id2' AND a.Value = MDS_Id2)
          AND (IFNULL(MDS_Id11, '') = '' OR EXISTS (SELECT 1 FROM IdmItemAttr a WHERE a.ItemId = i.Id AND a.Name = 'MDS_id11' AND a.Value = MDS_Id11));
    SELECT SUM(s.Kind = 'image'), SUM(s.Kind = 'document'), SUM(s.Kind = 'video'), SUM(s.Kind = 'form'), SUM(s.Kind = 'other')
        INTO images, documents, videos, forms, others FROM SegmentItem s;
    DROP TEMPORARY TABLE SegmentItem;
    SELECT IFNULL(images, 0) AS ImagesCount, IFNULL(documents, 0) AS DocumentsCount, IFNULL(videos, 0) AS VideosCount,
           IFNULL(forms, 0) AS FormsCount, IFNULL(others, 0) AS OtherDocCount;
END //

-- Queues a file for eTools' upload to IDM.
CREATE PROCEDURE eJob_SaveFile(IN FileName varchar(260), IN FilePath varchar(500), IN FileAttributeObj longtext, IN ApplicationName varchar(50),
    IN TenantCode varchar(20), IN UserId varchar(256), IN Company varchar(6), IN IsUploaded tinyint(1), IN Status varchar(20), IN Attempt varchar(5),
    IN CreatedDate datetime, IN TransactionNo varchar(50))
BEGIN
    INSERT INTO eToolsFile (FileName, FilePath, FileAttributeObj, ApplicationName, TenantCode, UserId, Company, IsUploaded, Status, Attempt, CreatedDate, TransactionNo)
    VALUES (FileName, FilePath, FileAttributeObj, ApplicationName, TenantCode, UserId, Company, IFNULL(IsUploaded, 0), Status, Attempt, CreatedDate, TransactionNo);
END //

DELIMITER ;
