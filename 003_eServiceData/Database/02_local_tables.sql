-- The local database of tenant T1: the tables of LocalDbContext and eServiceStagingContext (one
-- table per entity, of the entity's name), the NLog table and the localization texts.
DROP DATABASE IF EXISTS eservice_t1;
CREATE DATABASE eservice_t1 CHARACTER SET utf8mb4;
USE eservice_t1;

CREATE TABLE `MstApplicationConfiguration` (
    `ConfigurationId` int NOT NULL AUTO_INCREMENT,
    `Company` longtext NULL,
    `ServiceCenter` longtext NULL,
    `Key` longtext NULL,
    `Value` longtext NULL,
    `ValueType` longtext NULL,
    `Description` longtext NULL,
    `GroupName` longtext NULL,
    `DefaultValue` longtext NULL,
    `ConfigurationType` int NOT NULL,
    `Module` tinyint unsigned NOT NULL,
    `IsVisible` tinyint(1) NOT NULL,
    `IsEditable` tinyint(1) NOT NULL,
    `IsEETSettings` tinyint(1) NOT NULL,
    `IsKeyVault` tinyint(1) NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstApplicationConfiguration` PRIMARY KEY (`ConfigurationId`)
);

CREATE TABLE `MstAuthorizedApps` (
    `Id` int NOT NULL AUTO_INCREMENT,
    `ClientName` longtext NULL,
    `ClientId` longtext NULL,
    `ClientSecretKey` longtext NULL,
    `Description` longtext NULL,
    `ModuleId` int NOT NULL,
    `UserId` int NOT NULL,
    `IsDelete` tinyint(1) NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstAuthorizedApps` PRIMARY KEY (`Id`)
);

CREATE TABLE `MstAuthorizedAppsUser` (
    `AppUserId` int NOT NULL AUTO_INCREMENT,
    `AppUserName` longtext NULL,
    CONSTRAINT `PK_MstAuthorizedAppsUser` PRIMARY KEY (`AppUserId`)
);

CREATE TABLE `MstAzureConfiguration` (
    `AzureAdid` int NOT NULL AUTO_INCREMENT,
    `ServiceId` int NOT NULL,
    `InstanceUrl` longtext NULL,
    `DomainName` longtext NULL,
    `ApplicationName` longtext NULL,
    `ClientId` longtext NULL,
    `ClientSecretId` longtext NULL,
    `ClientSecreatValue` longtext NULL,
    `CallbackPath` longtext NULL,
    `SignedOutCallbackPath` longtext NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstAzureConfiguration` PRIMARY KEY (`AzureAdid`)
);

CREATE TABLE `MstAzureServiceConfiguration` (
    `ServiceId` int NOT NULL AUTO_INCREMENT,
    `ServiceName` longtext NULL,
    `TenantName` longtext NULL,
    `TenantId` longtext NULL,
    `PrimaryDomain` longtext NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstAzureServiceConfiguration` PRIMARY KEY (`ServiceId`)
);

CREATE TABLE `MstColumnMaster` (
    `ColumnId` int NOT NULL AUTO_INCREMENT,
    `ColumnName` longtext NULL,
    `ColumnOrder` int NOT NULL,
    `DefaultFlag` tinyint(1) NOT NULL,
    `IsMandate` tinyint(1) NOT NULL,
    `Module` int NOT NULL,
    `Type` longtext NULL,
    `SubType` longtext NULL,
    CONSTRAINT `PK_MstColumnMaster` PRIMARY KEY (`ColumnId`)
);

CREATE TABLE `MstColumnUserCustomize` (
    `ColumnCustomizeId` int NOT NULL AUTO_INCREMENT,
    `ColumnId` int NOT NULL,
    `UserName` longtext NULL,
    `ColumnOrder` int NOT NULL,
    `IsVisible` tinyint(1) NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstColumnUserCustomize` PRIMARY KEY (`ColumnCustomizeId`)
);

CREATE TABLE `MstCompanyAndServiceCenterDetail` (
    `CompanyAndServiceCenterDetailId` int NOT NULL AUTO_INCREMENT,
    `UserId` int NOT NULL,
    `Company` longtext NULL,
    `ServiceCenter` longtext NULL,
    `DefaultCompany` longtext NULL,
    `DefaultServiceCenter` longtext NULL,
    `IsDelete` tinyint(1) NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstCompanyAndServiceCenterDetail` PRIMARY KEY (`CompanyAndServiceCenterDetailId`)
);

CREATE TABLE `MstCompanyConfig` (
    `CompanyId` int NOT NULL AUTO_INCREMENT,
    `Company` longtext NULL,
    `EmployeeShiftType` longtext NULL,
    `EmployeeShiftHrs` int NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstCompanyConfig` PRIMARY KEY (`CompanyId`)
);

CREATE TABLE `MstCssixberiaDistributor` (
    `IxberiaDistributorId` int NOT NULL AUTO_INCREMENT,
    `Distributor` longtext NULL,
    `DistributorId` longtext NULL,
    `DistributorPassword` longtext NULL,
    `Cssurl` longtext NULL,
    `CallbackUrl` longtext NULL,
    `IsDeleted` tinyint(1) NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstCssixberiaDistributor` PRIMARY KEY (`IxberiaDistributorId`)
);

CREATE TABLE `MstCulture` (
    `CultureId` int NOT NULL AUTO_INCREMENT,
    `CultureCode` longtext NULL,
    `CultureDesc` longtext NULL,
    `GMapCultureCode` longtext NULL,
    `ErpcultureCode` longtext NULL,
    `ErpDataLang` longtext NULL,
    `IsActive` tinyint(1) NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstCulture` PRIMARY KEY (`CultureId`)
);

CREATE TABLE `MstCustomError` (
    `ErrorId` int NOT NULL AUTO_INCREMENT,
    `ErrorCode` int NOT NULL,
    `ErrorDescription` longtext NULL,
    `SystemErrorCode` longtext NULL,
    CONSTRAINT `PK_MstCustomError` PRIMARY KEY (`ErrorId`)
);

CREATE TABLE `MstDeviceType` (
    `DeviceId` int NOT NULL AUTO_INCREMENT,
    `DeviceType` longtext NULL,
    CONSTRAINT `PK_MstDeviceType` PRIMARY KEY (`DeviceId`)
);

CREATE TABLE `MstEdition` (
    `EditionId` int NOT NULL AUTO_INCREMENT,
    `EditionName` longtext NULL,
    CONSTRAINT `PK_MstEdition` PRIMARY KEY (`EditionId`)
);

CREATE TABLE `MstEmployee` (
    `EmployeeId` int NOT NULL AUTO_INCREMENT,
    `EmployeeCode` longtext NULL,
    `EmployeeName` longtext NULL,
    `Company` longtext NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    CONSTRAINT `PK_MstEmployee` PRIMARY KEY (`EmployeeId`)
);

CREATE TABLE `MstEmployeeCalendar` (
    `EmployeeCalendarId` int NOT NULL AUTO_INCREMENT,
    `Company` longtext NULL,
    `ServiceCenter` longtext NULL,
    `EmployeeCode` longtext NULL,
    `Type` longtext NULL,
    `FromDate` datetime(6) NOT NULL,
    `ToDate` datetime(6) NOT NULL,
    `FDFirstHalf` tinyint(1) NOT NULL,
    `FDSecHalf` tinyint(1) NOT NULL,
    `TDFirstHalf` tinyint(1) NOT NULL,
    `TDSecHalf` tinyint(1) NOT NULL,
    `IsDelete` tinyint(1) NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstEmployeeCalendar` PRIMARY KEY (`EmployeeCalendarId`)
);

CREATE TABLE `MstEmployeeImage` (
    `EmpImageId` int NOT NULL AUTO_INCREMENT,
    `Company` longtext NULL,
    `ServiceCenter` longtext NULL,
    `EmployeeCode` longtext NULL,
    `Image` longblob NULL,
    `IsActive` tinyint(1) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstEmployeeImage` PRIMARY KEY (`EmpImageId`)
);

CREATE TABLE `MstEnumData` (
    `EnumDataId` int NOT NULL AUTO_INCREMENT,
    `Key` longtext NULL,
    `Value` longtext NULL,
    `DisplayValue` longtext NULL,
    `DisplayOrder` int NOT NULL,
    `StepValue` int NULL,
    `StartRange` int NULL,
    `EndRange` int NULL,
    `IsActive` tinyint(1) NOT NULL,
    CONSTRAINT `PK_MstEnumData` PRIMARY KEY (`EnumDataId`)
);

CREATE TABLE `MstIdmQueryMapping` (
    `IdmQueryMappingId` int NOT NULL AUTO_INCREMENT,
    `ModuleID` int NOT NULL,
    `SearchBy` longtext NULL,
    `ExtendSession` longtext NULL,
    `AttributeType` longtext NULL,
    `AttributeValue` longtext NULL,
    `LogicalType` longtext NULL,
    `Operator` longtext NULL,
    CONSTRAINT `PK_MstIdmQueryMapping` PRIMARY KEY (`IdmQueryMappingId`)
);

CREATE TABLE `MstLegend` (
    `LegendId` int NOT NULL AUTO_INCREMENT,
    `LegendCode` longtext NULL,
    `LegendInfo` longtext NULL,
    `IconPath` longtext NULL,
    `Type` longtext NULL,
    `DisplayOrder` int NOT NULL,
    `IsActive` tinyint(1) NOT NULL,
    CONSTRAINT `PK_MstLegend` PRIMARY KEY (`LegendId`)
);

CREATE TABLE `MstMenu` (
    `MenuId` int NOT NULL AUTO_INCREMENT,
    `MenuCode` longtext NULL,
    `MenuDescription` longtext NULL,
    `Url` longtext NULL,
    `ImageUrl` longtext NULL,
    `ParentId` int NULL,
    `ModuleId` int NULL,
    `SortOrder` int NOT NULL,
    `IsActive` tinyint(1) NOT NULL,
    `DefaultPage` tinyint(1) NOT NULL,
    CONSTRAINT `PK_MstMenu` PRIMARY KEY (`MenuId`)
);

CREATE TABLE `MstModule` (
    `ModuleId` int NOT NULL AUTO_INCREMENT,
    `ModuleName` longtext NULL,
    `IsAuthorizedApp` tinyint(1) NOT NULL,
    CONSTRAINT `PK_MstModule` PRIMARY KEY (`ModuleId`)
);

CREATE TABLE `MstNotifFunctionalPoint` (
    `FunctionalPointId` int NOT NULL AUTO_INCREMENT,
    `ModuleId` smallint NOT NULL,
    `FunctionalPointCode` longtext NULL,
    `FunctionalPointDesc` longtext NULL,
    CONSTRAINT `PK_MstNotifFunctionalPoint` PRIMARY KEY (`FunctionalPointId`)
);

CREATE TABLE `MstOrgHoliday` (
    `OrgHolidayId` int NOT NULL AUTO_INCREMENT,
    `Company` longtext NULL,
    `HolidayName` longtext NULL,
    `HolidayType` longtext NULL,
    `FromDate` datetime(6) NOT NULL,
    `ToDate` datetime(6) NOT NULL,
    `IsDelete` tinyint(1) NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstOrgHoliday` PRIMARY KEY (`OrgHolidayId`)
);

CREATE TABLE `MstOrgHolidayMapping` (
    `OrgHolidayMappingId` int NOT NULL AUTO_INCREMENT,
    `OrgHolidayId` int NOT NULL,
    `Company` longtext NULL,
    `ServiceCenter` longtext NULL,
    `IsDelete` tinyint(1) NOT NULL,
    CONSTRAINT `PK_MstOrgHolidayMapping` PRIMARY KEY (`OrgHolidayMappingId`)
);

CREATE TABLE `MstOTPUserDetails` (
    `OTPUserDetailId` int NOT NULL AUTO_INCREMENT,
    `UserName` longtext NULL,
    `Email` longtext NULL,
    `Phone` longtext NULL,
    `OTP` longtext NULL,
    `OTPCreatedOn` datetime(6) NOT NULL,
    `IsActive` tinyint(1) NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstOTPUserDetails` PRIMARY KEY (`OTPUserDetailId`)
);

CREATE TABLE `MstRole` (
    `RoleId` int NOT NULL AUTO_INCREMENT,
    `RoleName` longtext NULL,
    `RoleDescription` longtext NULL,
    `IsActive` tinyint(1) NOT NULL,
    `ModuleId` int NULL,
    `IsSysRole` tinyint(1) NULL,
    `IsDelete` tinyint(1) NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstRole` PRIMARY KEY (`RoleId`)
);

CREATE TABLE `MstRoleAuthorization` (
    `RoleAuthorizationId` int NOT NULL AUTO_INCREMENT,
    `RoleId` int NOT NULL,
    `RoleMenuId` int NOT NULL,
    `View` tinyint(1) NOT NULL,
    `New` tinyint(1) NOT NULL,
    `Edit` tinyint(1) NOT NULL,
    `Delete` tinyint(1) NOT NULL,
    `Authorize` tinyint(1) NOT NULL,
    `IsDelete` tinyint(1) NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstRoleAuthorization` PRIMARY KEY (`RoleAuthorizationId`)
);

CREATE TABLE `MstRoleMenu` (
    `RoleMenuId` int NOT NULL AUTO_INCREMENT,
    `RoleMenuCode` longtext NULL,
    `RoleMenuDescription` longtext NULL,
    `ParentId` int NOT NULL,
    `ModuleId` int NULL,
    `SortOrder` int NULL,
    `View` tinyint(1) NULL,
    `New` tinyint(1) NULL,
    `Edit` tinyint(1) NULL,
    `Delete` tinyint(1) NULL,
    `Authorize` tinyint(1) NULL,
    `EETeVAAccess` tinyint(1) NULL,
    CONSTRAINT `PK_MstRoleMenu` PRIMARY KEY (`RoleMenuId`)
);

CREATE TABLE `MstTemplateAttribute` (
    `TemplateAttributeId` int NOT NULL AUTO_INCREMENT,
    `FunctionalPointId` int NOT NULL,
    `Type` longtext NULL,
    `IsSummarized` tinyint(1) NOT NULL,
    `AttributeValue` longtext NULL,
    `AttributeText` longtext NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstTemplateAttribute` PRIMARY KEY (`TemplateAttributeId`)
);

CREATE TABLE `MstTravelSetup` (
    `TravelSetupId` int NOT NULL AUTO_INCREMENT,
    `Company` longtext NULL,
    `CaptureTravelHours` tinyint(1) NOT NULL,
    `DefaultAddress` longtext NULL,
    `WeatherUnit` longtext NULL,
    `TravelTaskCode` longtext NULL,
    `TravelTimeRecordType` longtext NULL,
    `CaptureTravelDistance` tinyint(1) NOT NULL,
    `DistanceUnit` longtext NULL,
    `CostComponent` longtext NULL,
    `TravelDistanceRecordType` longtext NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstTravelSetup` PRIMARY KEY (`TravelSetupId`)
);

CREATE TABLE `MstUser` (
    `UserId` int NOT NULL AUTO_INCREMENT,
    `UserName` longtext NULL,
    `Password` longtext NULL,
    `Email` longtext NULL,
    `EmployeeCode` longtext NULL,
    `Culture` longtext NULL,
    `DefaultMenu` longtext NULL,
    `ErpDataLang` longtext NULL,
    `Shift` longtext NULL,
    `TechnicianType` longtext NULL,
    `TimeZone` longtext NULL,
    `PrincipleName` longtext NULL,
    `MobileDeviceToken` longtext NULL,
    `MobileDeviceType` longtext NULL,
    `IxberiaDistributerId` longtext NULL,
    `IxberiaUserId` longtext NULL,
    `IsActive` tinyint(1) NOT NULL,
    `IsDelete` tinyint(1) NOT NULL,
    `IsADUser` tinyint(1) NULL,
    `IsAzureADuser` tinyint(1) NULL,
    `IsSuperAdmin` tinyint(1) NULL,
    `MobileView` tinyint(1) NULL,
    `InActiveDate` datetime(6) NULL,
    `LastActivityDate` datetime(6) NULL,
    `ForgotPwrdLinkDate` datetime(6) NULL,
    `DeletedDate` datetime(6) NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstUser` PRIMARY KEY (`UserId`)
);

CREATE TABLE `MstUserRole` (
    `UserRoleId` int NOT NULL AUTO_INCREMENT,
    `UserId` int NOT NULL,
    `RoleId` int NOT NULL,
    `EditionId` int NOT NULL,
    `IsDelete` tinyint(1) NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_MstUserRole` PRIMARY KEY (`UserRoleId`)
);

CREATE TABLE `MstUserWiseModuleTracing` (
    `UserWiseModuleTracingId` int NOT NULL AUTO_INCREMENT,
    `UserName` longtext NULL,
    `TracingModule` longtext NULL,
    CONSTRAINT `PK_MstUserWiseModuleTracing` PRIMARY KEY (`UserWiseModuleTracingId`)
);

CREATE TABLE `TrnAssignmentLog` (
    `AssignmentLogId` int NOT NULL AUTO_INCREMENT,
    `ServiceOrder` longtext NULL,
    `Company` longtext NULL,
    `ServiceCenter` longtext NULL,
    `EmployeeCode` longtext NULL,
    `Action` longtext NULL,
    `Source` longtext NULL,
    `UserTimeZone` longtext NULL,
    `RecurType` longtext NULL,
    `RecurDays` longtext NULL,
    `SegmentNo` int NOT NULL,
    `LineNo` int NOT NULL,
    `ParentId` int NOT NULL,
    `RecurId` int NULL,
    `RecurInterval` int NOT NULL,
    `ActivityHours` decimal(65,30) NOT NULL,
    `AssignmentStartDate` datetime(6) NOT NULL,
    `AssignmentEndDate` datetime(6) NOT NULL,
    `RecurStartDate` datetime(6) NULL,
    `RecurEndDate` datetime(6) NULL,
    `NotifyDate` datetime(6) NULL,
    `NotifIsDelete` tinyint(1) NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_TrnAssignmentLog` PRIMARY KEY (`AssignmentLogId`)
);

CREATE TABLE `TrnExceptionHandling` (
    `ExceptionHandlingId` int NOT NULL AUTO_INCREMENT,
    `ErrorId` int NOT NULL,
    `Message` longtext NULL,
    `Source` longtext NULL,
    `StackTrace` longtext NULL,
    `ExceptionType` longtext NULL,
    `RequestData` longtext NULL,
    `ProcedureName` longtext NULL,
    `SystemErrorCode` longtext NULL,
    `BrowserDetails` longtext NULL,
    `Referrer` longtext NULL,
    `TargetSite` longtext NULL,
    `Company` longtext NULL,
    `ServiceCenter` longtext NULL,
    `UserTimezone` longtext NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_TrnExceptionHandling` PRIMARY KEY (`ExceptionHandlingId`)
);

CREATE TABLE `TrnFileUploadDetails` (
    `FileId` int NOT NULL AUTO_INCREMENT,
    `Company` longtext NULL,
    `ServiceOrder` longtext NULL,
    `SegmentNo` longtext NULL,
    `FileName` longtext NULL,
    `FileType` longtext NULL,
    `IDM_PID` longtext NULL,
    `IsBHLIDMUpload` tinyint(1) NOT NULL,
    `IsStagingUpload` tinyint(1) NOT NULL,
    `eToolsId` int NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_TrnFileUploadDetails` PRIMARY KEY (`FileId`)
);

CREATE TABLE `TrnNotifSetup` (
    `NotifSetupId` int NOT NULL AUTO_INCREMENT,
    `ModuleId` smallint NOT NULL,
    `FunctionalPointId` int NOT NULL,
    `Company` longtext NULL,
    `ServiceCenter` longtext NULL,
    `EmailGenTo` longtext NULL,
    `EmailGenCc` longtext NULL,
    `SmsgenTo` longtext NULL,
    `SmsgenCc` longtext NULL,
    `IsDefault` tinyint(1) NOT NULL,
    `IsDelete` tinyint(1) NOT NULL,
    `IsSystem` tinyint(1) NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_TrnNotifSetup` PRIMARY KEY (`NotifSetupId`)
);

CREATE TABLE `TrnNotifSetupAdvanced` (
    `NotifSetupAdvId` int NOT NULL AUTO_INCREMENT,
    `NotifSetupId` int NOT NULL,
    `SendToId` smallint NOT NULL,
    `Email` longtext NULL,
    `EmailTime` longtext NULL,
    `Sms` longtext NULL,
    `Smstime` longtext NULL,
    `Push` longtext NULL,
    `PushTime` longtext NULL,
    `EmailIsSum` tinyint(1) NOT NULL,
    `SmsisSum` tinyint(1) NOT NULL,
    `PushIsSum` tinyint(1) NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_TrnNotifSetupAdvanced` PRIMARY KEY (`NotifSetupAdvId`)
);

CREATE TABLE `TrnNotifTemplateSetup` (
    `TemplateSetupId` int NOT NULL AUTO_INCREMENT,
    `ModuleId` smallint NOT NULL,
    `Company` longtext NULL,
    `ServiceCenter` longtext NULL,
    `Culture` longtext NULL,
    `Type` longtext NULL,
    `Subject` longtext NULL,
    `Body` longtext NULL,
    `FunctionalPointId` int NOT NULL,
    `DeviceId` int NOT NULL,
    `SendToId` smallint NOT NULL,
    `IsDefault` tinyint(1) NOT NULL,
    `IsSummarized` tinyint(1) NOT NULL,
    `IsDelete` tinyint(1) NOT NULL,
    `IsSystem` tinyint(1) NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_TrnNotifTemplateSetup` PRIMARY KEY (`TemplateSetupId`)
);

CREATE TABLE `TrnOTPHistory` (
    `OTPHistoryId` int NOT NULL AUTO_INCREMENT,
    `OTPUserDetailId` int NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    CONSTRAINT `PK_TrnOTPHistory` PRIMARY KEY (`OTPHistoryId`)
);

CREATE TABLE `TrnPendingNotifLog` (
    `PendingNotifLogId` int NOT NULL AUTO_INCREMENT,
    `AssignmentLogId` int NOT NULL,
    `UserId` longtext NULL,
    `SendDate` datetime(6) NOT NULL,
    `IsSummarized` tinyint(1) NOT NULL,
    `SendToId` smallint NOT NULL,
    `SourceType` longtext NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    CONSTRAINT `PK_TrnPendingNotifLog` PRIMARY KEY (`PendingNotifLogId`)
);

CREATE TABLE `TrnPushNotification` (
    `PushNotificationId` int NOT NULL AUTO_INCREMENT,
    `Company` longtext NULL,
    `EmployeeCode` longtext NULL,
    `ServiceCenter` longtext NULL,
    `ResponseDetails` longtext NULL,
    `Payload` longtext NULL,
    `SegmentNo` int NOT NULL,
    `LineNo` int NOT NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_TrnPushNotification` PRIMARY KEY (`PushNotificationId`)
);

CREATE TABLE `TrnSessionLog` (
    `SessionLogId` int NOT NULL AUTO_INCREMENT,
    `UserName` longtext NULL,
    `CookieHash` int NOT NULL,
    `Reason` longtext NULL,
    `LoginIPAddr` longtext NULL,
    `LoginHostName` longtext NULL,
    `BrowserDetails` longtext NULL,
    `LogoutIPAddr` longtext NULL,
    `LogoutHostName` longtext NULL,
    `LoginOn` datetime(6) NOT NULL,
    `LogoutOn` datetime(6) NULL,
    CONSTRAINT `PK_TrnSessionLog` PRIMARY KEY (`SessionLogId`)
);

CREATE TABLE `TrnTroubleShootAudit` (
    `TroubleShootAuditId` int NOT NULL AUTO_INCREMENT,
    `Type` longtext NULL,
    `SubType` longtext NULL,
    `Reason` longtext NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    CONSTRAINT `PK_TrnTroubleShootAudit` PRIMARY KEY (`TroubleShootAuditId`)
);

CREATE TABLE `TrnUserDefaultSetup` (
    `DefaultSetupId` int NOT NULL AUTO_INCREMENT,
    `Company` longtext NULL,
    `UserName` longtext NULL,
    `Type` longtext NULL,
    `Value` longtext NULL,
    `CreatedBy` longtext NULL,
    `CreatedOn` datetime(6) NOT NULL,
    `ModifiedBy` longtext NULL,
    `ModifiedOn` datetime(6) NULL,
    CONSTRAINT `PK_TrnUserDefaultSetup` PRIMARY KEY (`DefaultSetupId`)
);

CREATE TABLE `TrnUserToken` (
    `UserTokenId` int NOT NULL AUTO_INCREMENT,
    `UserId` int NOT NULL,
    `JwtToken` longtext NULL,
    `CreatedDate` datetime(6) NOT NULL,
    CONSTRAINT `PK_TrnUserToken` PRIMARY KEY (`UserTokenId`)
);

CREATE TABLE `MstSegmentData` (
    `SegmentDataId` int NOT NULL AUTO_INCREMENT,
    `Company` varchar(6) NOT NULL,
    `SONo` varchar(9) NOT NULL,
    `SOSNo` int NOT NULL,
    `StatusCode` int NOT NULL,
    `Status` varchar(20) NULL,
    `SegDesc` varchar(50) NULL,
    `EquipDesc` varchar(50) NULL,
    `SDate` datetime NOT NULL,
    `EDate` datetime NOT NULL,
    `Priority` int NULL,
    `CompClass` varchar(10) NULL,
    `CompDesc` varchar(50) NULL,
    `Mfg` char(6) NULL,
    `MfgDesc` varchar(30) NULL,
    `JobCode` varchar(8) NULL,
    `JobDesc` varchar(50) NULL,
    `Model` varchar(50) NULL,
    `ModelDesc` varchar(50) NULL,
    `SerialNo` varchar(21) NULL,
    `UnitNo` varchar(16) NULL,
    `PrmsDate` datetime(6) NOT NULL,
    `CustCode` varchar(9) NULL,
    `CustName` varchar(35) NULL,
    `CustContact` varchar(9) NULL,
    `CustUnit` varchar(16) NULL,
    `InvToCustCode` varchar(9) NULL,
    `InvToCustName` varchar(35) NULL,
    `ServCntr` char(6) NOT NULL,
    `ServCntrDesc` varchar(50) NULL,
    `TechCode` varchar(20) NULL,
    `TechName` varchar(100) NULL,
    `ForemanCode` varchar(20) NULL,
    `ForemanName` varchar(100) NULL,
    `ActHours` double NULL,
    `EstHours` double NULL,
    `SchHours` double NULL,
    `BOParts` double NULL,
    `Percentage` double NULL,
    `ServPlanning` datetime(6) NOT NULL,
    `IsBlockedCredit` tinyint(1) NOT NULL,
    `IsBlockedEstHdr` tinyint(1) NOT NULL,
    `IsBlockedEstSeg` tinyint(1) NOT NULL,
    `AddressM` varchar(50) NULL,
    `ApartNo` varchar(50) NULL,
    `City` varchar(50) NULL,
    `Country` varchar(50) NULL,
    `State` varchar(10) NULL,
    `County` varchar(10) NULL,
    `CountyDesc` varchar(30) NULL,
    `ZipCode` varchar(10) NULL,
    `Area` varchar(10) NULL,
    `AllocatedTechCount` int NOT NULL,
    `WCode` longtext NULL,
    `Warranty` varchar(20) NULL,
    `SegCreationDate` datetime(6) NOT NULL,
    `CreationDate` datetime(6) NOT NULL,
    `CreatedBy` varchar(9) NOT NULL,
    `CreatedOn` datetime NOT NULL,
    `ModifiedBy` varchar(9) NULL,
    `ModifiedOn` datetime NULL,
    `IsMonthlyOrder` tinyint(1) NOT NULL,
    `ServiceTypeCode` longtext NULL,
    `ServiceTypeDesc` longtext NULL,
    `ProdCategoryCode` longtext NULL,
    `ProdCategoryDesc` longtext NULL,
    `HistEquipUnitNo` longtext NULL,
    `ExeServCntr` longtext NULL,
    `ExeServCntrDesc` longtext NULL,
    CONSTRAINT `PK_MstSegmentData` PRIMARY KEY (`SegmentDataId`)
);

CREATE TABLE `mstSegmentTextAlarms` (
    `Company` varchar(10) NOT NULL,
    `SONo` varchar(10) NOT NULL,
    `SOSNo` int NOT NULL,
    `ComplaintText` longtext NULL,
    `AlarmJson` longtext NULL,
    `IsRedAlarm` tinyint(1) NOT NULL,
    `IsYellowAlarm` tinyint(1) NOT NULL,
    `IsGreenAlarm` tinyint(1) NOT NULL,
    `IsGrayAlarm` tinyint(1) NOT NULL,
    `LastModifiedDate` datetime NULL,
    CONSTRAINT `PK_ServiceSegmentStaging` PRIMARY KEY (`Company`, `SONo`, `SOSNo`)
);

CREATE TABLE `NLog` (
    `NLogId` int NOT NULL AUTO_INCREMENT,
    `Logged` datetime(3) NOT NULL,
    `TenantCode` varchar(20) NULL,
    `UserName` varchar(256) NULL,
    `CallingMethod` varchar(256) NULL,
    `Type` varchar(20) NULL,
    `Source` varchar(100) NULL,
    `MethodInput` longtext NULL,
    `OtherInfo` longtext NULL,
    `ExceptionMsg` longtext NULL,
    `ExceptionDetails` longtext NULL,
    `OtherExceptionDetails` longtext NULL,
    CONSTRAINT `PK_NLog` PRIMARY KEY (`NLogId`)
);

CREATE TABLE `MstLocalization` (
    `LocalizationId` int NOT NULL AUTO_INCREMENT,
    `Culture` varchar(10) NOT NULL,
    `ResourceKey` varchar(200) NOT NULL,
    `ResourceValue` longtext NULL,
    `IsForMobileWeb` tinyint(1) NOT NULL DEFAULT 0,
    CONSTRAINT `PK_MstLocalization` PRIMARY KEY (`LocalizationId`)
);
