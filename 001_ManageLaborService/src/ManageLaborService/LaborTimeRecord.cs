namespace ManageLaborService {
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/pribeVik.ServiceTechManager.Dat" +
        "aContracts")]
    public class LaborTimeRecord {
        
        private string bankedTimeField;
        
        private bool chargeHandField;

        private bool chargeHandFieldSpecified;

        private string companyField;
        
        private string componentCodeField;
        
        private string componentDescriptionField;
        
        private bool confinedSpaceField;

        private bool confinedSpaceFieldSpecified;

        private string createdByField;
        
        private string daysField;
        
        private string descriptionField;
        
        private double displayDurationField;

        private bool displayDurationFieldSpecified;

        private string distanceTravelledField;
        
        private string distanceUnitField;
        
        private double durationField;

        private bool durationFieldSpecified;

        private string editedReasonField;
        
        private string editedReasonCodeField;
        
        private string endField;
        
        private System.DateTime endTimeField;

        private bool endTimeFieldSpecified;

        private string errorDescriptionField;
        
        private System.DateTime estimatedEndTimeField;

        private bool estimatedEndTimeFieldSpecified;

        private double estimatedHoursField;

        private bool estimatedHoursFieldSpecified;

        private decimal estimatedMilesField;

        private bool estimatedMilesFieldSpecified;

        private System.DateTime estimatedStartTimeField;

        private bool estimatedStartTimeFieldSpecified;

        private bool fieldField;

        private bool fieldFieldSpecified;

        private bool fieldWithCustTransportField;

        private bool fieldWithCustTransportFieldSpecified;

        private bool firstAidField;

        private bool firstAidFieldSpecified;

        private string hLTField;
        
        private string hLTDescriptionField;
        
        private long idleLaborTimeRecordIDField;

        private bool idleLaborTimeRecordIDFieldSpecified;

        private string incidentCommentsField;
        
        private bool incidentFreeField;

        private bool incidentFreeFieldSpecified;

        private string injuryCommentsField;
        
        private bool injuryFreeField;

        private bool injuryFreeFieldSpecified;

        private bool isStartedField;

        private bool isStartedFieldSpecified;

        private string jobCodeField;
        
        private string jobDescriptionField;
        
        private string laborComponentCodeField;
        
        private string laborComponentDescriptionField;
        
        private string laborRateField;
        
        private LaborTimeRecordLaborStatus laborRecordStatusField;

        private bool laborRecordStatusFieldSpecified;

        private int laborTimeRecordIDField;

        private bool laborTimeRecordIDFieldSpecified;

        private string laborTypeField;
        
        private bool leadHandField;

        private bool leadHandFieldSpecified;

        private bool livingOutAllowanceField;

        private bool livingOutAllowanceFieldSpecified;

        private string modelDescriptionField;
        
        private string modelNoField;
        
        private string orderForemanField;
        
        private int otherLineNOField;

        private bool otherLineNOFieldSpecified;

        private bool painterField;

        private bool painterFieldSpecified;

        private bool perDiemField;

        private bool perDiemFieldSpecified;

        private string premiumCode1Field;
        
        private string premiumCode2Field;
        
        private string premiumCode3Field;
        
        private string premiumCode4Field;
        
        private string premiumCode5Field;
        
        private string promiseDateField;
        
        private string rateDescriptionField;
        
        private System.DateTime registrationDateField;

        private bool registrationDateFieldSpecified;

        private double roundedDurationField;

        private bool roundedDurationFieldSpecified;

        private System.DateTime roundedEndTimeField;

        private bool roundedEndTimeFieldSpecified;

        private System.DateTime roundedStartTimeField;

        private bool roundedStartTimeFieldSpecified;

        private string sONumberField;
        
        private string sOSNumberField;
        
        private int segIDField;

        private bool segIDFieldSpecified;

        private string segmentIDField;
        
        private string segmentTypeField;
        
        private string serialNoField;
        
        private string serviceCenterField;
        
        private string serviceCenterNameField;
        
        private string serviceDescriptionField;
        
        private string serviceOrderNoField;
        
        private string serviceOrderSegmentNoField;
        
        private string serviceTypeField;
        
        private string shiftField;
        
        private string startField;
        
        private System.DateTime startTimeField;

        private bool startTimeFieldSpecified;

        private string taskCodeField;
        
        private string taskComponentCodeField;
        
        private string taskComponentDescriptionField;
        
        private System.DateTime taskEndField;

        private bool taskEndFieldSpecified;

        private int taskIDField;

        private bool taskIDFieldSpecified;

        private System.DateTime taskStartField;

        private bool taskStartFieldSpecified;

        private string taskStartedServiceCenterField;
        
        private int timeLogIDField;

        private bool timeLogIDFieldSpecified;

        private int timeStatusField;

        private bool timeStatusFieldSpecified;

        private string timeZoneField;
        
        private bool toolCribField;

        private bool toolCribFieldSpecified;

        private bool travelField;

        private bool travelFieldSpecified;

        private string unitNoField;
        
        private bool warehouseField;

        private bool warehouseFieldSpecified;

        private bool isapprovedField;

        private bool isapprovedFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string BankedTime {
            get {
                return this.bankedTimeField;
            }
            set {
                this.bankedTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public bool ChargeHand {
            get {
                return this.chargeHandField;
            }
            set {
                this.chargeHandField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ChargeHandSpecified {
            get {
                return this.chargeHandFieldSpecified;
            }
            set {
                this.chargeHandFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string Company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string ComponentCode {
            get {
                return this.componentCodeField;
            }
            set {
                this.componentCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string ComponentDescription {
            get {
                return this.componentDescriptionField;
            }
            set {
                this.componentDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool ConfinedSpace {
            get {
                return this.confinedSpaceField;
            }
            set {
                this.confinedSpaceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConfinedSpaceSpecified {
            get {
                return this.confinedSpaceFieldSpecified;
            }
            set {
                this.confinedSpaceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=6)]
        public string CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string Days {
            get {
                return this.daysField;
            }
            set {
                this.daysField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public double DisplayDuration {
            get {
                return this.displayDurationField;
            }
            set {
                this.displayDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DisplayDurationSpecified {
            get {
                return this.displayDurationFieldSpecified;
            }
            set {
                this.displayDurationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string DistanceTravelled {
            get {
                return this.distanceTravelledField;
            }
            set {
                this.distanceTravelledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public string DistanceUnit {
            get {
                return this.distanceUnitField;
            }
            set {
                this.distanceUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public double Duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DurationSpecified {
            get {
                return this.durationFieldSpecified;
            }
            set {
                this.durationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string EditedReason {
            get {
                return this.editedReasonField;
            }
            set {
                this.editedReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string EditedReasonCode {
            get {
                return this.editedReasonCodeField;
            }
            set {
                this.editedReasonCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string End {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public System.DateTime EndTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndTimeSpecified {
            get {
                return this.endTimeFieldSpecified;
            }
            set {
                this.endTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string ErrorDescription {
            get {
                return this.errorDescriptionField;
            }
            set {
                this.errorDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public System.DateTime EstimatedEndTime {
            get {
                return this.estimatedEndTimeField;
            }
            set {
                this.estimatedEndTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EstimatedEndTimeSpecified {
            get {
                return this.estimatedEndTimeFieldSpecified;
            }
            set {
                this.estimatedEndTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public double EstimatedHours {
            get {
                return this.estimatedHoursField;
            }
            set {
                this.estimatedHoursField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EstimatedHoursSpecified {
            get {
                return this.estimatedHoursFieldSpecified;
            }
            set {
                this.estimatedHoursFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public System.DateTime EstimatedStartTime {
            get {
                return this.estimatedStartTimeField;
            }
            set {
                this.estimatedStartTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EstimatedStartTimeSpecified {
            get {
                return this.estimatedStartTimeFieldSpecified;
            }
            set {
                this.estimatedStartTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public bool Field {
            get {
                return this.fieldField;
            }
            set {
                this.fieldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FieldSpecified {
            get {
                return this.fieldFieldSpecified;
            }
            set {
                this.fieldFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public bool FieldWithCustTransport {
            get {
                return this.fieldWithCustTransportField;
            }
            set {
                this.fieldWithCustTransportField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FieldWithCustTransportSpecified {
            get {
                return this.fieldWithCustTransportFieldSpecified;
            }
            set {
                this.fieldWithCustTransportFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public bool FirstAid {
            get {
                return this.firstAidField;
            }
            set {
                this.firstAidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FirstAidSpecified {
            get {
                return this.firstAidFieldSpecified;
            }
            set {
                this.firstAidFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=25)]
        public string HLT {
            get {
                return this.hLTField;
            }
            set {
                this.hLTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=26)]
        public string HLTDescription {
            get {
                return this.hLTDescriptionField;
            }
            set {
                this.hLTDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public long IdleLaborTimeRecordID {
            get {
                return this.idleLaborTimeRecordIDField;
            }
            set {
                this.idleLaborTimeRecordIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IdleLaborTimeRecordIDSpecified {
            get {
                return this.idleLaborTimeRecordIDFieldSpecified;
            }
            set {
                this.idleLaborTimeRecordIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=28)]
        public string IncidentComments {
            get {
                return this.incidentCommentsField;
            }
            set {
                this.incidentCommentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public bool IncidentFree {
            get {
                return this.incidentFreeField;
            }
            set {
                this.incidentFreeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncidentFreeSpecified {
            get {
                return this.incidentFreeFieldSpecified;
            }
            set {
                this.incidentFreeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=30)]
        public string InjuryComments {
            get {
                return this.injuryCommentsField;
            }
            set {
                this.injuryCommentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public bool InjuryFree {
            get {
                return this.injuryFreeField;
            }
            set {
                this.injuryFreeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InjuryFreeSpecified {
            get {
                return this.injuryFreeFieldSpecified;
            }
            set {
                this.injuryFreeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public bool IsStarted {
            get {
                return this.isStartedField;
            }
            set {
                this.isStartedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsStartedSpecified {
            get {
                return this.isStartedFieldSpecified;
            }
            set {
                this.isStartedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=33)]
        public string JobCode {
            get {
                return this.jobCodeField;
            }
            set {
                this.jobCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=34)]
        public string JobDescription {
            get {
                return this.jobDescriptionField;
            }
            set {
                this.jobDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=35)]
        public string LaborComponentCode {
            get {
                return this.laborComponentCodeField;
            }
            set {
                this.laborComponentCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=36)]
        public string LaborComponentDescription {
            get {
                return this.laborComponentDescriptionField;
            }
            set {
                this.laborComponentDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=37)]
        public string LaborRate {
            get {
                return this.laborRateField;
            }
            set {
                this.laborRateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public LaborTimeRecordLaborStatus LaborRecordStatus {
            get {
                return this.laborRecordStatusField;
            }
            set {
                this.laborRecordStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaborRecordStatusSpecified {
            get {
                return this.laborRecordStatusFieldSpecified;
            }
            set {
                this.laborRecordStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
        public int LaborTimeRecordID {
            get {
                return this.laborTimeRecordIDField;
            }
            set {
                this.laborTimeRecordIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaborTimeRecordIDSpecified {
            get {
                return this.laborTimeRecordIDFieldSpecified;
            }
            set {
                this.laborTimeRecordIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=40)]
        public string LaborType {
            get {
                return this.laborTypeField;
            }
            set {
                this.laborTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public bool LeadHand {
            get {
                return this.leadHandField;
            }
            set {
                this.leadHandField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeadHandSpecified {
            get {
                return this.leadHandFieldSpecified;
            }
            set {
                this.leadHandFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=42)]
        public bool LivingOutAllowance {
            get {
                return this.livingOutAllowanceField;
            }
            set {
                this.livingOutAllowanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LivingOutAllowanceSpecified {
            get {
                return this.livingOutAllowanceFieldSpecified;
            }
            set {
                this.livingOutAllowanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=43)]
        public string ModelDescription {
            get {
                return this.modelDescriptionField;
            }
            set {
                this.modelDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=44)]
        public string ModelNo {
            get {
                return this.modelNoField;
            }
            set {
                this.modelNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=45)]
        public string OrderForeman {
            get {
                return this.orderForemanField;
            }
            set {
                this.orderForemanField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=46)]
        public int OtherLineNO {
            get {
                return this.otherLineNOField;
            }
            set {
                this.otherLineNOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OtherLineNOSpecified {
            get {
                return this.otherLineNOFieldSpecified;
            }
            set {
                this.otherLineNOFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=47)]
        public bool Painter {
            get {
                return this.painterField;
            }
            set {
                this.painterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PainterSpecified {
            get {
                return this.painterFieldSpecified;
            }
            set {
                this.painterFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=48)]
        public bool PerDiem {
            get {
                return this.perDiemField;
            }
            set {
                this.perDiemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PerDiemSpecified {
            get {
                return this.perDiemFieldSpecified;
            }
            set {
                this.perDiemFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=49)]
        public string PremiumCode1 {
            get {
                return this.premiumCode1Field;
            }
            set {
                this.premiumCode1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=50)]
        public string PremiumCode2 {
            get {
                return this.premiumCode2Field;
            }
            set {
                this.premiumCode2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=51)]
        public string PremiumCode3 {
            get {
                return this.premiumCode3Field;
            }
            set {
                this.premiumCode3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=52)]
        public string PremiumCode4 {
            get {
                return this.premiumCode4Field;
            }
            set {
                this.premiumCode4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=53)]
        public string PremiumCode5 {
            get {
                return this.premiumCode5Field;
            }
            set {
                this.premiumCode5Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=54)]
        public string PromiseDate {
            get {
                return this.promiseDateField;
            }
            set {
                this.promiseDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=55)]
        public string RateDescription {
            get {
                return this.rateDescriptionField;
            }
            set {
                this.rateDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=56)]
        public System.DateTime RegistrationDate {
            get {
                return this.registrationDateField;
            }
            set {
                this.registrationDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegistrationDateSpecified {
            get {
                return this.registrationDateFieldSpecified;
            }
            set {
                this.registrationDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=57)]
        public double RoundedDuration {
            get {
                return this.roundedDurationField;
            }
            set {
                this.roundedDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoundedDurationSpecified {
            get {
                return this.roundedDurationFieldSpecified;
            }
            set {
                this.roundedDurationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=58)]
        public System.DateTime RoundedEndTime {
            get {
                return this.roundedEndTimeField;
            }
            set {
                this.roundedEndTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoundedEndTimeSpecified {
            get {
                return this.roundedEndTimeFieldSpecified;
            }
            set {
                this.roundedEndTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=59)]
        public System.DateTime RoundedStartTime {
            get {
                return this.roundedStartTimeField;
            }
            set {
                this.roundedStartTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoundedStartTimeSpecified {
            get {
                return this.roundedStartTimeFieldSpecified;
            }
            set {
                this.roundedStartTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=60)]
        public string SONumber {
            get {
                return this.sONumberField;
            }
            set {
                this.sONumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=61)]
        public string SOSNumber {
            get {
                return this.sOSNumberField;
            }
            set {
                this.sOSNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=62)]
        public int SegID {
            get {
                return this.segIDField;
            }
            set {
                this.segIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SegIDSpecified {
            get {
                return this.segIDFieldSpecified;
            }
            set {
                this.segIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=63)]
        public string SegmentID {
            get {
                return this.segmentIDField;
            }
            set {
                this.segmentIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=64)]
        public string SegmentType {
            get {
                return this.segmentTypeField;
            }
            set {
                this.segmentTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=65)]
        public string SerialNo {
            get {
                return this.serialNoField;
            }
            set {
                this.serialNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=66)]
        public string ServiceCenter {
            get {
                return this.serviceCenterField;
            }
            set {
                this.serviceCenterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=67)]
        public string ServiceCenterName {
            get {
                return this.serviceCenterNameField;
            }
            set {
                this.serviceCenterNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=68)]
        public string ServiceDescription {
            get {
                return this.serviceDescriptionField;
            }
            set {
                this.serviceDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=69)]
        public string ServiceOrderNo {
            get {
                return this.serviceOrderNoField;
            }
            set {
                this.serviceOrderNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=70)]
        public string ServiceOrderSegmentNo {
            get {
                return this.serviceOrderSegmentNoField;
            }
            set {
                this.serviceOrderSegmentNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=71)]
        public string ServiceType {
            get {
                return this.serviceTypeField;
            }
            set {
                this.serviceTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=72)]
        public string Shift {
            get {
                return this.shiftField;
            }
            set {
                this.shiftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=73)]
        public string Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=74)]
        public System.DateTime StartTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartTimeSpecified {
            get {
                return this.startTimeFieldSpecified;
            }
            set {
                this.startTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=75)]
        public string TaskCode {
            get {
                return this.taskCodeField;
            }
            set {
                this.taskCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=76)]
        public string TaskComponentCode {
            get {
                return this.taskComponentCodeField;
            }
            set {
                this.taskComponentCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=77)]
        public string TaskComponentDescription {
            get {
                return this.taskComponentDescriptionField;
            }
            set {
                this.taskComponentDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=78)]
        public System.DateTime TaskEnd {
            get {
                return this.taskEndField;
            }
            set {
                this.taskEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaskEndSpecified {
            get {
                return this.taskEndFieldSpecified;
            }
            set {
                this.taskEndFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=79)]
        public int TaskID {
            get {
                return this.taskIDField;
            }
            set {
                this.taskIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaskIDSpecified {
            get {
                return this.taskIDFieldSpecified;
            }
            set {
                this.taskIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=80)]
        public System.DateTime TaskStart {
            get {
                return this.taskStartField;
            }
            set {
                this.taskStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaskStartSpecified {
            get {
                return this.taskStartFieldSpecified;
            }
            set {
                this.taskStartFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=81)]
        public string TaskStartedServiceCenter {
            get {
                return this.taskStartedServiceCenterField;
            }
            set {
                this.taskStartedServiceCenterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=82)]
        public int TimeLogID {
            get {
                return this.timeLogIDField;
            }
            set {
                this.timeLogIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeLogIDSpecified {
            get {
                return this.timeLogIDFieldSpecified;
            }
            set {
                this.timeLogIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=83)]
        public int TimeStatus {
            get {
                return this.timeStatusField;
            }
            set {
                this.timeStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeStatusSpecified {
            get {
                return this.timeStatusFieldSpecified;
            }
            set {
                this.timeStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=84)]
        public string TimeZone {
            get {
                return this.timeZoneField;
            }
            set {
                this.timeZoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=85)]
        public bool ToolCrib {
            get {
                return this.toolCribField;
            }
            set {
                this.toolCribField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ToolCribSpecified {
            get {
                return this.toolCribFieldSpecified;
            }
            set {
                this.toolCribFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=86)]
        public bool Travel {
            get {
                return this.travelField;
            }
            set {
                this.travelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravelSpecified {
            get {
                return this.travelFieldSpecified;
            }
            set {
                this.travelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=87)]
        public string UnitNo {
            get {
                return this.unitNoField;
            }
            set {
                this.unitNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=88)]
        public bool Warehouse {
            get {
                return this.warehouseField;
            }
            set {
                this.warehouseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WarehouseSpecified {
            get {
                return this.warehouseFieldSpecified;
            }
            set {
                this.warehouseFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=89)]
        public bool isapproved {
            get {
                return this.isapprovedField;
            }
            set {
                this.isapprovedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isapprovedSpecified {
            get {
                return this.isapprovedFieldSpecified;
            }
            set {
                this.isapprovedFieldSpecified = value;
            }
        }
    }
}
