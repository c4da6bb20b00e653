namespace ManageLaborService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.OrganisationManager.DataContracts" +
        "")]
    public class Break {
        
        private int breakDurationField;
        
        private bool breakDurationFieldSpecified;
        
        private System.DateTime breakEndField;
        
        private bool breakEndFieldSpecified;
        
        private string breakEndTimeField;
        
        private string breakEndTimeStringField;
        
        private int breakIDField;
        
        private bool breakIDFieldSpecified;
        
        private string breakNameField;
        
        private System.DateTime breakStartField;
        
        private bool breakStartFieldSpecified;
        
        private string breakStartTimeField;
        
        private string breakStartTimeStringField;
        
        private int breakTypField;
        
        private bool breakTypFieldSpecified;
        
        private string breakTypestringField;
        
        private int shiftIDField;
        
        private bool shiftIDFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int BreakDuration {
            get {
                return this.breakDurationField;
            }
            set {
                this.breakDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BreakDurationSpecified {
            get {
                return this.breakDurationFieldSpecified;
            }
            set {
                this.breakDurationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime BreakEnd {
            get {
                return this.breakEndField;
            }
            set {
                this.breakEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BreakEndSpecified {
            get {
                return this.breakEndFieldSpecified;
            }
            set {
                this.breakEndFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=2)]
        public string BreakEndTime {
            get {
                return this.breakEndTimeField;
            }
            set {
                this.breakEndTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string BreakEndTimeString {
            get {
                return this.breakEndTimeStringField;
            }
            set {
                this.breakEndTimeStringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int BreakID {
            get {
                return this.breakIDField;
            }
            set {
                this.breakIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BreakIDSpecified {
            get {
                return this.breakIDFieldSpecified;
            }
            set {
                this.breakIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string BreakName {
            get {
                return this.breakNameField;
            }
            set {
                this.breakNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime BreakStart {
            get {
                return this.breakStartField;
            }
            set {
                this.breakStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BreakStartSpecified {
            get {
                return this.breakStartFieldSpecified;
            }
            set {
                this.breakStartFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=7)]
        public string BreakStartTime {
            get {
                return this.breakStartTimeField;
            }
            set {
                this.breakStartTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string BreakStartTimeString {
            get {
                return this.breakStartTimeStringField;
            }
            set {
                this.breakStartTimeStringField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 9)]
        public int BreakTyp
        {
            get
            {
                return this.breakTypField;
            }
            set
            {
                this.breakTypField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BreakTypSpecified
        {
            get {
                return this.breakTypFieldSpecified;
            }
            set {
                this.breakTypFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string BreakTypestring {
            get {
                return this.breakTypestringField;
            }
            set {
                this.breakTypestringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public int ShiftID {
            get {
                return this.shiftIDField;
            }
            set {
                this.shiftIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShiftIDSpecified {
            get {
                return this.shiftIDFieldSpecified;
            }
            set {
                this.shiftIDFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.OrganisationManager.DataContracts" +
        "")]
    public class Shift {
        
        private Break[] employeeBreaksField;
        
        private string serviceCenternameField;
        
        private System.DateTime shiftEndField;
        
        private bool shiftEndFieldSpecified;
        
        private string shiftEndTimeField;
        
        private string shiftEndTimeStringField;
        
        private int shiftIDField;
        
        private bool shiftIDFieldSpecified;
        
        private string shiftNameField;
        
        private System.DateTime shiftStartField;
        
        private bool shiftStartFieldSpecified;
        
        private string shiftStartTimeField;
        
        private string shiftStartTimeStringField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=0)]
        public Break[] EmployeeBreaks {
            get {
                return this.employeeBreaksField;
            }
            set {
                this.employeeBreaksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string ServiceCentername {
            get {
                return this.serviceCenternameField;
            }
            set {
                this.serviceCenternameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime ShiftEnd {
            get {
                return this.shiftEndField;
            }
            set {
                this.shiftEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShiftEndSpecified {
            get {
                return this.shiftEndFieldSpecified;
            }
            set {
                this.shiftEndFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=3)]
        public string ShiftEndTime {
            get {
                return this.shiftEndTimeField;
            }
            set {
                this.shiftEndTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string ShiftEndTimeString {
            get {
                return this.shiftEndTimeStringField;
            }
            set {
                this.shiftEndTimeStringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int ShiftID {
            get {
                return this.shiftIDField;
            }
            set {
                this.shiftIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShiftIDSpecified {
            get {
                return this.shiftIDFieldSpecified;
            }
            set {
                this.shiftIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string ShiftName {
            get {
                return this.shiftNameField;
            }
            set {
                this.shiftNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.DateTime ShiftStart {
            get {
                return this.shiftStartField;
            }
            set {
                this.shiftStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShiftStartSpecified {
            get {
                return this.shiftStartFieldSpecified;
            }
            set {
                this.shiftStartFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="duration", Order=8)]
        public string ShiftStartTime {
            get {
                return this.shiftStartTimeField;
            }
            set {
                this.shiftStartTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string ShiftStartTimeString {
            get {
                return this.shiftStartTimeStringField;
            }
            set {
                this.shiftStartTimeStringField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.OrganisationManager.DataContracts" +
        "")]
    public class Employee {
        
        private string aDCheckField;
        
        private string aDUserField;
        
        private string accessModeField;
        
        private string accessTokenField;
        
        private bool autoMealBreakEnabledField;
        
        private bool autoMealBreakEnabledFieldSpecified;
        
        private System.DateTime autoMealBreakEndTimeField;
        
        private bool autoMealBreakEndTimeFieldSpecified;
        
        private System.DateTime autoMealBreakStartTimeField;
        
        private bool autoMealBreakStartTimeFieldSpecified;
        
        private string clockInCompanyField;
        
        private string clockInServiceCenterField;
        
        private System.DateTime clockInTimeField;
        
        private bool clockInTimeFieldSpecified;
        
        private string companyField;
        
        private string createdByField;
        
        private System.DateTime createdDateField;
        
        private bool createdDateFieldSpecified;
        
        private int cultureIDField;
        
        private bool cultureIDFieldSpecified;
        
        private Shift currentShiftField;
        
        private string eRPDataLangField;
        
        private string employeeForemanField;
        
        private string employeeForemanNameField;
        
        private int employeeIDField;
        
        private bool employeeIDFieldSpecified;
        
        private byte[] employeeImageField;
        
        private string employeeNameField;
        
        private string employeeNameWithNoField;
        
        private string employeeNoField;
        
        private string employeeShiftField;
        
        private int employeeShiftIDField;
        
        private bool employeeShiftIDFieldSpecified;
        
        private string employeeTimeZoneField;
        
        private bool enableIDMField;
        
        private bool enableIDMFieldSpecified;
        
        private string extendServiceCenterField;
        
        private string extendServiceCenterNameField;
        
        private bool extendStatusField;
        
        private bool extendStatusFieldSpecified;
        
        private string foremanEmailField;
        
        private string foremanStatusField;
        
        private bool isActiveField;
        
        private bool isActiveFieldSpecified;
        
        private bool isAdministratorField;
        
        private bool isAdministratorFieldSpecified;
        
        private bool isClockedInField;
        
        private bool isClockedInFieldSpecified;
        
        private bool isForeManField;
        
        private bool isForeManFieldSpecified;
        
        private bool isImportedField;
        
        private bool isImportedFieldSpecified;
        
        private bool isNonServiceField;
        
        private bool isNonServiceFieldSpecified;
        
        private string ixberiaDistributeridField;
        
        private string ixberiaUserIdField;
        
        private bool licenseActiveStatusField;
        
        private bool licenseActiveStatusFieldSpecified;
        
        private EmployeelicenseType licenseTypeField;
        
        private bool licenseTypeFieldSpecified;
        
        private CompanyServiceCenterPair[] mappedCompaniesServiceCentersField;
        
        private bool mobileViewField;
        
        private bool mobileViewFieldSpecified;
        
        private string premiumCode1Field;
        
        private string premiumCode2Field;
        
        private string premiumCode3Field;
        
        private string premiumCode4Field;
        
        private string premiumCode5Field;
        
        private string roleField;
        
        private string roleNameField;
        
        private string selectedThemeField;
        
        private string serviceCenterField;
        
        private string serviceCenterNameField;
        
        private int timeZoneOffsetField;
        
        private bool timeZoneOffsetFieldSpecified;
        
        private string traceModuleField;
        
        private string eXtendServiceCenterNotMappedField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string ADCheck {
            get {
                return this.aDCheckField;
            }
            set {
                this.aDCheckField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string ADUser {
            get {
                return this.aDUserField;
            }
            set {
                this.aDUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string AccessMode {
            get {
                return this.accessModeField;
            }
            set {
                this.accessModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string AccessToken {
            get {
                return this.accessTokenField;
            }
            set {
                this.accessTokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool AutoMealBreakEnabled {
            get {
                return this.autoMealBreakEnabledField;
            }
            set {
                this.autoMealBreakEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoMealBreakEnabledSpecified {
            get {
                return this.autoMealBreakEnabledFieldSpecified;
            }
            set {
                this.autoMealBreakEnabledFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public System.DateTime AutoMealBreakEndTime {
            get {
                return this.autoMealBreakEndTimeField;
            }
            set {
                this.autoMealBreakEndTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoMealBreakEndTimeSpecified {
            get {
                return this.autoMealBreakEndTimeFieldSpecified;
            }
            set {
                this.autoMealBreakEndTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime AutoMealBreakStartTime {
            get {
                return this.autoMealBreakStartTimeField;
            }
            set {
                this.autoMealBreakStartTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoMealBreakStartTimeSpecified {
            get {
                return this.autoMealBreakStartTimeFieldSpecified;
            }
            set {
                this.autoMealBreakStartTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string ClockInCompany {
            get {
                return this.clockInCompanyField;
            }
            set {
                this.clockInCompanyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string ClockInServiceCenter {
            get {
                return this.clockInServiceCenterField;
            }
            set {
                this.clockInServiceCenterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public System.DateTime ClockInTime {
            get {
                return this.clockInTimeField;
            }
            set {
                this.clockInTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClockInTimeSpecified {
            get {
                return this.clockInTimeFieldSpecified;
            }
            set {
                this.clockInTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string Company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public System.DateTime CreatedDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreatedDateSpecified {
            get {
                return this.createdDateFieldSpecified;
            }
            set {
                this.createdDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public int CultureID {
            get {
                return this.cultureIDField;
            }
            set {
                this.cultureIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CultureIDSpecified {
            get {
                return this.cultureIDFieldSpecified;
            }
            set {
                this.cultureIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public Shift CurrentShift {
            get {
                return this.currentShiftField;
            }
            set {
                this.currentShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string ERPDataLang {
            get {
                return this.eRPDataLangField;
            }
            set {
                this.eRPDataLangField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string EmployeeForeman {
            get {
                return this.employeeForemanField;
            }
            set {
                this.employeeForemanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string EmployeeForemanName {
            get {
                return this.employeeForemanNameField;
            }
            set {
                this.employeeForemanNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public int EmployeeID {
            get {
                return this.employeeIDField;
            }
            set {
                this.employeeIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmployeeIDSpecified {
            get {
                return this.employeeIDFieldSpecified;
            }
            set {
                this.employeeIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=19)]
        public byte[] EmployeeImage {
            get {
                return this.employeeImageField;
            }
            set {
                this.employeeImageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public string EmployeeName {
            get {
                return this.employeeNameField;
            }
            set {
                this.employeeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=21)]
        public string EmployeeNameWithNo {
            get {
                return this.employeeNameWithNoField;
            }
            set {
                this.employeeNameWithNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=22)]
        public string EmployeeNo {
            get {
                return this.employeeNoField;
            }
            set {
                this.employeeNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=23)]
        public string EmployeeShift {
            get {
                return this.employeeShiftField;
            }
            set {
                this.employeeShiftField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public int EmployeeShiftID {
            get {
                return this.employeeShiftIDField;
            }
            set {
                this.employeeShiftIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EmployeeShiftIDSpecified {
            get {
                return this.employeeShiftIDFieldSpecified;
            }
            set {
                this.employeeShiftIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=25)]
        public string EmployeeTimeZone {
            get {
                return this.employeeTimeZoneField;
            }
            set {
                this.employeeTimeZoneField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public bool EnableIDM {
            get {
                return this.enableIDMField;
            }
            set {
                this.enableIDMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnableIDMSpecified {
            get {
                return this.enableIDMFieldSpecified;
            }
            set {
                this.enableIDMFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=27)]
        public string ExtendServiceCenter {
            get {
                return this.extendServiceCenterField;
            }
            set {
                this.extendServiceCenterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=28)]
        public string ExtendServiceCenterName {
            get {
                return this.extendServiceCenterNameField;
            }
            set {
                this.extendServiceCenterNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public bool ExtendStatus {
            get {
                return this.extendStatusField;
            }
            set {
                this.extendStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExtendStatusSpecified {
            get {
                return this.extendStatusFieldSpecified;
            }
            set {
                this.extendStatusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=30)]
        public string ForemanEmail {
            get {
                return this.foremanEmailField;
            }
            set {
                this.foremanEmailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=31)]
        public string ForemanStatus {
            get {
                return this.foremanStatusField;
            }
            set {
                this.foremanStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public bool IsActive {
            get {
                return this.isActiveField;
            }
            set {
                this.isActiveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsActiveSpecified {
            get {
                return this.isActiveFieldSpecified;
            }
            set {
                this.isActiveFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public bool IsAdministrator {
            get {
                return this.isAdministratorField;
            }
            set {
                this.isAdministratorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsAdministratorSpecified {
            get {
                return this.isAdministratorFieldSpecified;
            }
            set {
                this.isAdministratorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public bool IsClockedIn {
            get {
                return this.isClockedInField;
            }
            set {
                this.isClockedInField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsClockedInSpecified {
            get {
                return this.isClockedInFieldSpecified;
            }
            set {
                this.isClockedInFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public bool IsForeMan {
            get {
                return this.isForeManField;
            }
            set {
                this.isForeManField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsForeManSpecified {
            get {
                return this.isForeManFieldSpecified;
            }
            set {
                this.isForeManFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public bool IsImported {
            get {
                return this.isImportedField;
            }
            set {
                this.isImportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsImportedSpecified {
            get {
                return this.isImportedFieldSpecified;
            }
            set {
                this.isImportedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public bool IsNonService {
            get {
                return this.isNonServiceField;
            }
            set {
                this.isNonServiceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsNonServiceSpecified {
            get {
                return this.isNonServiceFieldSpecified;
            }
            set {
                this.isNonServiceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=38)]
        public string IxberiaDistributerid {
            get {
                return this.ixberiaDistributeridField;
            }
            set {
                this.ixberiaDistributeridField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=39)]
        public string IxberiaUserId {
            get {
                return this.ixberiaUserIdField;
            }
            set {
                this.ixberiaUserIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=40)]
        public bool LicenseActiveStatus {
            get {
                return this.licenseActiveStatusField;
            }
            set {
                this.licenseActiveStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LicenseActiveStatusSpecified {
            get {
                return this.licenseActiveStatusFieldSpecified;
            }
            set {
                this.licenseActiveStatusFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public EmployeelicenseType LicenseType {
            get {
                return this.licenseTypeField;
            }
            set {
                this.licenseTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LicenseTypeSpecified {
            get {
                return this.licenseTypeFieldSpecified;
            }
            set {
                this.licenseTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=42)]
        public CompanyServiceCenterPair[] MappedCompaniesServiceCenters {
            get {
                return this.mappedCompaniesServiceCentersField;
            }
            set {
                this.mappedCompaniesServiceCentersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=43)]
        public bool MobileView {
            get {
                return this.mobileViewField;
            }
            set {
                this.mobileViewField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MobileViewSpecified {
            get {
                return this.mobileViewFieldSpecified;
            }
            set {
                this.mobileViewFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=44)]
        public string PremiumCode1 {
            get {
                return this.premiumCode1Field;
            }
            set {
                this.premiumCode1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=45)]
        public string PremiumCode2 {
            get {
                return this.premiumCode2Field;
            }
            set {
                this.premiumCode2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=46)]
        public string PremiumCode3 {
            get {
                return this.premiumCode3Field;
            }
            set {
                this.premiumCode3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=47)]
        public string PremiumCode4 {
            get {
                return this.premiumCode4Field;
            }
            set {
                this.premiumCode4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=48)]
        public string PremiumCode5 {
            get {
                return this.premiumCode5Field;
            }
            set {
                this.premiumCode5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=49)]
        public string Role {
            get {
                return this.roleField;
            }
            set {
                this.roleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=50)]
        public string RoleName {
            get {
                return this.roleNameField;
            }
            set {
                this.roleNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=51)]
        public string SelectedTheme {
            get {
                return this.selectedThemeField;
            }
            set {
                this.selectedThemeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=52)]
        public string ServiceCenter {
            get {
                return this.serviceCenterField;
            }
            set {
                this.serviceCenterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=53)]
        public string ServiceCenterName {
            get {
                return this.serviceCenterNameField;
            }
            set {
                this.serviceCenterNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=54)]
        public int TimeZoneOffset {
            get {
                return this.timeZoneOffsetField;
            }
            set {
                this.timeZoneOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeZoneOffsetSpecified {
            get {
                return this.timeZoneOffsetFieldSpecified;
            }
            set {
                this.timeZoneOffsetFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=55)]
        public string TraceModule {
            get {
                return this.traceModuleField;
            }
            set {
                this.traceModuleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=56)]
        public string eXtendServiceCenterNotMapped {
            get {
                return this.eXtendServiceCenterNotMappedField;
            }
            set {
                this.eXtendServiceCenterNotMappedField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateLunchOrder", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateLunchOrderRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string accesstoken;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string companyName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ServiceCenter;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TimeZone;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string employeeNo;
        
        public CreateLunchOrderRequest() {
        }
        
        public CreateLunchOrderRequest(string accesstoken, string companyName, string ServiceCenter, string TimeZone, string employeeNo) {
            this.accesstoken = accesstoken;
            this.companyName = companyName;
            this.ServiceCenter = ServiceCenter;
            this.TimeZone = TimeZone;
            this.employeeNo = employeeNo;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateLunchOrderResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class CreateLunchOrderResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ServiceOrder CreateLunchOrderResult;
        
        public CreateLunchOrderResponse() {
        }
        
        public CreateLunchOrderResponse(ServiceOrder CreateLunchOrderResult) {
            this.CreateLunchOrderResult = CreateLunchOrderResult;
        }
    }
}
