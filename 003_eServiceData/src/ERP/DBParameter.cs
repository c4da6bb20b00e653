/*
 * Supplies the parameter names that data-access code hands to the stored procedures of the outside
 * systems, as read-only static properties with no backing state. Each getter returns one fixed
 * string literal, so repeated calls yield the same interned string, and the class needs no setup
 * and no order of calls. Callers read a property wherever they build a parameter, so each
 * procedure's parameter name is spelled in one place. Because these are properties rather than
 * const fields, a changed name reaches callers in other assemblies without recompiling them.
 */
namespace eService.Data.ERP
{
    /// <summary>
    /// Parameter names of the outside systems' procedures (ERP, eServiceTech, eScheduler, eTools,
    /// IDM), each carrying the leading "@" so it can be passed straight to a command parameter.
    /// </summary>
    public class DBParameter
    {
        /// <summary>
        /// Members are kept in roughly alphabetical order, compared ordinally, which is why
        /// MDS_Id11 sits between MDS_Id1 and MDS_Id2. A new name belongs at its sorted place and,
        /// like every name here, must keep the leading @.
        /// </summary>
        public static string AgingBy
        {
            get { return "@AgingBy"; }
        }
        public static string AllowIsBlocked
        {
            get { return "@AllowIsBlocked"; }
        }
        public static string ApplicationName
        {
            get { return "@ApplicationName"; }
        }
        /// <summary>
        /// AssigDuration and AssignmentDuration return different strings, so they are not
        /// interchangeable. Each has to match the spelling used by the procedure being called, and
        /// using the other one sets a differently named parameter.
        /// </summary>
        public static string AssigDuration
        {
            get { return "@AssigDuration"; }
        }
        public static string AssignmentDuration
        {
            get { return "@AssignmentDuration"; }
        }
        public static string Attempt
        {
            get { return "@Attempt"; }
        }
        public static string AutoCompFor
        {
            get { return "@AutoCompFor"; }
        }
        public static string AvailFromDate
        {
            get { return "@AvailFromDate"; }
        }
        public static string AvailToDate
        {
            get { return "@AvailToDate"; }
        }
        public static string Body
        {
            get { return "@Body"; }
        }
        public static string CallFrom
        {
            get { return "@CallFrom"; }
        }
        /// <summary>
        /// Company and CompanyName, like TenantCode further down, are separate strings, so a value
        /// is bound to whichever of them the caller reads.
        /// </summary>
        public static string Company
        {
            get { return "@Company"; }
        }
        public static string CompanyName
        {
            get { return "@CompanyName"; }
        }
        public static string CreatedBy
        {
            get { return "@CreatedBy"; }
        }
        public static string CreatedDate
        {
            get { return "@CreatedDate"; }
        }
        public static string Days
        {
            get { return "@Days"; }
        }
        public static string DefaultEndTime
        {
            get { return "@DefaultEndTime"; }
        }
        public static string DefaultStartTime
        {
            get { return "@DefaultStartTime"; }
        }
        public static string DisplayMonthlyOrder
        {
            get { return "@DisplayMonthlyOrder"; }
        }
        public static string Distance
        {
            get { return "@Distance"; }
        }
        public static string DocExt
        {
            get { return "@DocExt"; }
        }
        /// <summary>
        /// EDate and SDate are separate names from FromDate, ToDate, AvailFromDate and AvailToDate.
        /// Pick whichever one the target procedure declares, since the strings differ.
        /// </summary>
        public static string EDate
        {
            get { return "@EDate"; }
        }
        public static string EmpCode
        {
            get { return "@EmpCode"; }
        }
        /// <summary>
        /// EmpList and EmployeeList are another pair of similar but distinct names next to EmpCode
        /// and EmpLoc. The returned string is the only thing that ties a value to its parameter.
        /// </summary>
        public static string EmpList
        {
            get { return "@EmpList"; }
        }
        public static string EmpLoc
        {
            get { return "@EmpLoc"; }
        }
        public static string EmployeeList
        {
            get { return "@EmployeeList"; }
        }
        public static string EntityType
        {
            get { return "@EntityType"; }
        }
        public static string FetchAll
        {
            get { return "@FetchAll"; }
        }
        public static string FileAttributeObj
        {
            get { return "@FileAttributeObj"; }
        }
        public static string FileName
        {
            get { return "@FileName"; }
        }
        public static string FilePath
        {
            get { return "@FilePath"; }
        }
        public static string Foreman
        {
            get { return "@Foreman"; }
        }
        public static string FromDate
        {
            get { return "@FromDate"; }
        }
        public static string ImageExt
        {
            get { return "@ImageExt"; }
        }
        public static string IsBodyHtml
        {
            get { return "@IsBodyHtml"; }
        }
        public static string IsUploaded
        {
            get { return "@IsUploaded"; }
        }
        public static string LastSyncDate
        {
            get { return "@LastSyncDate"; }
        }
        /// <summary>
        /// LineNo and LineNumber return strings that differ just as their property names do, so the
        /// property chosen decides which procedure parameter receives the value.
        /// </summary>
        public static string LineNo
        {
            get { return "@LineNo"; }
        }
        public static string LineNumber
        {
            get { return "@LineNumber"; }
        }
        /// <summary>
        /// MDS_Id1, MDS_Id11 and MDS_Id2 are used exactly as written. MDS_Id11 is its own name, not
        /// MDS_Id1 with something appended at run time, because every getter here returns a
        /// complete literal.
        /// </summary>
        public static string MDS_Id1
        {
            get { return "@MDS_Id1"; }
        }
        public static string MDS_Id11
        {
            get { return "@MDS_Id11"; }
        }
        public static string MDS_Id2
        {
            get { return "@MDS_Id2"; }
        }
        public static string MaxRecords
        {
            get { return "@MaxRecords"; }
        }
        /// <summary>
        /// NewServiceEngineer and OldServiceEngineer are a pair of distinct names. A call that
        /// passes both needs each value under its own name, and mixing them up swaps the values the
        /// procedure receives.
        /// </summary>
        public static string NewServiceEngineer
        {
            get { return "@NewServiceEngineer"; }
        }
        public static string NonServiceEmp
        {
            get { return "@NonServiceEmp"; }
        }
        public static string NotificationFrom
        {
            get { return "@NotificationFrom"; }
        }
        /// <summary>
        /// Each returned string copies the casing of its property name exactly, including the
        /// upper-case TO here and CC below. Keep the literal in step with the procedure's own
        /// spelling when either changes.
        /// </summary>
        public static string NotificationTO
        {
            get { return "@NotificationTO"; }
        }
        public static string NotificationCC
        {
            get { return "@NotificationCC"; }
        }
        public static string NotificationType
        {
            get { return "@NotificationType"; }
        }
        public static string OldServiceEngineer
        {
            get { return "@OldServiceEngineer"; }
        }
        public static string OrderBy
        {
            get { return "@OrderBy"; }
        }
        public static string OrderStatusCode
        {
            get { return "@OrderStatusCode"; }
        }
        public static string PageIndex
        {
            get { return "@PageIndex"; }
        }
        public static string PageSize
        {
            get { return "@PageSize"; }
        }
        public static string PartCode
        {
            get { return "@PartCode"; }
        }
        public static string PlannedFinishTime
        {
            get { return "@PlannedFinishTime"; }
        }
        public static string PlannedStartTime
        {
            get { return "@PlannedStartTime"; }
        }
        public static string Prefix
        {
            get { return "@Prefix"; }
        }
        public static string Priority
        {
            get { return "@Priority"; }
        }
        public static string RecurId
        {
            get { return "@RecurId"; }
        }
        public static string ReportType
        {
            get { return "@ReportType"; }
        }
        public static string ResourceId
        {
            get { return "@ResourceId"; }
        }
        public static string SDate
        {
            get { return "@SDate"; }
        }
        /// <summary>
        /// SONo, SOSNo and SOSList are three distinct names. SONo and SOSNo are spelled almost
        /// alike, so they are easy to swap by mistake, and each one sets a different parameter.
        /// </summary>
        public static string SONo
        {
            get { return "@SONo"; }
        }
        public static string SOSList
        {
            get { return "@SOSList"; }
        }
        public static string SOSNo
        {
            get { return "@SOSNo"; }
        }
        public static string SearchCriteria
        {
            get { return "@SearchCriteria"; }
        }
        public static string SearchText
        {
            get { return "@SearchText"; }
        }
        public static string SearchType
        {
            get { return "@SearchType"; }
        }
        /// <summary>
        /// ServCntr and ServCntrList are separate parameters, as are UnitNo and UnitNoList and
        /// Status and StatusList. Each List form is its own literal and is not built from the
        /// single form.
        /// </summary>
        public static string ServCntr
        {
            get { return "@ServCntr"; }
        }
        public static string ServCntrList
        {
            get { return "@ServCntrList"; }
        }
        public static string ServiceOrder
        {
            get { return "@ServiceOrder"; }
        }
        public static string ServiceSegment
        {
            get { return "@ServiceSegment"; }
        }
        public static string Shifts
        {
            get { return "@Shifts"; }
        }
        public static string ShowOpenOrders
        {
            get { return "@ShowOpenOrders"; }
        }
        public static string ShowRelatedOrders
        {
            get { return "@ShowRelatedOrders"; }
        }
        public static string Skills
        {
            get { return "@Skills"; }
        }
        public static string Sorting
        {
            get { return "@Sorting"; }
        }
        public static string Source
        {
            get { return "@Source"; }
        }
        public static string Status
        {
            get { return "@Status"; }
        }
        public static string StatusList
        {
            get { return "@StatusList"; }
        }
        public static string Subject
        {
            get { return "@Subject"; }
        }
        public static string TechOrderBy
        {
            get { return "@TechOrderBy"; }
        }
        public static string Technician
        {
            get { return "@Technician"; }
        }
        public static string TenantCode
        {
            get { return "@TenantCode"; }
        }
        public static string ToDate
        {
            get { return "@ToDate"; }
        }
        public static string TransactionNo
        {
            get { return "@TransactionNo"; }
        }
        public static string UnitNo
        {
            get { return "@UnitNo"; }
        }
        public static string UnitNoList
        {
            get { return "@UnitNoList"; }
        }
        public static string UpdateOccurence
        {
            get { return "@UpdateOccurence"; }
        }
        public static string UpdateTechnicianInERP
        {
            get { return "@UpdateTechnicianInERP"; }
        }
        public static string UserId
        {
            get { return "@UserId"; }
        }
        public static string UserName
        {
            get { return "@UserName"; }
        }
        public static string UtcTime
        {
            get { return "@UtcTime"; }
        }
        public static string Vendor
        {
            get { return "@Vendor"; }
        }
        public static string View
        {
            get { return "@View"; }
        }
        public static string WarehouseCode
        {
            get { return "@WarehouseCode"; }
        }
        public static string WhereClause
        {
            get { return "@WhereClause"; }
        }
        /// <summary>
        /// WorkProgress is the last entry. Adding a name here or anywhere else only needs a new
        /// static getter that returns the @-prefixed literal, with no registration elsewhere in
        /// this class.
        /// </summary>
        public static string WorkProgress
        {
            get { return "@WorkProgress"; }
        }
    }
}
