-- The settings and IDM query mapping the documents of a segment need (api/Idm): IDM (Infor
-- Document Management) through the outside-services stand-in on 127.0.0.1:5090, and the document
-- share, a folder named by ImageFolderPath/OtherFolderPath/SignOffFolderPath ({UnitNo}, {SO} and
-- {SOS} filled in); a relative folder is taken from the API's working directory (its content root).
USE eservice_t1;

INSERT INTO MstApplicationConfiguration (Company, ServiceCenter, `Key`, `Value`, ValueType, Description, GroupName, DefaultValue,
    ConfigurationType, Module, IsVisible, IsEditable, IsEETSettings, IsKeyVault, CreatedBy, CreatedOn) VALUES
('all', 'all', 'IDMEnabled', 'false', 'bool', 'Keep the documents in IDM instead of the document share', 'Documents', 'false', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'IDMBaseURL', 'http://127.0.0.1:5090/idm/', 'string', 'ION token service (connect/token) base address', 'Documents', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'IDMService', 'http://127.0.0.1:5090/idm/api/', 'string', 'IDM items service base address', 'Documents', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'IDMClientId', 'eservice', 'string', 'ION client id', 'Documents', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'IDMClientSecret', 'eservice-secret', 'string', 'ION client secret', 'Documents', '', 1, 1, 1, 1, 0, 1, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'IDMSAAK', 'eservice-saak', 'string', 'ION service account access key', 'Documents', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'IDMSASK', 'eservice-sask', 'string', 'ION service account secret key', 'Documents', '', 1, 1, 1, 1, 0, 1, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'IDMPageSize', '20', 'int', 'Documents shown at once (IDM)', 'Documents', '20', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'BHLPageSize', '20', 'int', 'Documents shown at once (document share)', 'Documents', '20', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'ReadImageFileTypes', '.jpg,.jpeg,.png,.gif,.bmp', 'string', 'Extensions of the images shown', 'Documents', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'ReadDocFileTypes', '.pdf,.doc,.docx,.xls,.xlsx,.txt', 'string', 'Extensions of the documents shown', 'Documents', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'FolderUserDomain', '', 'string', 'Domain of the document share account (empty: the API''s own user)', 'Documents', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'FolderUID', '', 'string', 'User of the document share account', 'Documents', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'FolderPWD', '', 'string', 'Password of the document share account', 'Documents', '', 1, 1, 1, 1, 0, 1, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'ImageFolderPath', 'DocumentShare/{UnitNo}/{SO}/{SOS}/Images', 'string', 'Folder of a segment''s images (thumbnails in ThumbNails below it)', 'Documents', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'OtherFolderPath', 'DocumentShare/{UnitNo}/{SO}/{SOS}/Documents', 'string', 'Folder of a segment''s documents', 'Documents', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP()),
('all', 'all', 'SignOffFolderPath', 'DocumentShare/{UnitNo}/{SO}/{SOS}/SignOff', 'string', 'Folder of a segment''s sign-off documents', 'Documents', '', 1, 1, 1, 1, 0, 0, 'setup', UTC_TIMESTAMP());

-- The IDM attributes a segment's images and documents are searched by and uploaded with; the
-- placeholders take the company, order, segment and unit (the unit only on upload).
INSERT INTO MstIdmQueryMapping (ModuleID, SearchBy, ExtendSession, AttributeType, AttributeValue, LogicalType, Operator) VALUES
(1, 'images', 'ServiceOrderSegmentDetails', 'MDS_EntityType', 'InforServiceOrderLine', 'AND', '='),
(1, 'images', 'ServiceOrderSegmentDetails', 'MDS_AccountingEntity', '<%Company%>', 'AND', '='),
(1, 'images', 'ServiceOrderSegmentDetails', 'MDS_id1', '<%ServiceOrderNumber%>', 'AND', '='),
(1, 'images', 'ServiceOrderSegmentDetails', 'MDS_id2', '<%SegmentNumber%>', 'AND', '='),
(1, 'images', 'ServiceOrderSegmentDetails', 'MDS_id11', '<%UnitNumber%>', 'AND', '='),
(1, 'documents', 'ServiceOrderSegmentDetails', 'MDS_EntityType', 'InforServiceOrderLine', 'AND', '='),
(1, 'documents', 'ServiceOrderSegmentDetails', 'MDS_AccountingEntity', '<%Company%>', 'AND', '='),
(1, 'documents', 'ServiceOrderSegmentDetails', 'MDS_id1', '<%ServiceOrderNumber%>', 'AND', '='),
(1, 'documents', 'ServiceOrderSegmentDetails', 'MDS_id2', '<%SegmentNumber%>', 'AND', '='),
(1, 'documents', 'ServiceOrderSegmentDetails', 'MDS_id11', '<%UnitNumber%>', 'AND', '=');
