namespace ManageLaborService
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.ServiceTechManager.DataContracts")]
    public class ClockInOut : object {
        
        private System.DateTime clockInField;

        private bool clockInFieldSpecified;

        private System.DateTime clockOutField;

        private bool clockOutFieldSpecified;

        private string companyField;
        
        private bool isApprovedField;

        private bool isApprovedFieldSpecified;
        
        private string serviceCenterField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime ClockIn {
            get {
                return this.clockInField;
            }
            set {
                this.clockInField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClockInSpecified {
            get {
                return this.clockInFieldSpecified;
            }
            set {
                this.clockInFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime ClockOut {
            get {
                return this.clockOutField;
            }
            set {
                this.clockOutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClockOutSpecified {
            get {
                return this.clockOutFieldSpecified;
            }
            set {
                this.clockOutFieldSpecified = value;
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
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool IsApproved {
            get {
                return this.isApprovedField;
            }
            set {
                this.isApprovedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsApprovedSpecified {
            get {
                return this.isApprovedFieldSpecified;
            }
            set {
                this.isApprovedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string ServiceCenter {
            get {
                return this.serviceCenterField;
            }
            set {
                this.serviceCenterField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.ServiceTechManager.DataContracts")]
    public class AnnotationDetails : object {
        
        private string annotationsDetailIdField;

        private string commentsField;

        private byte[] pointsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string AnnotationsDetailId {
            get {
                return this.annotationsDetailIdField;
            }
            set {
                this.annotationsDetailIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Comments {
            get {
                return this.commentsField;
            }
            set {
                this.commentsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=2)]
        public byte[] Points {
            get {
                return this.pointsField;
            }
            set {
                this.pointsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.ServiceTechManager.DataContracts")]
    public class FilesUserData : object {
        
        private string chunkNameField;

        private string companyField;

        private System.DateTime dateUploadedField;

        private bool dateUploadedFieldSpecified;

        private string employeeNameField;

        private string employeeNoField;

        private byte[] fileDataField;

        private int fileIdField;

        private bool fileIdFieldSpecified;

        private string fileNameField;

        private string fileTypeField;

        private string fileUrlField;

        private string iDM_PIDField;

        private bool isIDMUploadField;

        private bool isIDMUploadFieldSpecified;

        private byte[] originalDataField;

        private string originalUrlField;

        private string serviceOrderNumberField;

        private string serviceOrderSegmentField;

        private string sourceField;
        
        private bool statusField;
        
        private bool statusFieldSpecified;
        
        private byte[] thumbnailDataField;

        private string thumbnailUrlField;

        private string titleField;

        private int totalRecordsField;

        private bool totalRecordsFieldSpecified;

        private string unitNoField;

        private byte[] chunkDataField;
        
        private AnnotationDetails[] objAnnotationDetailsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string ChunkName {
            get {
                return this.chunkNameField;
            }
            set {
                this.chunkNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime DateUploaded {
            get {
                return this.dateUploadedField;
            }
            set {
                this.dateUploadedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateUploadedSpecified {
            get {
                return this.dateUploadedFieldSpecified;
            }
            set {
                this.dateUploadedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string EmployeeName {
            get {
                return this.employeeNameField;
            }
            set {
                this.employeeNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public string EmployeeNo {
            get {
                return this.employeeNoField;
            }
            set {
                this.employeeNoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=5)]
        public byte[] FileData {
            get {
                return this.fileDataField;
            }
            set {
                this.fileDataField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int FileId {
            get {
                return this.fileIdField;
            }
            set {
                this.fileIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FileIdSpecified {
            get {
                return this.fileIdFieldSpecified;
            }
            set {
                this.fileIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string FileType {
            get {
                return this.fileTypeField;
            }
            set {
                this.fileTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string FileUrl {
            get {
                return this.fileUrlField;
            }
            set {
                this.fileUrlField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string IDM_PID {
            get {
                return this.iDM_PIDField;
            }
            set {
                this.iDM_PIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool IsIDMUpload {
            get {
                return this.isIDMUploadField;
            }
            set {
                this.isIDMUploadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsIDMUploadSpecified {
            get {
                return this.isIDMUploadFieldSpecified;
            }
            set {
                this.isIDMUploadFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=12)]
        public byte[] OriginalData {
            get {
                return this.originalDataField;
            }
            set {
                this.originalDataField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string OriginalUrl {
            get {
                return this.originalUrlField;
            }
            set {
                this.originalUrlField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=14)]
        public string ServiceOrderNumber {
            get {
                return this.serviceOrderNumberField;
            }
            set {
                this.serviceOrderNumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string ServiceOrderSegment {
            get {
                return this.serviceOrderSegmentField;
            }
            set {
                this.serviceOrderSegmentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string Source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public bool Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=18)]
        public byte[] ThumbnailData {
            get {
                return this.thumbnailDataField;
            }
            set {
                this.thumbnailDataField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public string ThumbnailUrl {
            get {
                return this.thumbnailUrlField;
            }
            set {
                this.thumbnailUrlField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public int TotalRecords {
            get {
                return this.totalRecordsField;
            }
            set {
                this.totalRecordsField = value;
            }
        }
        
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=22)]
        public string UnitNo {
            get {
                return this.unitNoField;
            }
            set {
                this.unitNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true, Order=23)]
        public byte[] chunkData {
            get {
                return this.chunkDataField;
            }
            set {
                this.chunkDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Order=24)]
        public AnnotationDetails[] objAnnotationDetails {
            get {
                return this.objAnnotationDetailsField;
            }
            set {
                this.objAnnotationDetailsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.ServiceTechManager.DataContracts")]
    public class SegmentTask : object {
        
        private ServiceOrder serviceOrderField;

        private Task taskField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public ServiceOrder ServiceOrder {
            get {
                return this.serviceOrderField;
            }
            set {
                this.serviceOrderField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public Task Task {
            get {
                return this.taskField;
            }
            set {
                this.taskField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.ServiceTechManager.DataContracts")]
    public class Task : object {
        
        private double actualHoursField;

        private bool actualHoursFieldSpecified;
        
        private float completionPercentageField;

        private bool completionPercentageFieldSpecified;

        private string descriptionField;

        private string editedReasonField;

        private System.DateTime estimatedEndTimeField;

        private bool estimatedEndTimeFieldSpecified;

        private double estimatedHoursField;

        private bool estimatedHoursFieldSpecified;

        private decimal estimatedMilesField;

        private bool estimatedMilesFieldSpecified;

        private System.DateTime estimatedStartTimeField;

        private bool estimatedStartTimeFieldSpecified;

        private bool isApprovedField;

        private bool isApprovedFieldSpecified;

        private bool isCompletedField;

        private bool isCompletedFieldSpecified;

        private bool isEditedField;

        private bool isEditedFieldSpecified;
        
        private bool isStartedField;
        
        private bool isStartedFieldSpecified;
        
        private string laborRateField;

        private string laborTypeField;

        private int otherLineNOField;

        private bool otherLineNOFieldSpecified;

        private string rateDescriptionField;

        private string sONumberField;

        private string sOSNumberField;

        private string segmentIDField;

        private string taskCodeField;

        private string taskComponentCodeField;

        private string taskComponentDescriptionField;

        private System.DateTime taskEndField;

        private bool taskEndFieldSpecified;

        private string taskEndStringField;

        private int taskIDField;

        private bool taskIDFieldSpecified;

        private string taskShiftField;

        private System.DateTime taskStartField;

        private bool taskStartFieldSpecified;

        private string taskStartStringField;

        private string taskStartedServiceCenterField;

        private string taskStatusField;
        
        private int timeLogIDField;
        
        private bool timeLogIDFieldSpecified;
        
        private double timeSpentField;

        private bool timeSpentFieldSpecified;

        private bool isSignoffReportTaskField;

        private bool isSignoffReportTaskFieldSpecified;

        private Travelinfo travelinfoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double ActualHours {
            get {
                return this.actualHoursField;
            }
            set {
                this.actualHoursField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActualHoursSpecified {
            get {
                return this.actualHoursFieldSpecified;
            }
            set {
                this.actualHoursFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public float CompletionPercentage {
            get {
                return this.completionPercentageField;
            }
            set {
                this.completionPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CompletionPercentageSpecified {
            get {
                return this.completionPercentageFieldSpecified;
            }
            set {
                this.completionPercentageFieldSpecified = value;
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public string EditedReason {
            get {
                return this.editedReasonField;
            }
            set {
                this.editedReasonField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime EstimatedEndTime {
            get {
                return this.estimatedEndTimeField;
            }
            set {
                this.estimatedEndTimeField = value;
            }
        }
        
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
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public double EstimatedHours {
            get {
                return this.estimatedHoursField;
            }
            set {
                this.estimatedHoursField = value;
            }
        }
        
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
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal EstimatedMiles {
            get {
                return this.estimatedMilesField;
            }
            set {
                this.estimatedMilesField = value;
            }
        }
        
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
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.DateTime EstimatedStartTime {
            get {
                return this.estimatedStartTimeField;
            }
            set {
                this.estimatedStartTimeField = value;
            }
        }
        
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
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool IsApproved {
            get {
                return this.isApprovedField;
            }
            set {
                this.isApprovedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsApprovedSpecified {
            get {
                return this.isApprovedFieldSpecified;
            }
            set {
                this.isApprovedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool IsCompleted {
            get {
                return this.isCompletedField;
            }
            set {
                this.isCompletedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsCompletedSpecified {
            get {
                return this.isCompletedFieldSpecified;
            }
            set {
                this.isCompletedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public bool IsEdited {
            get {
                return this.isEditedField;
            }
            set {
                this.isEditedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsEditedSpecified {
            get {
                return this.isEditedFieldSpecified;
            }
            set {
                this.isEditedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool IsStarted {
            get {
                return this.isStartedField;
            }
            set {
                this.isStartedField = value;
            }
        }
        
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=12)]
        public string LaborRate {
            get {
                return this.laborRateField;
            }
            set {
                this.laborRateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public string LaborType {
            get {
                return this.laborTypeField;
            }
            set {
                this.laborTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public int OtherLineNO {
            get {
                return this.otherLineNOField;
            }
            set {
                this.otherLineNOField = value;
            }
        }
        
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=15)]
        public string RateDescription {
            get {
                return this.rateDescriptionField;
            }
            set {
                this.rateDescriptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=16)]
        public string SONumber {
            get {
                return this.sONumberField;
            }
            set {
                this.sONumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=17)]
        public string SOSNumber {
            get {
                return this.sOSNumberField;
            }
            set {
                this.sOSNumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=18)]
        public string SegmentID {
            get {
                return this.segmentIDField;
            }
            set {
                this.segmentIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=19)]
        public string TaskCode {
            get {
                return this.taskCodeField;
            }
            set {
                this.taskCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=20)]
        public string TaskComponentCode {
            get {
                return this.taskComponentCodeField;
            }
            set {
                this.taskComponentCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=21)]
        public string TaskComponentDescription {
            get {
                return this.taskComponentDescriptionField;
            }
            set {
                this.taskComponentDescriptionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public System.DateTime TaskEnd {
            get {
                return this.taskEndField;
            }
            set {
                this.taskEndField = value;
            }
        }
        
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=23)]
        public string TaskEndString {
            get {
                return this.taskEndStringField;
            }
            set {
                this.taskEndStringField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public int TaskID {
            get {
                return this.taskIDField;
            }
            set {
                this.taskIDField = value;
            }
        }
        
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=25)]
        public string TaskShift {
            get {
                return this.taskShiftField;
            }
            set {
                this.taskShiftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public System.DateTime TaskStart {
            get {
                return this.taskStartField;
            }
            set {
                this.taskStartField = value;
            }
        }
        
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=27)]
        public string TaskStartString {
            get {
                return this.taskStartStringField;
            }
            set {
                this.taskStartStringField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=28)]
        public string TaskStartedServiceCenter {
            get {
                return this.taskStartedServiceCenterField;
            }
            set {
                this.taskStartedServiceCenterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=29)]
        public string TaskStatus {
            get {
                return this.taskStatusField;
            }
            set {
                this.taskStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public int TimeLogID {
            get {
                return this.timeLogIDField;
            }
            set {
                this.timeLogIDField = value;
            }
        }
        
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
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public double TimeSpent {
            get {
                return this.timeSpentField;
            }
            set {
                this.timeSpentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeSpentSpecified {
            get {
                return this.timeSpentFieldSpecified;
            }
            set {
                this.timeSpentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public bool isSignoffReportTask {
            get {
                return this.isSignoffReportTaskField;
            }
            set {
                this.isSignoffReportTaskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isSignoffReportTaskSpecified {
            get {
                return this.isSignoffReportTaskFieldSpecified;
            }
            set {
                this.isSignoffReportTaskFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=33)]
        public Travelinfo travelinfo {
            get {
                return this.travelinfoField;
            }
            set {
                this.travelinfoField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.ServiceTechManager.DataContracts")]
    public class Travelinfo : object {
        
        private double destinationLatitudeField;

        private bool destinationLatitudeFieldSpecified;

        private double destinationLongitudeField;

        private bool destinationLongitudeFieldSpecified;

        private decimal estimatedHoursField;

        private bool estimatedHoursFieldSpecified;

        private decimal estimatedMilesField;

        private bool estimatedMilesFieldSpecified;

        private double sourceLatitudeField;

        private bool sourceLatitudeFieldSpecified;

        private double sourceLongitudeField;

        private bool sourceLongitudeFieldSpecified;

        private System.DateTime travelEstimatedEndTimeField;

        private bool travelEstimatedEndTimeFieldSpecified;

        private System.DateTime travelEstimatedStartTimeField;

        private bool travelEstimatedStartTimeFieldSpecified;

        private string travelSONumberField;

        private string travelSOSNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double DestinationLatitude {
            get {
                return this.destinationLatitudeField;
            }
            set {
                this.destinationLatitudeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DestinationLatitudeSpecified {
            get {
                return this.destinationLatitudeFieldSpecified;
            }
            set {
                this.destinationLatitudeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double DestinationLongitude {
            get {
                return this.destinationLongitudeField;
            }
            set {
                this.destinationLongitudeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DestinationLongitudeSpecified {
            get {
                return this.destinationLongitudeFieldSpecified;
            }
            set {
                this.destinationLongitudeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal EstimatedHours {
            get {
                return this.estimatedHoursField;
            }
            set {
                this.estimatedHoursField = value;
            }
        }
        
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
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal EstimatedMiles {
            get {
                return this.estimatedMilesField;
            }
            set {
                this.estimatedMilesField = value;
            }
        }
        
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
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public double SourceLatitude {
            get {
                return this.sourceLatitudeField;
            }
            set {
                this.sourceLatitudeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SourceLatitudeSpecified {
            get {
                return this.sourceLatitudeFieldSpecified;
            }
            set {
                this.sourceLatitudeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public double SourceLongitude {
            get {
                return this.sourceLongitudeField;
            }
            set {
                this.sourceLongitudeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SourceLongitudeSpecified {
            get {
                return this.sourceLongitudeFieldSpecified;
            }
            set {
                this.sourceLongitudeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime TravelEstimatedEndTime {
            get {
                return this.travelEstimatedEndTimeField;
            }
            set {
                this.travelEstimatedEndTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravelEstimatedEndTimeSpecified {
            get {
                return this.travelEstimatedEndTimeFieldSpecified;
            }
            set {
                this.travelEstimatedEndTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public System.DateTime TravelEstimatedStartTime {
            get {
                return this.travelEstimatedStartTimeField;
            }
            set {
                this.travelEstimatedStartTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TravelEstimatedStartTimeSpecified {
            get {
                return this.travelEstimatedStartTimeFieldSpecified;
            }
            set {
                this.travelEstimatedStartTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string TravelSONumber {
            get {
                return this.travelSONumberField;
            }
            set {
                this.travelSONumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public string TravelSOSNumber {
            get {
                return this.travelSOSNumberField;
            }
            set {
                this.travelSOSNumberField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.CommonComponents.DataContracts")]
    public class KeyValuePair : object {
        
        private string keyField;

        private string valueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/fentaZoTech.OrganisationManager.DataContracts" +
        "")]
    public class CompanyServiceCenterPair : object {
        
        private string companyField;

        private string extendServiceCenterField;
        
        private string serviceCenterField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string Company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string ExtendServiceCenter {
            get {
                return this.extendServiceCenterField;
            }
            set {
                this.extendServiceCenterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public string ServiceCenter {
            get {
                return this.serviceCenterField;
            }
            set {
                this.serviceCenterField = value;
            }
        }
    }
}
