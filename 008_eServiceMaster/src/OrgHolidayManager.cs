/*
 * Reads and writes a company's organisation holidays, which are stored as one holiday row plus one
 * mapping row per service centre. Every read that returns rows rejoins the two in memory with Join
 * and flattens each pair to an OrgHoliday with ToOrgHolidays, so a holiday appears only through
 * its live mappings. Writes go in a fixed order: the holiday row first, then its mappings, then
 * removal of the affected company's cache entry. Each public method wraps its work in the same
 * logging pattern. It writes start and end entries when tracing is on for the tenant and user, and
 * on failure an exception entry before rethrowing.
 */
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Master;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace eService.Master
{
    /// <summary>
    /// The organisation holidays of a company: one MstOrgHoliday row and one MstOrgHolidayMapping
    /// row per service centre it applies to, the shape LocalRepository.GetOrgHolidays reads for
    /// scheduling. Every write removes scheduling's cached holidays ("OrgHolidays" + tenant +
    /// company).
    /// </summary>
    public class OrgHolidayManager
    {
        private readonly GenericRepository<MstOrgHoliday> _repoOrgHoliday;
        private readonly GenericRepository<MstOrgHolidayMapping> _repoOrgHolidayMapping;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Instance state shared by every method: it holds the input text last built on this
        /// instance, and a catch block builds it only when it is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Layer tag passed with every log entry this class writes.
        /// </summary>
        private string source = "BAL";

        public OrgHolidayManager(GenericRepository<MstOrgHoliday> repoOrgHoliday, GenericRepository<MstOrgHolidayMapping> repoOrgHolidayMapping, IDistributedCache distributedCache)
        {
            _repoOrgHoliday = repoOrgHoliday;
            _repoOrgHolidayMapping = repoOrgHolidayMapping;
            _distributedCache = distributedCache;
            // The created logger is not stored, so only what the NLogger constructor does with the
            // cache has any effect.
            new NLogger(_distributedCache);
        }

        /// <summary>
        /// The holiday with one row per service centre it applies to; each row also carries all
        /// its centres in CommaSeperatedSC. Empty when the holiday does not exist or is deleted.
        /// </summary>
        public List<OrgHoliday> GetOrgHolidayForEdit(int orgHolidayId, string tenantCode, string currentUser)
        {
            try
            {
                // Tracing needs both the tenant's api switch and the per-user trace switch. The
                // result is kept in isTrace so that the end entry is written under the same
                // condition as the start entry.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), orgHolidayId, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // The filter is by id only, not by company. A deleted or unknown id gives an empty
                // list here and so an empty result.
                List<MstOrgHoliday> holidays = _repoOrgHoliday.GetWithFilter(tenantCode, currentUser, h => h.OrgHolidayId == orgHolidayId && !h.IsDelete).ToList();
                // Join drops a holiday that has no live mapping of its own company, so a holiday
                // whose centres were all removed also comes back empty.
                List<OrgHoliday> result = ToOrgHolidays(Join(holidays, tenantCode, currentUser));
                // Built from the rows themselves: mappings SC1 and SC2 give two rows, each
                // carrying "SC1,SC2" in the order Join returned them.
                string commaSeperatedSC = string.Join(",", result.Select(h => h.ServiceCenter));
                result.ForEach(h => h.CommaSeperatedSC = commaSeperatedSC);

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return result;
            }
            catch (Exception ex)
            {
                // The exception entry depends only on the tenant's exception switch and not on
                // isTrace, so failures are logged even with tracing off. The bare throw rethrows
                // the original exception with its stack intact.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // Empty when no traced start entry filled it, so the parameters are gathered
                    // here for the exception entry.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), orgHolidayId, tenantCode, currentUser);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// One entry per year in which a holiday starts, ascending; FromDate is 1 January and
        /// ToDate 31 December of that year.
        /// </summary>
        public List<OrgHoliday> GetHolidayYear(string tenantCode, string currentUser)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Every holiday visible to the tenant is read, with no company filter. Years come
                // from FromDate only, so a holiday running from late December into January counts
                // only for the year it starts in. Distinct runs before sorting, so three holidays
                // starting in years Y+1, Y and Y+1 give two entries, Y then Y+1.
                List<OrgHoliday> years = _repoOrgHoliday.GetWithFilter(tenantCode, currentUser, h => !h.IsDelete).Select(h => h.FromDate.Year).Distinct().ToList()
                    .OrderBy(y => y).Select(y => new OrgHoliday { FromDate = new DateTime(y, 1, 1), ToDate = new DateTime(y, 12, 31) }).ToList();

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return years;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// One page of the company's holidays, one row per holiday and service centre. An empty
        /// year, type or centre list selects all; the centre list is comma separated and may quote
        /// its codes ('SC1','SC2'). sortBy names an OrgHoliday property (FromDate when empty),
        /// orderBy "desc" sorts descending; a page index or size of 0 or empty gives every row.
        /// TotalCount holds the number of rows before paging.
        /// </summary>
        public List<OrgHoliday> GetOrgHolidays(string userId, string tenantCode, string year, string company, string serviceCenterList, string pageIndex, string pageSize,
            string sortBy, string orderBy, string type, string currentUser)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), userId, tenantCode, year, company, serviceCenterList, pageIndex, pageSize, sortBy, orderBy, type, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Convert.ToInt32 throws FormatException on a non-numeric year, and that exception
                // reaches the catch block. The value 0 means no year filter in the query below.
                int holidayYear = string.IsNullOrEmpty(year) ? 0 : Convert.ToInt32(year);
                // Company must match exactly. The year and type conditions drop out when their
                // inputs are empty, and the year is tested on FromDate only.
                List<MstOrgHoliday> holidays = _repoOrgHoliday.GetWithFilter(tenantCode, currentUser, h => !h.IsDelete && h.Company == company
                    && (holidayYear == 0 || h.FromDate.Year == holidayYear) && (string.IsNullOrEmpty(type) || h.HolidayType == type)).ToList();
                List<OrgHoliday> result = ToOrgHolidays(Join(holidays, tenantCode, currentUser));
                // The centre filter runs in memory after the join, on each row's own centre. A
                // holiday mapped to SC1 and SC2, filtered with 'SC2', keeps only its SC2 row.
                // Matching uses exact, case-sensitive string equality.
                if (!string.IsNullOrEmpty(serviceCenterList))
                {
                    List<string> scList = ListPaging.SplitServiceCenters(serviceCenterList);
                    result = result.Where(h => scList.Contains(h.ServiceCenter)).ToList();
                }

                // Same parsing as the year: empty becomes 0, and a non-numeric value throws.
                int page = string.IsNullOrEmpty(pageIndex) ? 0 : Convert.ToInt32(pageIndex);
                int size = string.IsNullOrEmpty(pageSize) ? 0 : Convert.ToInt32(pageSize);
                // Sorting and paging come after the centre filter, so the count written through
                // the callback counts rows per centre, not distinct holidays.
                result = ListPaging.SortAndPage(result, sortBy, nameof(OrgHoliday.FromDate), orderBy, page, size, (h, count) => h.TotalCount = count, out _);

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return result;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), userId, tenantCode, year, company, serviceCenterList, pageIndex, pageSize, sortBy, orderBy, type, currentUser);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// Stores a new holiday for the service centres of CommaSeperatedSC and returns its id.
        /// Keys: TenantCode, CurrentUser, Company, HolidayName, HolidayType, FromDate, ToDate,
        /// CommaSeperatedSC.
        /// </summary>
        public int Insert(Dictionary<string, string> reqDictionary)
        {
            // These are read outside try, so a missing TenantCode or CurrentUser key throws
            // KeyNotFoundException without an exception log entry, since logging needs both
            // values.
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // A missing key from here on throws inside try and is logged. Convert.ToDateTime
                // parses with the current culture, so the date strings are read in the server's
                // format.
                MstOrgHoliday holiday = new MstOrgHoliday
                {
                    Company = reqDictionary["Company"],
                    HolidayName = reqDictionary["HolidayName"],
                    HolidayType = reqDictionary["HolidayType"],
                    FromDate = Convert.ToDateTime(reqDictionary["FromDate"]),
                    ToDate = Convert.ToDateTime(reqDictionary["ToDate"]),
                    IsDelete = false,
                    CreatedBy = currentUser,
                    CreatedOn = DateTime.UtcNow
                };
                // The holiday is stored first because the mapping rows below take
                // holiday.OrgHolidayId after this call.
                _repoOrgHoliday.Insert(holiday, tenantCode, currentUser);
                // SplitSC drops quotes, empty entries and repeats, so "'SC1','SC2',,SC1" yields
                // mappings for SC1 and SC2. Each mapping copies the holiday's company so that
                // Join's company check keeps it. An empty centre list stores a holiday that no
                // read here returns.
                _repoOrgHolidayMapping.InsertRange(SplitSC(reqDictionary["CommaSeperatedSC"]).Select(sc => new MstOrgHolidayMapping
                {
                    OrgHolidayId = holiday.OrgHolidayId,
                    Company = holiday.Company,
                    ServiceCenter = sc,
                    IsDelete = false
                }).ToList(), tenantCode);
                // This runs only after both writes succeed; if either write throws, the cached
                // list is left as it was.
                _distributedCache.Remove("OrgHolidays" + tenantCode + holiday.Company);

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return holiday.OrgHolidayId;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// Changes the holiday OrgHolidayId (keys as for Insert): its fields, and its centres to
        /// those of CommaSeperatedSC (mappings no longer listed are deleted, new ones added).
        /// Returns the id, or 0 when the holiday does not exist or is deleted.
        /// </summary>
        public int UpdateOrgHoliday(Dictionary<string, string> reqDictionary)
        {
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // OrgHolidayId is required as well; a missing or non-numeric value throws inside
                // try and is logged.
                int orgHolidayId = Convert.ToInt32(reqDictionary["OrgHolidayId"]);
                int result = 0;
                // Only a holiday that is not deleted can be changed. Otherwise nothing is written,
                // no cache entry is removed, and 0 is returned.
                MstOrgHoliday holiday = _repoOrgHoliday.GetWithFilter(tenantCode, currentUser, h => h.OrgHolidayId == orgHolidayId && !h.IsDelete).FirstOrDefault();
                if (holiday != null)
                {
                    // Saved before the fields are overwritten, so the old company's cache entry
                    // can still be removed at the end.
                    string oldCompany = holiday.Company;
                    holiday.Company = reqDictionary["Company"];
                    holiday.HolidayName = reqDictionary["HolidayName"];
                    holiday.HolidayType = reqDictionary["HolidayType"];
                    holiday.FromDate = Convert.ToDateTime(reqDictionary["FromDate"]);
                    holiday.ToDate = Convert.ToDateTime(reqDictionary["ToDate"]);
                    holiday.ModifiedBy = currentUser;
                    holiday.ModifiedOn = DateTime.UtcNow;
                    _repoOrgHoliday.Update(holiday, holiday.OrgHolidayId, tenantCode, currentUser);

                    List<string> scList = SplitSC(reqDictionary["CommaSeperatedSC"]);
                    List<MstOrgHolidayMapping> mappings = _repoOrgHolidayMapping.GetWithFilter(tenantCode, currentUser, m => m.OrgHolidayId == orgHolidayId && !m.IsDelete).ToList();
                    // A mapping is kept only if it belongs to the new company and its centre is
                    // still listed. With mappings SC1, SC2 and the list "SC2,SC3", SC1 is flagged,
                    // SC2 is kept and SC3 is added below. When the company changes, every old
                    // mapping is flagged and every listed centre is added anew.
                    mappings.ForEach(m =>
                    {
                        m.IsDelete = m.Company != holiday.Company || !scList.Contains(m.ServiceCenter);
                    });
                    // Only flagged rows are written. Kept rows keep their false flag and need no
                    // update.
                    _repoOrgHolidayMapping.UpdateRange(mappings.Where(m => m.IsDelete).ToList(), tenantCode, currentUser);
                    // Built after flagging, from the kept rows only, so it decides which listed
                    // centres still need a new mapping row.
                    List<string> mapped = mappings.Where(m => !m.IsDelete).Select(m => m.ServiceCenter).ToList();
                    _repoOrgHolidayMapping.InsertRange(scList.Where(sc => !mapped.Contains(sc)).Select(sc => new MstOrgHolidayMapping
                    {
                        OrgHolidayId = orgHolidayId,
                        Company = holiday.Company,
                        ServiceCenter = sc,
                        IsDelete = false
                    }).ToList(), tenantCode);

                    // The old company's entry is always removed. The new company's entry is
                    // removed too when the company changed, since the holiday left one company's
                    // list and joined the other's.
                    _distributedCache.Remove("OrgHolidays" + tenantCode + oldCompany);
                    if (oldCompany != holiday.Company)
                    {
                        _distributedCache.Remove("OrgHolidays" + tenantCode + holiday.Company);
                    }
                    result = orgHolidayId;
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return result;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// Marks the holiday and its mappings deleted. Returns 1, or 0 when the holiday does not
        /// exist or is already deleted.
        /// </summary>
        public int Delete(int orgHolidayId, string tenantCode, string currentUser)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), orgHolidayId, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Stays 0 unless a live holiday is found, so a repeated Delete of the same id
                // returns 0.
                int result = 0;
                MstOrgHoliday holiday = _repoOrgHoliday.GetWithFilter(tenantCode, currentUser, h => h.OrgHolidayId == orgHolidayId && !h.IsDelete).FirstOrDefault();
                if (holiday != null)
                {
                    // The holiday is flagged first and then each live mapping. The cache key uses
                    // the holiday's company, which Delete does not change.
                    holiday.IsDelete = true;
                    holiday.ModifiedBy = currentUser;
                    holiday.ModifiedOn = DateTime.UtcNow;
                    _repoOrgHoliday.Update(holiday, holiday.OrgHolidayId, tenantCode, currentUser);
                    List<MstOrgHolidayMapping> mappings = _repoOrgHolidayMapping.GetWithFilter(tenantCode, currentUser, m => m.OrgHolidayId == orgHolidayId && !m.IsDelete).ToList();
                    mappings.ForEach(m => m.IsDelete = true);
                    _repoOrgHolidayMapping.UpdateRange(mappings, tenantCode, currentUser);
                    _distributedCache.Remove("OrgHolidays" + tenantCode + holiday.Company);
                    result = 1;
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return result;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), orgHolidayId, tenantCode, currentUser);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>True when a holiday of the company that is not deleted shares a day with fromDate to toDate.</summary>
        public bool IsHolidayExist(string tenantCode, string fromDate, string toDate, string company, string currentUser)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, fromDate, toDate, company, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Both bounds keep any time part, so the comparison below is between full DateTime
                // values, not calendar days alone.
                DateTime from = Convert.ToDateTime(fromDate);
                DateTime to = Convert.ToDateTime(toDate);
                // Two ranges overlap when each starts no later than the other ends, with inclusive
                // bounds. A holiday ending on day 12 matches a range starting on day 12, while one
                // ending on day 11 does not. Only holiday rows are checked, whatever their
                // centres.
                bool exists = _repoOrgHoliday.GetWithFilter(tenantCode, currentUser, h => !h.IsDelete && h.Company == company && h.FromDate <= to && h.ToDate >= from).Any();

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return exists;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, fromDate, toDate, company, currentUser);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>Each holiday with each of its mappings that is not deleted.</summary>
        private List<CustomOrgHoliday> Join(List<MstOrgHoliday> holidays, string tenantCode, string currentUser)
        {
            // The mapping query is limited to these ids; an empty holiday list gives no mappings
            // and an empty result.
            List<int> ids = holidays.Select(h => h.OrgHolidayId).ToList();
            List<MstOrgHolidayMapping> mappings = _repoOrgHolidayMapping.GetWithFilter(tenantCode, currentUser, m => ids.Contains(m.OrgHolidayId) && !m.IsDelete).ToList();
            // An inner join: a holiday with no live mapping disappears, and a holiday with n
            // mappings yields n rows. A mapping whose Company differs from its holiday's is
            // skipped, which matches how UpdateOrgHoliday flags the mappings of an old company.
            return (from h in holidays
                    join m in mappings on h.OrgHolidayId equals m.OrgHolidayId
                    where m.Company == h.Company
                    select new CustomOrgHoliday { mstOrg = h, mstOrgMap = m }).ToList();
        }

        /// <summary>
        /// Flattens each joined pair. Every field comes from the holiday row except ServiceCenter,
        /// which comes from the mapping. CommaSeperatedSC and TotalCount are left unset here for
        /// the callers to fill.
        /// </summary>
        private static List<OrgHoliday> ToOrgHolidays(List<CustomOrgHoliday> rows)
        {
            return rows.Select(r => new OrgHoliday
            {
                OrgHolidayId = r.mstOrg.OrgHolidayId,
                Company = r.mstOrg.Company,
                HolidayName = r.mstOrg.HolidayName,
                HolidayType = r.mstOrg.HolidayType,
                ServiceCenter = r.mstOrgMap.ServiceCenter,
                FromDate = r.mstOrg.FromDate,
                ToDate = r.mstOrg.ToDate,
                IsDelete = r.mstOrg.IsDelete,
                CreatedBy = r.mstOrg.CreatedBy,
                CreatedOn = r.mstOrg.CreatedOn,
                ModifiedBy = r.mstOrg.ModifiedBy,
                ModifiedOn = r.mstOrg.ModifiedOn
            }).ToList();
        }

        /// <summary>The codes of a comma separated list, quotes and empty entries dropped.</summary>
        private static List<string> SplitSC(string commaSeperatedSC)
        {
            // Spaces are not trimmed, so "SC1, SC2" yields " SC2", which does not equal the code
            // SC2. An empty string splits to one empty entry that is then dropped, giving an empty
            // list.
            return Convert.ToString(commaSeperatedSC).Replace("'", "").Split(',').Where(sc => sc != string.Empty).Distinct().ToList();
        }
    }
}
