namespace ManageLaborService {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/pribeVik.ServiceTechManager.DataContracts" +
        "")]
    public class ServiceOrder {
        
        private EmployeeAction actionField;
        
        private bool actionFieldSpecified;
        
        private int alarmCountField;
        
        private bool alarmCountFieldSpecified;
        
        private string allSoSegmentNoField;
        
        private bool allowUnitsMulConfigurationsField;
        
        private bool allowUnitsMulConfigurationsFieldSpecified;
        
        private string assignSegmentFromErpField;
        
        private int assignedDurationField;
        
        private bool assignedDurationFieldSpecified;
        
        private string checkListField;
        
        private string companyField;
        
        private string companyNameField;
        
        private string componentCodeField;
        
        private string componentDescriptionField;
        
        private string contactNameField;
        
        private string custUnitField;
        
        private string customerField;
        
        private string customerCodeField;
        
        private string customerContactField;
        
        private string customerCurrencyField;
        
        private string customerMachineNoField;
        
        private string displayWorksiteAddressField;
        
        private string errormessageField;
        
        private System.DateTime estEndTimeField;
        
        private bool estEndTimeFieldSpecified;
        
        private System.DateTime estStartTimeField;
        
        private bool estStartTimeFieldSpecified;
        
        private System.DateTime estimatedEndTimeField;
        
        private string estimatedEndTimeStringField;
        
        private decimal estimatedMilesField;
        
        private bool estimatedMilesFieldSpecified;
        
        private System.DateTime estimatedStartTimeField;
        
        private string estimatedStartTimeStringField;
        
        private string interfaceIDField;
        
        private bool isAssignedOrderField;
        
        private bool isAssignedOrderFieldSpecified;
        
        private bool isGreenAlarmCodeField;
        
        private bool isGreenAlarmCodeFieldSpecified;
        
        private bool isGreyAlarmCodeField;
        
        private bool isGreyAlarmCodeFieldSpecified;
        
        private bool isPendingField;
        
        private bool isPendingFieldSpecified;
        
        private bool isRedAlarmCodeField;
        
        private bool isRedAlarmCodeFieldSpecified;
        
        private bool isSegmentApprovedField;
        
        private bool isSegmentApprovedFieldSpecified;
        
        private bool isSegmentCompletedField;
        
        private bool isSegmentCompletedFieldSpecified;
        
        private bool isSegmentStartedField;
        
        private bool isSegmentStartedFieldSpecified;
        
        private bool isTravelStartedField;
        
        private bool isTravelStartedFieldSpecified;
        
        private bool isYellowAlarmCodeField;
        
        private bool isYellowAlarmCodeFieldSpecified;
        
        private string jobCodeField;
        
        private int jobCodeUniqueIDField;
        
        private bool jobCodeUniqueIDFieldSpecified;
        
        private string jobDescriptionField;
        
        private string jobGroupField;
        
        private string jobWarField;
        
        private int lineNoField;
        
        private bool lineNoFieldSpecified;
        
        private string manufacturerField;
        
        private string manufacturerCodeField;
        
        private string modelDescriptionField;
        
        private string modelNoField;
        
        private int noOfFilesAttachedField;
        
        private bool noOfFilesAttachedFieldSpecified;
        
        private OrderCreationAction orderCreationActionField;
        
        private bool orderCreationActionFieldSpecified;
        
        private string orderForemanField;
        
        private int othersCountField;
        
        private bool othersCountFieldSpecified;
        
        private bool overTimeField;
        
        private bool overTimeFieldSpecified;
        
        private int partCountField;
        
        private bool partCountFieldSpecified;
        
        private string paymentTermsCodeField;
        
        private string paymentTermsDescField;
        
        private string priortyField;
        
        private string promiseDateField;
        
        private string segmentStatusField;
        
        private string segmentTypeField;
        
        private string serialNoField;
        
        private string serviceCenterField;
        
        private string serviceCenterNameField;
        
        private string serviceDescriptionField;
        
        private string serviceOrderDescriptionField;
        
        private string serviceOrderNoField;
        
        private string serviceOrderSegmentNoField;
        
        private System.Nullable<OrderStatus> serviceOrderStatusField;
        
        private bool serviceOrderStatusFieldSpecified;
        
        private string serviceTypeField;
        
        private string statusField;
        
        private int taskCountField;
        
        private bool taskCountFieldSpecified;
        
        private string taskStartedServiceCenterField;
        
        private int totalRecordsField;
        
        private bool totalRecordsFieldSpecified;
        
        private string unitNoField;
        
        private string warBPField;
        
        private string warCodeField;
        
        private decimal workProgressField;
        
        private bool workProgressFieldSpecified;
        
        private Address worksiteAddressField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public EmployeeAction Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActionSpecified {
            get {
                return this.actionFieldSpecified;
            }
            set {
                this.actionFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public int AlarmCount {
            get {
                return this.alarmCountField;
            }
            set {
                this.alarmCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AlarmCountSpecified {
            get {
                return this.alarmCountFieldSpecified;
            }
            set {
                this.alarmCountFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string AllSoSegmentNo {
            get {
                return this.allSoSegmentNoField;
            }
            set {
                this.allSoSegmentNoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool AllowUnitsMulConfigurations {
            get {
                return this.allowUnitsMulConfigurationsField;
            }
            set {
                this.allowUnitsMulConfigurationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllowUnitsMulConfigurationsSpecified {
            get {
                return this.allowUnitsMulConfigurationsFieldSpecified;
            }
            set {
                this.allowUnitsMulConfigurationsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string AssignSegmentFromErp {
            get {
                return this.assignSegmentFromErpField;
            }
            set {
                this.assignSegmentFromErpField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int AssignedDuration {
            get {
                return this.assignedDurationField;
            }
            set {
                this.assignedDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AssignedDurationSpecified {
            get {
                return this.assignedDurationFieldSpecified;
            }
            set {
                this.assignedDurationFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string CheckList {
            get {
                return this.checkListField;
            }
            set {
                this.checkListField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string Company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string ComponentCode {
            get {
                return this.componentCodeField;
            }
            set {
                this.componentCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string ComponentDescription {
            get {
                return this.componentDescriptionField;
            }
            set {
                this.componentDescriptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string ContactName {
            get {
                return this.contactNameField;
            }
            set {
                this.contactNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string CustUnit {
            get {
                return this.custUnitField;
            }
            set {
                this.custUnitField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string Customer {
            get {
                return this.customerField;
            }
            set {
                this.customerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string CustomerCode {
            get {
                return this.customerCodeField;
            }
            set {
                this.customerCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string CustomerContact {
            get {
                return this.customerContactField;
            }
            set {
                this.customerContactField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string CustomerCurrency {
            get {
                return this.customerCurrencyField;
            }
            set {
                this.customerCurrencyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string CustomerMachineNo {
            get {
                return this.customerMachineNoField;
            }
            set {
                this.customerMachineNoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public string DisplayWorksiteAddress {
            get {
                return this.displayWorksiteAddressField;
            }
            set {
                this.displayWorksiteAddressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public string Errormessage {
            get {
                return this.errormessageField;
            }
            set {
                this.errormessageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public System.DateTime EstEndTime {
            get {
                return this.estEndTimeField;
            }
            set {
                this.estEndTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EstEndTimeSpecified {
            get {
                return this.estEndTimeFieldSpecified;
            }
            set {
                this.estEndTimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public System.DateTime EstStartTime {
            get {
                return this.estStartTimeField;
            }
            set {
                this.estStartTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EstStartTimeSpecified {
            get {
                return this.estStartTimeFieldSpecified;
            }
            set {
                this.estStartTimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public System.DateTime EstimatedEndTime {
            get {
                return this.estimatedEndTimeField;
            }
            set {
                this.estimatedEndTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=23)]
        public string EstimatedEndTimeString {
            get {
                return this.estimatedEndTimeStringField;
            }
            set {
                this.estimatedEndTimeStringField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public decimal EstimatedMiles {
            get {
                return this.estimatedMilesField;
            }
            set {
                this.estimatedMilesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EstimatedMilesSpecified {
            get {
                return this.estimatedMilesFieldSpecified;
            }
            set {
                this.estimatedMilesFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public System.DateTime EstimatedStartTime {
            get {
                return this.estimatedStartTimeField;
            }
            set {
                this.estimatedStartTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=26)]
        public string EstimatedStartTimeString {
            get {
                return this.estimatedStartTimeStringField;
            }
            set {
                this.estimatedStartTimeStringField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=27)]
        public string InterfaceID {
            get {
                return this.interfaceIDField;
            }
            set {
                this.interfaceIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public bool IsAssignedOrder {
            get {
                return this.isAssignedOrderField;
            }
            set {
                this.isAssignedOrderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsAssignedOrderSpecified {
            get {
                return this.isAssignedOrderFieldSpecified;
            }
            set {
                this.isAssignedOrderFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public bool IsGreenAlarmCode {
            get {
                return this.isGreenAlarmCodeField;
            }
            set {
                this.isGreenAlarmCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsGreenAlarmCodeSpecified {
            get {
                return this.isGreenAlarmCodeFieldSpecified;
            }
            set {
                this.isGreenAlarmCodeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public bool IsGreyAlarmCode {
            get {
                return this.isGreyAlarmCodeField;
            }
            set {
                this.isGreyAlarmCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsGreyAlarmCodeSpecified {
            get {
                return this.isGreyAlarmCodeFieldSpecified;
            }
            set {
                this.isGreyAlarmCodeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public bool IsPending {
            get {
                return this.isPendingField;
            }
            set {
                this.isPendingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsPendingSpecified {
            get {
                return this.isPendingFieldSpecified;
            }
            set {
                this.isPendingFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public bool IsRedAlarmCode {
            get {
                return this.isRedAlarmCodeField;
            }
            set {
                this.isRedAlarmCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsRedAlarmCodeSpecified {
            get {
                return this.isRedAlarmCodeFieldSpecified;
            }
            set {
                this.isRedAlarmCodeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public bool IsSegmentApproved {
            get {
                return this.isSegmentApprovedField;
            }
            set {
                this.isSegmentApprovedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsSegmentApprovedSpecified {
            get {
                return this.isSegmentApprovedFieldSpecified;
            }
            set {
                this.isSegmentApprovedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public bool IsSegmentCompleted {
            get {
                return this.isSegmentCompletedField;
            }
            set {
                this.isSegmentCompletedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsSegmentCompletedSpecified {
            get {
                return this.isSegmentCompletedFieldSpecified;
            }
            set {
                this.isSegmentCompletedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public bool IsSegmentStarted {
            get {
                return this.isSegmentStartedField;
            }
            set {
                this.isSegmentStartedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsSegmentStartedSpecified {
            get {
                return this.isSegmentStartedFieldSpecified;
            }
            set {
                this.isSegmentStartedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public bool IsTravelStarted {
            get {
                return this.isTravelStartedField;
            }
            set {
                this.isTravelStartedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsTravelStartedSpecified {
            get {
                return this.isTravelStartedFieldSpecified;
            }
            set {
                this.isTravelStartedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public bool IsYellowAlarmCode {
            get {
                return this.isYellowAlarmCodeField;
            }
            set {
                this.isYellowAlarmCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsYellowAlarmCodeSpecified {
            get {
                return this.isYellowAlarmCodeFieldSpecified;
            }
            set {
                this.isYellowAlarmCodeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=38)]
        public string JobCode {
            get {
                return this.jobCodeField;
            }
            set {
                this.jobCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
        public int JobCodeUniqueID {
            get {
                return this.jobCodeUniqueIDField;
            }
            set {
                this.jobCodeUniqueIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool JobCodeUniqueIDSpecified {
            get {
                return this.jobCodeUniqueIDFieldSpecified;
            }
            set {
                this.jobCodeUniqueIDFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=40)]
        public string JobDescription {
            get {
                return this.jobDescriptionField;
            }
            set {
                this.jobDescriptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=41)]
        public string JobGroup {
            get {
                return this.jobGroupField;
            }
            set {
                this.jobGroupField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=42)]
        public string JobWar {
            get {
                return this.jobWarField;
            }
            set {
                this.jobWarField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=43)]
        public int LineNo {
            get {
                return this.lineNoField;
            }
            set {
                this.lineNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LineNoSpecified {
            get {
                return this.lineNoFieldSpecified;
            }
            set {
                this.lineNoFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=44)]
        public string Manufacturer {
            get {
                return this.manufacturerField;
            }
            set {
                this.manufacturerField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=45)]
        public string ManufacturerCode {
            get {
                return this.manufacturerCodeField;
            }
            set {
                this.manufacturerCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=46)]
        public string ModelDescription {
            get {
                return this.modelDescriptionField;
            }
            set {
                this.modelDescriptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=47)]
        public string ModelNo {
            get {
                return this.modelNoField;
            }
            set {
                this.modelNoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=48)]
        public int NoOfFilesAttached {
            get {
                return this.noOfFilesAttachedField;
            }
            set {
                this.noOfFilesAttachedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NoOfFilesAttachedSpecified {
            get {
                return this.noOfFilesAttachedFieldSpecified;
            }
            set {
                this.noOfFilesAttachedFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=49)]
        public OrderCreationAction OrderCreationAction {
            get {
                return this.orderCreationActionField;
            }
            set {
                this.orderCreationActionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderCreationActionSpecified {
            get {
                return this.orderCreationActionFieldSpecified;
            }
            set {
                this.orderCreationActionFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=50)]
        public string OrderForeman {
            get {
                return this.orderForemanField;
            }
            set {
                this.orderForemanField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=51)]
        public int OthersCount {
            get {
                return this.othersCountField;
            }
            set {
                this.othersCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OthersCountSpecified {
            get {
                return this.othersCountFieldSpecified;
            }
            set {
                this.othersCountFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=52)]
        public bool OverTime {
            get {
                return this.overTimeField;
            }
            set {
                this.overTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OverTimeSpecified {
            get {
                return this.overTimeFieldSpecified;
            }
            set {
                this.overTimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=53)]
        public int PartCount {
            get {
                return this.partCountField;
            }
            set {
                this.partCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PartCountSpecified {
            get {
                return this.partCountFieldSpecified;
            }
            set {
                this.partCountFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=54)]
        public string PaymentTermsCode {
            get {
                return this.paymentTermsCodeField;
            }
            set {
                this.paymentTermsCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=55)]
        public string PaymentTermsDesc {
            get {
                return this.paymentTermsDescField;
            }
            set {
                this.paymentTermsDescField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=56)]
        public string Priorty {
            get {
                return this.priortyField;
            }
            set {
                this.priortyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=57)]
        public string PromiseDate {
            get {
                return this.promiseDateField;
            }
            set {
                this.promiseDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=58)]
        public string SegmentStatus {
            get {
                return this.segmentStatusField;
            }
            set {
                this.segmentStatusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=59)]
        public string SegmentType {
            get {
                return this.segmentTypeField;
            }
            set {
                this.segmentTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=60)]
        public string SerialNo {
            get {
                return this.serialNoField;
            }
            set {
                this.serialNoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=61)]
        public string ServiceCenter {
            get {
                return this.serviceCenterField;
            }
            set {
                this.serviceCenterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=62)]
        public string ServiceCenterName {
            get {
                return this.serviceCenterNameField;
            }
            set {
                this.serviceCenterNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=63)]
        public string ServiceDescription {
            get {
                return this.serviceDescriptionField;
            }
            set {
                this.serviceDescriptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=64)]
        public string ServiceOrderDescription {
            get {
                return this.serviceOrderDescriptionField;
            }
            set {
                this.serviceOrderDescriptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=65)]
        public string ServiceOrderNo {
            get {
                return this.serviceOrderNoField;
            }
            set {
                this.serviceOrderNoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=66)]
        public string ServiceOrderSegmentNo {
            get {
                return this.serviceOrderSegmentNoField;
            }
            set {
                this.serviceOrderSegmentNoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=67)]
        public System.Nullable<OrderStatus> ServiceOrderStatus {
            get {
                return this.serviceOrderStatusField;
            }
            set {
                this.serviceOrderStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServiceOrderStatusSpecified {
            get {
                return this.serviceOrderStatusFieldSpecified;
            }
            set {
                this.serviceOrderStatusFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=68)]
        public string ServiceType {
            get {
                return this.serviceTypeField;
            }
            set {
                this.serviceTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=69)]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=70)]
        public int TaskCount {
            get {
                return this.taskCountField;
            }
            set {
                this.taskCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaskCountSpecified {
            get {
                return this.taskCountFieldSpecified;
            }
            set {
                this.taskCountFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=71)]
        public string TaskStartedServiceCenter {
            get {
                return this.taskStartedServiceCenterField;
            }
            set {
                this.taskStartedServiceCenterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=72)]
        public int TotalRecords {
            get {
                return this.totalRecordsField;
            }
            set {
                this.totalRecordsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalRecordsSpecified {
            get {
                return this.totalRecordsFieldSpecified;
            }
            set {
                this.totalRecordsFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=73)]
        public string UnitNo {
            get {
                return this.unitNoField;
            }
            set {
                this.unitNoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=74)]
        public string WarBP {
            get {
                return this.warBPField;
            }
            set {
                this.warBPField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=75)]
        public string WarCode {
            get {
                return this.warCodeField;
            }
            set {
                this.warCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=76)]
        public decimal WorkProgress {
            get {
                return this.workProgressField;
            }
            set {
                this.workProgressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WorkProgressSpecified {
            get {
                return this.workProgressFieldSpecified;
            }
            set {
                this.workProgressFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=77)]
        public Address WorksiteAddress {
            get {
                return this.worksiteAddressField;
            }
            set {
                this.worksiteAddressField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/pribeVik.ServiceTechManager.DataContracts" +
        "")]
    public class Address {
        
        private string addressCodeField;
        
        private string addressLineField;
        
        private string businessPartnerIDField;
        
        private string cityField;
        
        private string countryField;
        
        private string displayWorksiteAddressField;
        
        private string longNameField;
        
        private string nameField;
        
        private string stateField;
        
        private string zipCodeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string AddressCode {
            get {
                return this.addressCodeField;
            }
            set {
                this.addressCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string AddressLine {
            get {
                return this.addressLineField;
            }
            set {
                this.addressLineField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string BusinessPartnerID {
            get {
                return this.businessPartnerIDField;
            }
            set {
                this.businessPartnerIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string DisplayWorksiteAddress {
            get {
                return this.displayWorksiteAddressField;
            }
            set {
                this.displayWorksiteAddressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string LongName {
            get {
                return this.longNameField;
            }
            set {
                this.longNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string ZipCode {
            get {
                return this.zipCodeField;
            }
            set {
                this.zipCodeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/pribeVik.ServiceTechManager.DataContracts" +
        "")]
    public class AlarmCode {
        
        private string codeField;
        
        private int colorField;
        
        private bool colorFieldSpecified;
        
        private string descriptionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int Color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ColorSpecified {
            get {
                return this.colorFieldSpecified;
            }
            set {
                this.colorFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/pribeVik.ServiceTechManager.DataContracts" +
        "")]
    public class LineOfBusiness {
        
        private string lineOfBusinessCodeField;
        
        private string lineOfBusinessDescField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string LineOfBusinessCode {
            get {
                return this.lineOfBusinessCodeField;
            }
            set {
                this.lineOfBusinessCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string LineOfBusinessDesc {
            get {
                return this.lineOfBusinessDescField;
            }
            set {
                this.lineOfBusinessDescField = value;
            }
        }
    }
}
