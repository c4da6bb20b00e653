namespace AuthenticationService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Employee", Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.OrganisationManager.Dat" +
        "aContracts")]
    public class Employee {
        
        private string ADCheckField;
        
        private string ADUserField;
        
        private string AccessModeField;
        
        private string AccessTokenField;
        
        private bool AutoMealBreakEnabledField;
        
        private System.DateTime AutoMealBreakEndTimeField;
        
        private System.DateTime AutoMealBreakStartTimeField;
        
        private string ClockInCompanyField;
        
        private string ClockInServiceCenterField;
        
        private System.DateTime ClockInTimeField;
        
        private string CompanyField;
        
        private string CreatedByField;
        
        private System.DateTime CreatedDateField;
        
        private int CultureIDField;
        
        private AuthenticationService.Shift CurrentShiftField;
        
        private string ERPDataLangField;
        
        private string EmployeeForemanField;
        
        private string EmployeeForemanNameField;
        
        private int EmployeeIDField;
        
        private byte[] EmployeeImageField;
        
        private string EmployeeNameField;
        
        private string EmployeeNameWithNoField;
        
        private string EmployeeNoField;
        
        private string EmployeeShiftField;
        
        private int EmployeeShiftIDField;
        
        private string EmployeeTimeZoneField;
        
        private bool EnableIDMField;
        
        private string ExtendServiceCenterField;
        
        private string ExtendServiceCenterNameField;
        
        private bool ExtendStatusField;
        
        private string ForemanEmailField;
        
        private string ForemanStatusField;
        
        private bool IsActiveField;
        
        private bool IsAdministratorField;
        
        private bool IsClockedInField;
        
        private bool IsForeManField;
        
        private bool IsImportedField;
        
        private bool IsNonServiceField;
        
        private string IxberiaDistributeridField;
        
        private string IxberiaUserIdField;
        
        private bool LicenseActiveStatusField;
        
        private AuthenticationService.Employee.licenseType LicenseTypeField;
        
        private AuthenticationService.CompanyServiceCenterPair[] MappedCompaniesServiceCentersField;
        
        private bool MobileViewField;
        
        private string PremiumCode1Field;
        
        private string PremiumCode2Field;
        
        private string PremiumCode3Field;
        
        private string PremiumCode4Field;
        
        private string PremiumCode5Field;
        
        private string RoleField;
        
        private string RoleNameField;
        
        private string SelectedThemeField;
        
        private string ServiceCenterField;
        
        private string ServiceCenterNameField;
        
        private int TimeZoneOffsetField;
        
        private string TraceModuleField;
        
        private string eXtendServiceCenterNotMappedField;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ADCheck {
            get {
                return this.ADCheckField;
            }
            set {
                this.ADCheckField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ADUser {
            get {
                return this.ADUserField;
            }
            set {
                this.ADUserField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccessMode {
            get {
                return this.AccessModeField;
            }
            set {
                this.AccessModeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccessToken {
            get {
                return this.AccessTokenField;
            }
            set {
                this.AccessTokenField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AutoMealBreakEnabled {
            get {
                return this.AutoMealBreakEnabledField;
            }
            set {
                this.AutoMealBreakEnabledField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime AutoMealBreakEndTime {
            get {
                return this.AutoMealBreakEndTimeField;
            }
            set {
                this.AutoMealBreakEndTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime AutoMealBreakStartTime {
            get {
                return this.AutoMealBreakStartTimeField;
            }
            set {
                this.AutoMealBreakStartTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClockInCompany {
            get {
                return this.ClockInCompanyField;
            }
            set {
                this.ClockInCompanyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ClockInServiceCenter {
            get {
                return this.ClockInServiceCenterField;
            }
            set {
                this.ClockInServiceCenterField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ClockInTime {
            get {
                return this.ClockInTimeField;
            }
            set {
                this.ClockInTimeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Company {
            get {
                return this.CompanyField;
            }
            set {
                this.CompanyField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CreatedBy {
            get {
                return this.CreatedByField;
            }
            set {
                this.CreatedByField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreatedDate {
            get {
                return this.CreatedDateField;
            }
            set {
                this.CreatedDateField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CultureID {
            get {
                return this.CultureIDField;
            }
            set {
                this.CultureIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AuthenticationService.Shift CurrentShift {
            get {
                return this.CurrentShiftField;
            }
            set {
                this.CurrentShiftField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ERPDataLang {
            get {
                return this.ERPDataLangField;
            }
            set {
                this.ERPDataLangField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmployeeForeman {
            get {
                return this.EmployeeForemanField;
            }
            set {
                this.EmployeeForemanField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmployeeForemanName {
            get {
                return this.EmployeeForemanNameField;
            }
            set {
                this.EmployeeForemanNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EmployeeID {
            get {
                return this.EmployeeIDField;
            }
            set {
                this.EmployeeIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] EmployeeImage {
            get {
                return this.EmployeeImageField;
            }
            set {
                this.EmployeeImageField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmployeeName {
            get {
                return this.EmployeeNameField;
            }
            set {
                this.EmployeeNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmployeeNameWithNo {
            get {
                return this.EmployeeNameWithNoField;
            }
            set {
                this.EmployeeNameWithNoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmployeeNo {
            get {
                return this.EmployeeNoField;
            }
            set {
                this.EmployeeNoField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmployeeShift {
            get {
                return this.EmployeeShiftField;
            }
            set {
                this.EmployeeShiftField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EmployeeShiftID {
            get {
                return this.EmployeeShiftIDField;
            }
            set {
                this.EmployeeShiftIDField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmployeeTimeZone {
            get {
                return this.EmployeeTimeZoneField;
            }
            set {
                this.EmployeeTimeZoneField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnableIDM {
            get {
                return this.EnableIDMField;
            }
            set {
                this.EnableIDMField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExtendServiceCenter {
            get {
                return this.ExtendServiceCenterField;
            }
            set {
                this.ExtendServiceCenterField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExtendServiceCenterName {
            get {
                return this.ExtendServiceCenterNameField;
            }
            set {
                this.ExtendServiceCenterNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ExtendStatus {
            get {
                return this.ExtendStatusField;
            }
            set {
                this.ExtendStatusField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForemanEmail {
            get {
                return this.ForemanEmailField;
            }
            set {
                this.ForemanEmailField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ForemanStatus {
            get {
                return this.ForemanStatusField;
            }
            set {
                this.ForemanStatusField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActive {
            get {
                return this.IsActiveField;
            }
            set {
                this.IsActiveField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsAdministrator {
            get {
                return this.IsAdministratorField;
            }
            set {
                this.IsAdministratorField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsClockedIn {
            get {
                return this.IsClockedInField;
            }
            set {
                this.IsClockedInField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsForeMan {
            get {
                return this.IsForeManField;
            }
            set {
                this.IsForeManField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsImported {
            get {
                return this.IsImportedField;
            }
            set {
                this.IsImportedField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsNonService {
            get {
                return this.IsNonServiceField;
            }
            set {
                this.IsNonServiceField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IxberiaDistributerid {
            get {
                return this.IxberiaDistributeridField;
            }
            set {
                this.IxberiaDistributeridField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IxberiaUserId {
            get {
                return this.IxberiaUserIdField;
            }
            set {
                this.IxberiaUserIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LicenseActiveStatus {
            get {
                return this.LicenseActiveStatusField;
            }
            set {
                this.LicenseActiveStatusField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AuthenticationService.Employee.licenseType LicenseType {
            get {
                return this.LicenseTypeField;
            }
            set {
                this.LicenseTypeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public AuthenticationService.CompanyServiceCenterPair[] MappedCompaniesServiceCenters {
            get {
                return this.MappedCompaniesServiceCentersField;
            }
            set {
                this.MappedCompaniesServiceCentersField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MobileView {
            get {
                return this.MobileViewField;
            }
            set {
                this.MobileViewField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PremiumCode1 {
            get {
                return this.PremiumCode1Field;
            }
            set {
                this.PremiumCode1Field = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PremiumCode2 {
            get {
                return this.PremiumCode2Field;
            }
            set {
                this.PremiumCode2Field = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PremiumCode3 {
            get {
                return this.PremiumCode3Field;
            }
            set {
                this.PremiumCode3Field = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PremiumCode4 {
            get {
                return this.PremiumCode4Field;
            }
            set {
                this.PremiumCode4Field = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PremiumCode5 {
            get {
                return this.PremiumCode5Field;
            }
            set {
                this.PremiumCode5Field = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Role {
            get {
                return this.RoleField;
            }
            set {
                this.RoleField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RoleName {
            get {
                return this.RoleNameField;
            }
            set {
                this.RoleNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SelectedTheme {
            get {
                return this.SelectedThemeField;
            }
            set {
                this.SelectedThemeField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceCenter {
            get {
                return this.ServiceCenterField;
            }
            set {
                this.ServiceCenterField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceCenterName {
            get {
                return this.ServiceCenterNameField;
            }
            set {
                this.ServiceCenterNameField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int TimeZoneOffset {
            get {
                return this.TimeZoneOffsetField;
            }
            set {
                this.TimeZoneOffsetField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TraceModule {
            get {
                return this.TraceModuleField;
            }
            set {
                this.TraceModuleField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string eXtendServiceCenterNotMapped {
            get {
                return this.eXtendServiceCenterNotMappedField;
            }
            set {
                this.eXtendServiceCenterNotMappedField = value;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
        [System.Runtime.Serialization.DataContractAttribute(Name="Employee.licenseType", Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.OrganisationManager.Dat" +
            "aContracts")]
        [System.FlagsAttribute()]
        public enum licenseType {
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Inactive = 0,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Web = 1,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Mobile = 2,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Both = 3,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Standard = 4,
            
            [System.Runtime.Serialization.EnumMemberAttribute()]
            Lite = 5,
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Shift", Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.OrganisationManager.Dat" +
        "aContracts")]
    public class Shift {
        
        private AuthenticationService.Break[] EmployeeBreaksField;
        
        private string ServiceCenternameField;
        
        private System.DateTime ShiftEndField;
        
        private System.TimeSpan ShiftEndTimeField;
        
        private string ShiftEndTimeStringField;
        
        private int ShiftIDField;
        
        private string ShiftNameField;
        
        private System.DateTime ShiftStartField;
        
        private System.TimeSpan ShiftStartTimeField;
        
        private string ShiftStartTimeStringField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AuthenticationService.Break[] EmployeeBreaks {
            get {
                return this.EmployeeBreaksField;
            }
            set {
                this.EmployeeBreaksField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceCentername {
            get {
                return this.ServiceCenternameField;
            }
            set {
                this.ServiceCenternameField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ShiftEnd {
            get {
                return this.ShiftEndField;
            }
            set {
                this.ShiftEndField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan ShiftEndTime {
            get {
                return this.ShiftEndTimeField;
            }
            set {
                this.ShiftEndTimeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShiftEndTimeString {
            get {
                return this.ShiftEndTimeStringField;
            }
            set {
                this.ShiftEndTimeStringField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ShiftID {
            get {
                return this.ShiftIDField;
            }
            set {
                this.ShiftIDField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShiftName {
            get {
                return this.ShiftNameField;
            }
            set {
                this.ShiftNameField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ShiftStart {
            get {
                return this.ShiftStartField;
            }
            set {
                this.ShiftStartField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan ShiftStartTime {
            get {
                return this.ShiftStartTimeField;
            }
            set {
                this.ShiftStartTimeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShiftStartTimeString {
            get {
                return this.ShiftStartTimeStringField;
            }
            set {
                this.ShiftStartTimeStringField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompanyServiceCenterPair", Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.OrganisationManager.Dat" +
        "aContracts")]
    public class CompanyServiceCenterPair {
        
        private string CompanyField;
        
        private string ExtendServiceCenterField;
        
        private string ServiceCenterField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Company {
            get {
                return this.CompanyField;
            }
            set {
                this.CompanyField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExtendServiceCenter {
            get {
                return this.ExtendServiceCenterField;
            }
            set {
                this.ExtendServiceCenterField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceCenter {
            get {
                return this.ServiceCenterField;
            }
            set {
                this.ServiceCenterField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Break", Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.OrganisationManager.Dat" +
        "aContracts")]
    public class Break {
        
        private int BreakDurationField;
        
        private System.DateTime BreakEndField;
        
        private System.TimeSpan BreakEndTimeField;
        
        private string BreakEndTimeStringField;
        
        private int BreakIDField;
        
        private string BreakNameField;
        
        private System.DateTime BreakStartField;
        
        private System.TimeSpan BreakStartTimeField;
        
        private string BreakStartTimeStringField;

        private int BreakTypField;
        
        private string BreakTypestringField;
        
        private int ShiftIDField;
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BreakDuration {
            get {
                return this.BreakDurationField;
            }
            set {
                this.BreakDurationField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime BreakEnd {
            get {
                return this.BreakEndField;
            }
            set {
                this.BreakEndField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan BreakEndTime {
            get {
                return this.BreakEndTimeField;
            }
            set {
                this.BreakEndTimeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BreakEndTimeString {
            get {
                return this.BreakEndTimeStringField;
            }
            set {
                this.BreakEndTimeStringField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BreakID {
            get {
                return this.BreakIDField;
            }
            set {
                this.BreakIDField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BreakName {
            get {
                return this.BreakNameField;
            }
            set {
                this.BreakNameField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime BreakStart {
            get {
                return this.BreakStartField;
            }
            set {
                this.BreakStartField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan BreakStartTime {
            get {
                return this.BreakStartTimeField;
            }
            set {
                this.BreakStartTimeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BreakStartTimeString {
            get {
                return this.BreakStartTimeStringField;
            }
            set {
                this.BreakStartTimeStringField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BreakTyp {
            get {
                return this.BreakTypField;
            }
            set {
                this.BreakTypField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BreakTypestring {
            get {
                return this.BreakTypestringField;
            }
            set {
                this.BreakTypestringField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ShiftID {
            get {
                return this.ShiftIDField;
            }
            set {
                this.ShiftIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Runtime.Serialization.DataContractAttribute(Name="User", Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.OrganisationManager.Dat" +
        "aContracts")]
    public class User {
        
        private string AccessTokenField;
        
        private string CellNoField;
        
        private string EmailIdField;
        
        private string ServiceCenterCodeField;
        
        private string ServiceCenterNameField;
        
        private string UserEmployeeNoField;
        
        private string UserNameField;
        
        private string UserTypeField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AccessToken {
            get {
                return this.AccessTokenField;
            }
            set {
                this.AccessTokenField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CellNo {
            get {
                return this.CellNoField;
            }
            set {
                this.CellNoField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailId {
            get {
                return this.EmailIdField;
            }
            set {
                this.EmailIdField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceCenterCode {
            get {
                return this.ServiceCenterCodeField;
            }
            set {
                this.ServiceCenterCodeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceCenterName {
            get {
                return this.ServiceCenterNameField;
            }
            set {
                this.ServiceCenterNameField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserEmployeeNo {
            get {
                return this.UserEmployeeNoField;
            }
            set {
                this.UserEmployeeNoField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserType {
            get {
                return this.UserTypeField;
            }
            set {
                this.UserTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AppConfig", Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.OrganisationManager.Dat" +
        "aContracts")]
    public class AppConfig {
        
        private bool ADEnabledField;
        
        private string TenantCodeField;
        
        private string ValidateByField;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ADEnabled {
            get {
                return this.ADEnabledField;
            }
            set {
                this.ADEnabledField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TenantCode {
            get {
                return this.TenantCodeField;
            }
            set {
                this.TenantCodeField = value;
            }
        }

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ValidateBy {
            get {
                return this.ValidateByField;
            }
            set {
                this.ValidateByField = value;
            }
        }
    }
}
