/*
 * Serves the scheduling grids from the tenant's staging segment table. A grid request becomes a
 * LINQ expression filter and a sort expression; the staging repository pages the rows; each row is
 * mapped to ServiceOrderSegment. The filter starts as PredicateBuilder.True and gets small
 * predicates ANDed onto it by AddOrderCriteria, AddTextCriteria, AddDateCriteria and
 * AddHoursCriteria. On splices a column selector into a condition, so each criterion is written
 * against the column's value alone. The update methods pass scheduling changes straight to the
 * staging repository, and methodInput is instance state reused for logging across calls.
 */
using eService.Common;
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Staging;
using eService.Data.Staging.Models;
using eService.Logging;
using eService.Model.Common;
using eService.Model.Transaction;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;

namespace eService.Scheduling
{
    /// <summary>
    /// Reads and updates the segments kept in the tenant's staging table (MstSegmentData), the
    /// staging counterpart of the business system path of SchedulingManager.
    /// </summary>
    public class StagingManager
    {
        /// <summary>
        /// Serves both the paged grid query and the manual-allocation query.
        /// </summary>
        private readonly GenericStagingRepository<MstSegmentData> _repoSegData;
        /// <summary>
        /// Receives the scheduled-hours and technician updates.
        /// </summary>
        private readonly StagingRepository _stagingRepository;
        /// <summary>
        /// Serialized call parameters for the log. It is shared by both query methods and
        /// recomputed in a catch only while still empty.
        /// </summary>
        private string methodInput = string.Empty;
        private string source = "BAL";

        /// <summary>
        /// The repositories rebuild their context for the tenant of each call, so they are built
        /// here without one.
        /// </summary>
        public StagingManager()
        {
            _repoSegData = new GenericStagingRepository<MstSegmentData>(null);
            _stagingRepository = new StagingRepository();
        }

        /// <summary>
        /// One page of the segments of the company and service centres of the request, filtered by
        /// its advanced search and sorted by SortBy/SortOrder (or by SortAdvLst when DoAdvSort is
        /// set); every row carries the count of all matching rows.
        /// </summary>
        public List<ServiceOrderSegment> GetAllServiceOrderSegmentsStaging(SORequest req)
        {
            try
            {
                // Computed once so that start and end trace entries come in pairs. Exception
                // logging below checks only the tenant setting.
                bool isTrace = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                LocalRepository localRepository = new LocalRepository(new ConnectionSetting().SetContext(req.TenantCode));
                // Read before the filter is built, because GetFilter parses every advanced-search
                // date with this format.
                string format = localRepository.GetAppConfigDetails("ShortDateFormat", req.TenantCode, req.CurrentUser).Value;
                // The advanced sort list is passed only when DoAdvSort is set, and the panel
                // defaults to "segment". totalCount comes back through the out parameter and is
                // copied into every mapped row.
                List<MstSegmentDetails> segments = _repoSegData.GetCustom(req.ShowAlarms, req.TenantCode, req.CurrentUser, req.GroupBy, GetSortExpression(req.SortBy, req.SortOrder),
                        req.DoAdvSort ? req.SortAdvLst : string.Empty, req.userSortNotif, out int totalCount, GetFilter(req, format),
                        req.PageIndex, req.PageSize, string.IsNullOrEmpty(req.CurrentPanel) ? "segment" : req.CurrentPanel).ToList();

                // Hours, percentage and priority go through Convert.ToString, so a null becomes an
                // empty string and numbers take the current culture's format. A null Boparts
                // becomes 0. WorksiteAddr is built by one GetAddress call per row from the address
                // parts.
                List<ServiceOrderSegment> serviceOrderSegments = segments.Select(s => new ServiceOrderSegment
                {
                    SONo = s.Sono,
                    SOSNo = s.Sosno.ToString(),
                    Status = s.Status,
                    StatusCode = s.StatusCode,
                    SDate = s.Sdate,
                    EDate = s.Edate,
                    Priority = Convert.ToString(s.Priority),
                    CompClass = s.CompClass,
                    CompDesc = s.CompDesc,
                    Manuf = s.Mfg,
                    ManufDesc = s.MfgDesc,
                    JobCode = s.JobCode,
                    JobDesc = s.JobDesc,
                    EquipDesc = s.EquipDesc,
                    Model = s.Model,
                    ModelDesc = s.ModelDesc,
                    SerialNo = s.SerialNo,
                    UnitNo = s.UnitNo,
                    PrmsDate = s.PrmsDate.ToString(),
                    CustCode = s.CustCode,
                    CustName = s.CustName,
                    CustUnit = s.CustUnit,
                    InvCustCode = s.InvToCustCode,
                    InvCustName = s.InvToCustName,
                    ServCntr = s.ServCntr,
                    ServCntrDesc = s.ServCntrDesc,
                    ActHours = Convert.ToString(s.ActHours),
                    EstHours = Convert.ToString(s.EstHours),
                    SchHours = Convert.ToString(s.SchHours),
                    BOParts = s.Boparts ?? 0,
                    Percentage = Convert.ToString(s.Percentage),
                    Warranty = s.Warranty,
                    ServPlanning = s.ServPlanning,
                    IsBlockedCredit = s.IsBlockedCredit,
                    IsBlockedEstHdr = s.IsBlockedEstHdr,
                    IsBlockedEstSeg = s.IsBlockedEstSeg,
                    TechCode = s.TechCode,
                    TechName = s.TechName,
                    ForemanCode = s.ForemanCode,
                    ForemanName = s.ForemanName,
                    WorksiteAddr = localRepository.GetAddress(req.TenantCode, s.AddressM, s.ApartNo, s.City, s.State, s.Country, s.County, s.CountyDesc, s.Area, s.ZipCode, req.CurrentUser),
                    AllocatedTechCount = s.AllocatedTechCount,
                    SegDesc = s.SegDesc,
                    CreationDate = s.CreationDate,
                    SegCreationDate = s.SegCreationDate,
                    IsRedAlarm = s.IsRedAlarm,
                    IsYellowAlarm = s.IsYellowAlarm,
                    IsGreenAlarm = s.IsGreenAlarm,
                    IsGrayAlarm = s.IsGrayAlarm,
                    IsMonthlyOrder = s.IsMonthlyOrder,
                    ServiceTypeCode = s.ServiceTypeCode,
                    ServiceTypeDesc = s.ServiceTypeDesc,
                    TotalCount = totalCount
                }).ToList();

                if (isTrace)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return serviceOrderSegments;
            }
            catch (Exception ex)
            {
                // Exception logging depends only on the tenant's setting, so failures are logged
                // even when tracing is off.
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, req.CurrentUser);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// The segments of the manual-allocation grid: order, segment and invoice-to customer of
        /// the segments whose order (and segment, "order-segment") and invoice-to customer contain
        /// those of the request's advanced search; the repository gives only these three columns,
        /// so they are all it can be filtered by.
        /// </summary>
        public List<ServiceOrderSegment> ManualAllocGetAllSOS(SORequest req)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(req.TenantCode, "api") && NLogger.CheckUserTraceNLog(req.TenantCode, req.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Starting from True lets every criterion be ANDed on. With no advanced search,
                // every row the repository returns passes.
                Expression<Func<MstSegmentDetails, bool>> filter = PredicateBuilder.True<MstSegmentDetails>();
                if (req.AdvancedSearch != null)
                {
                    filter = AddOrderCriteria(filter, req.AdvancedSearch.SONo);
                    // Here the invoice-to search matches only the name column. GetFilter also
                    // matches it against the invoice-to code.
                    filter = AddTextCriteria(filter, req.AdvancedSearch.InvCustName, s => s.InvToCustName);
                }
                // Sorting happens after the repository call, by order number and then by segment
                // number.
                List<ServiceOrderSegment> serviceOrderSegments = _repoSegData.GetManualAllocSOS(req.TenantCode, req.CurrentUser, filter)
                    .OrderBy(s => s.Sono).ThenBy(s => s.Sosno)
                    .Select(s => new ServiceOrderSegment
                    {
                        SONo = s.Sono,
                        SOSNo = s.Sosno.ToString(),
                        InvCustName = s.InvToCustName
                    }).ToList();
                // There is no paging here, so every row carries the full list size; 37 rows means
                // each has TotalCount 37.
                serviceOrderSegments.ForEach(s => s.TotalCount = serviceOrderSegments.Count);

                if (isTrace)
                {
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return serviceOrderSegments;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, req.CurrentUser);
                    NLogger.AddLogDetails(req.TenantCode, req.CurrentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>Copies a segment's scheduled hours to its staging row.</summary>
        public async Task UpdateSchHoursInStaging(string soNo, int sosNo, double schHours, string tenantCode, string currentUser, string company)
        {
            // Nothing is logged here, and any exception reaches the caller unchanged.
            await _stagingRepository.UpdateSchHours(soNo, sosNo, schHours, tenantCode, currentUser, company);
        }

        /// <summary>Copies a segment's technician (and, for the header, its foreman) to its staging row.</summary>
        public async Task UpdateTechForemanInStaging(string company, string soNo, int sosNo, string techCode, string techName, bool isUpdateForemanHdr, string tenantCode, string currentUser)
        {
            // Passes the arguments through as given. isUpdateForemanHdr is interpreted by the
            // repository.
            await _stagingRepository.UpdateTechForemanInStaging(company, soNo, sosNo, techCode, techName, isUpdateForemanHdr, tenantCode, currentUser);
        }

        /// <summary>The properties of the grid columns whose keys are not their property names.</summary>
        private static readonly Dictionary<string, string> SortColumns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "SOS", "Sono" }, { "Customer", "CustCode" }, { "Equipment", "EquipDesc" }, { "Technician", "TechCode" },
            { "Foreman", "ForemanCode" }, { "WorksiteAddr", "AddressM" }, { "InvToCustomer", "InvToCustCode" }, { "Component", "CompClass" },
            { "Unit", "UnitNo" }, { "Job", "JobCode" }, { "Manuf", "Mfg" }, { "Allocated", "SchHours" }, { "ServiceType", "ServiceTypeCode" },
            { "StartDate", "Sdate" }, { "EndDate", "Edate" }, { "InvCustCode", "InvToCustCode" }, { "InvCustName", "InvToCustName" }
        };

        /// <summary>
        /// The sort of the grid column named by sortBy, with the column keys of the business system
        /// path (SchedulingManager.GetAllServiceOrderSegmentsFromERP); null (the repository's
        /// default order) when none is given.
        /// </summary>
        private static SortExpression<MstSegmentDetails> GetSortExpression(string sortBy, string sortOrder)
        {
            // No column given returns null, which leaves the repository's default order.
            if (string.IsNullOrEmpty(sortBy))
            {
                return null;
            }
            // Only "desc" (trimmed, any case) sorts descending. Anything else, including null,
            // sorts ascending.
            ListSortDirection direction = string.Equals(sortOrder?.Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? ListSortDirection.Descending : ListSortDirection.Ascending;
            Expression<Func<MstSegmentDetails, object>> sort;
            // These three special keys match only in exact case. Any other key goes through the
            // case-insensitive lookups in the default branch.
            switch (sortBy)
            {
                case "SOSTextAlarms":
                    // The alarm column sorts by the red flag alone.
                    sort = p => p.IsRedAlarm;
                    break;
                case "Notification":
                    sort = p => p.IsSortByNotification;
                    break;
                case "ActGrtEstHrs":
                    // Sorts by whether actual hours exceed estimated hours. Ascending puts false
                    // first, and a null in either column compares as false.
                    sort = p => p.ActHours > p.EstHours;
                    break;
                default:
                    // Mapped keys are translated first, so "Customer" sorts by CustCode. An
                    // unmapped key is looked up as a property name ignoring case, so "status"
                    // finds Status.
                    PropertyInfo property = typeof(MstSegmentDetails).GetProperty(SortColumns.TryGetValue(sortBy, out string column) ? column : sortBy,
                        BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    // An unknown column gives null rather than an exception, so the grid falls
                    // back to the default order.
                    if (property == null)
                    {
                        return null;
                    }
                    ParameterExpression p = Expression.Parameter(typeof(MstSegmentDetails), "p");
                    // Builds p => (object)p.Column at runtime. The Convert to object boxes
                    // value-type columns such as Sdate so they fit the object-returning lambda.
                    sort = Expression.Lambda<Func<MstSegmentDetails, object>>(Expression.Convert(Expression.Property(p, property), typeof(object)), p);
                    break;
            }
            return new SortExpression<MstSegmentDetails>(sort, direction);
        }

        /// <summary>
        /// The rows of the request's company and service centres that meet its advanced search,
        /// with the criteria of the business system path: text fields are case-insensitive
        /// "contains" matches (code fields also match their description), dates compare by day in
        /// the tenant's short date format ("=", "&gt;=", "&lt;=", and "&gt;&lt;" for a "from - to"
        /// range), hours compare by number and back-ordered parts by "yes"/other.
        /// </summary>
        private static Expression<Func<MstSegmentDetails, bool>> GetFilter(SORequest req, string format)
        {
            // Every later criterion is ANDed onto this always-true start.
            Expression<Func<MstSegmentDetails, bool>> filter = PredicateBuilder.True<MstSegmentDetails>();
            if (!string.IsNullOrEmpty(req.Company))
            {
                // Company is compared exactly, not as a substring.
                filter = filter.And(s => s.Company == req.Company);
            }
            if (!string.IsNullOrEmpty(req.ServCntrlist))
            {
                // "'C1', 'C2'" becomes ["C1", "C2"]: quotes and spaces are stripped and empty
                // entries dropped. If every entry ends up empty, the list is empty and no row
                // passes.
                List<string> serviceCenters = req.ServCntrlist.Split(',').Select(x => x.Trim().Trim('\'').Trim()).Where(x => x != string.Empty).ToList();
                filter = filter.And(s => serviceCenters.Contains(s.ServCntr));
            }

            ESlateAdvancedSearch advSearch = req.AdvancedSearch;
            if (advSearch == null)
            {
                // Without an advanced search, only the company and service-centre limits apply.
                return filter;
            }
            filter = AddOrderCriteria(filter, advSearch.SONo);
            // "All" in any case means no status criterion.
            if (!string.IsNullOrEmpty(advSearch.SOStatus) && advSearch.SOStatus.ToLower() != "all")
            {
                filter = filter.And(Contains(advSearch.SOStatus, s => s.Status));
            }
            // Each date criterion is added only when both its value and its type are given.
            filter = AddDateCriteria(filter, s => s.Sdate, advSearch.SDate, advSearch.SDateType, format);
            filter = AddDateCriteria(filter, s => s.Edate, advSearch.EDate, advSearch.EDateType, format);
            filter = AddDateCriteria(filter, s => s.PrmsDate, advSearch.SOPromiseDate, advSearch.SOPromiseDateType, format);
            filter = AddDateCriteria(filter, s => s.CreationDate, advSearch.CreationDate, advSearch.CreationDateType, format);
            filter = AddDateCriteria(filter, s => s.SegCreationDate, advSearch.SegCreationDate, advSearch.SegCreationDateType, format);
            if (!string.IsNullOrEmpty(advSearch.Priority))
            {
                // Priority is matched as text, so "1" matches 1, 10 and 21.
                string priority = advSearch.Priority.Trim();
                filter = filter.And(s => s.Priority.ToString().Contains(priority));
            }
            filter = AddTextCriteria(filter, advSearch.SOCompClass, s => s.CompClass, s => s.CompDesc);
            filter = AddTextCriteria(filter, advSearch.SOManuf, s => s.Mfg, s => s.MfgDesc);
            filter = AddTextCriteria(filter, advSearch.SOJobCode, s => s.JobCode, s => s.JobDesc);
            filter = AddTextCriteria(filter, advSearch.SOEquipment, s => s.EquipDesc);
            filter = AddTextCriteria(filter, advSearch.SOModel, s => s.Model, s => s.ModelDesc);
            filter = AddTextCriteria(filter, advSearch.SOSerialNo, s => s.SerialNo);
            filter = AddTextCriteria(filter, advSearch.SOUnitNo, s => s.UnitNo);
            filter = AddTextCriteria(filter, advSearch.SOCustomer, s => s.CustCode, s => s.CustName);
            // Unlike the manual-allocation grid, the invoice-to search here matches the code or
            // the name.
            filter = AddTextCriteria(filter, advSearch.InvCustName, s => s.InvToCustCode, s => s.InvToCustName);
            filter = AddTextCriteria(filter, advSearch.ServCentre, s => s.ServCntr);
            filter = AddHoursCriteria(filter, s => s.ActHours, advSearch.ActHrsType, advSearch.ActHrs);
            filter = AddHoursCriteria(filter, s => s.EstHours, advSearch.EstHrsType, advSearch.EstHrs);
            filter = AddHoursCriteria(filter, s => s.SchHours, advSearch.SchHrsType, advSearch.SchHrs);
            if (!string.IsNullOrEmpty(advSearch.BckOrdParts))
            {
                // "Yes" in any case, trimmed, keeps rows with back-ordered parts, and any other
                // text keeps rows with none. A row whose Boparts is null fails both comparisons,
                // so it passes neither.
                filter = advSearch.BckOrdParts.Trim().ToLower().Equals("yes") ? filter.And(s => s.Boparts > 0) : filter.And(s => s.Boparts <= 0);
            }
            filter = AddTextCriteria(filter, advSearch.Technician, s => s.TechCode, s => s.TechName);
            filter = AddTextCriteria(filter, advSearch.SOForeman, s => s.ForemanCode, s => s.ForemanName);
            filter = AddTextCriteria(filter, advSearch.SODesc, s => s.SegDesc);
            filter = AddTextCriteria(filter, advSearch.WorksiteAddress, s => s.AddressM);
            return filter;
        }

        /// <summary>
        /// Adds "the order contains the value's order" and, for an "order-segment" value (a leading
        /// "-" dropped), "the segment contains its segment".
        /// </summary>
        private static Expression<Func<MstSegmentDetails, bool>> AddOrderCriteria(Expression<Func<MstSegmentDetails, bool>> filter, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return filter;
            }
            // A leading "-" is dropped, so "-12" searches order "12". "SO1-3" splits into order
            // "SO1" and segment "3", and any third part is ignored.
            string[] soArr = (value.StartsWith("-") ? value.Substring(1) : value).Split('-');
            string soNo = soArr[0].Trim().ToLower();
            // A case-insensitive substring match, so "so1" also matches "SO10".
            filter = filter.And(s => s.Sono.ToLower().Contains(soNo));
            // "SO1-" leaves an empty second part, so only the order criterion applies.
            if (soArr.Length > 1 && soArr[1] != string.Empty)
            {
                string sosNo = soArr[1].Trim();
                // The segment is matched as text, so "1" matches segments 1, 10 and 21.
                filter = filter.And(s => s.Sosno.ToString().Contains(sosNo));
            }
            return filter;
        }

        /// <summary>Adds "one of the columns contains the value" when a value is given.</summary>
        private static Expression<Func<MstSegmentDetails, bool>> AddTextCriteria(Expression<Func<MstSegmentDetails, bool>> filter, string value, params Expression<Func<MstSegmentDetails, string>>[] columns)
        {
            if (string.IsNullOrEmpty(value))
            {
                return filter;
            }
            // columns[0] must exist; every call in this class passes at least one column.
            Expression<Func<MstSegmentDetails, bool>> criteria = Contains(value, columns[0]);
            foreach (Expression<Func<MstSegmentDetails, string>> column in columns.Skip(1))
            {
                // The columns are ORed together and the whole group is then ANDed onto the filter.
                // For example, "acme" matches rows whose CustCode or CustName contains it.
                criteria = criteria.Or(Contains(value, column));
            }
            return filter.And(criteria);
        }

        /// <summary>The column, lower-cased, contains the trimmed and lower-cased value.</summary>
        private static Expression<Func<MstSegmentDetails, bool>> Contains(string value, Expression<Func<MstSegmentDetails, string>> column)
        {
            // The value is trimmed and lower-cased once, outside the expression, so only the
            // column side is lowered for each row.
            string text = value.Trim().ToLower();
            return On(column, c => c.ToLower().Contains(text));
        }

        /// <summary>The condition on the value of the column.</summary>
        private static Expression<Func<MstSegmentDetails, bool>> On<TColumn>(Expression<Func<MstSegmentDetails, TColumn>> column, Expression<Func<TColumn, bool>> condition)
        {
            // Reuses the column lambda's parameter and invokes the condition on the column body.
            // For example, s => s.CompClass and c => c.ToLower().Contains("x") combine into one
            // predicate over s, which can be ANDed with the others.
            return Expression.Lambda<Func<MstSegmentDetails, bool>>(Expression.Invoke(condition, column.Body), column.Parameters);
        }

        /// <summary>
        /// Adds the day comparison of a date column ("=", "&gt;=", "&lt;=", or "&gt;&lt;" with a
        /// "from - to" value split at its first "-") when both value and type are given.
        /// </summary>
        private static Expression<Func<MstSegmentDetails, bool>> AddDateCriteria(Expression<Func<MstSegmentDetails, bool>> filter, Expression<Func<MstSegmentDetails, DateTime>> column, string value, string type, string format)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(type))
            {
                return filter;
            }
            DateTime fromDate;
            // Used only by the "><" range type.
            DateTime toDate = new DateTime();
            // Every type other than "><" parses the whole value before the type is checked. A
            // value not in the format therefore throws FormatException even for an unknown type,
            // and the caller's catch rethrows it.
            if (type != "><")
            {
                fromDate = DateTime.ParseExact(value, format, null);
            }
            else
            {
                // The range is split at its first "-", so it needs a date format without "-". A
                // value with no "-" makes Substring throw.
                fromDate = DateTime.ParseExact(value.Substring(0, value.IndexOf("-")).Trim(), format, null);
                toDate = DateTime.ParseExact(value.Substring(value.IndexOf("-") + 1).Trim(), format, null);
            }
            Expression<Func<DateTime, bool>> criteria;
            switch (type)
            {
                case "=":
                    // Only the date part of the row's value is compared, so its time of day is
                    // ignored.
                    criteria = d => d.Date == fromDate;
                    break;
                case ">=":
                    criteria = d => d.Date >= fromDate;
                    break;
                case "<=":
                    criteria = d => d.Date <= fromDate;
                    break;
                case "><":
                    // Both ends of the range are inclusive.
                    criteria = d => d.Date >= fromDate && d.Date <= toDate;
                    break;
                // An unknown type adds no criterion.
                default:
                    return filter;
            }
            return filter.And(On(column, criteria));
        }

        /// <summary>
        /// Adds "column op hours" when the hours parse as a number (invariant culture); the
        /// operator keeps only its &lt;, &gt;, = and ! characters, as on the business system path.
        /// </summary>
        private static Expression<Func<MstSegmentDetails, bool>> AddHoursCriteria(Expression<Func<MstSegmentDetails, bool>> filter, Expression<Func<MstSegmentDetails, double?>> column, string comparison, string hours)
        {
            // Parsed with the invariant culture, so "7.5" works. "7,5" fails to parse and adds no
            // criterion.
            if (string.IsNullOrEmpty(hours) || !double.TryParse(hours.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
            {
                return filter;
            }
            Expression<Func<double?, bool>> criteria;
            // Only "<", ">", "=" and "!" are kept, so " >= " becomes ">=" and text like "gt"
            // becomes empty and adds nothing. A kept "!", as in "!=", has no matching case and
            // adds nothing.
            switch (new string((comparison ?? string.Empty).Where(c => c == '<' || c == '>' || c == '=' || c == '!').ToArray()))
            {
                case "<":
                    // A null hours value compares false, so such rows never match an hours
                    // criterion.
                    criteria = h => h < value;
                    break;
                case ">":
                    criteria = h => h > value;
                    break;
                case "<=":
                    criteria = h => h <= value;
                    break;
                case ">=":
                    criteria = h => h >= value;
                    break;
                case "=":
                    criteria = h => h == value;
                    break;
                default:
                    return filter;
            }
            return filter.And(On(column, criteria));
        }
    }
}
