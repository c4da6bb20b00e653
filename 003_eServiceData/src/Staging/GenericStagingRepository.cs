/*
 * Reads service-order segment rows from a tenant's staging database and returns them filtered,
 * sorted and paged for display. It also looks up a single segment's alarm row. GetCustom,
 * GetManualAllocSOS and GetSegmentTextAlarms each call SetContext first, which replaces the shared
 * _context with a new context for that tenant. GetCustom builds a projection, applies the caller's
 * filter and then sorts. The sort uses either SortAdvList, driven by a JSON list of columns, or a
 * single sort expression; NotificationOrdering supplies the notification-based keys on both paths.
 * Then it counts and pages. Every method logs exceptions with its parameters before rethrowing,
 * and most also write a start trace entry.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using eService.Data.Staging.Models;
using eService.Model.Common;
using eService.Logging;
using Newtonsoft.Json;
using eService.Data.Common;
using eService.Data.Local;
using SortDirection = System.ComponentModel.ListSortDirection;

namespace eService.Data.Staging
{
    /// <summary>
    /// Keeps two pieces of instance state that every method on one object reuses: the current
    /// tenant context in _context and a cached parameter string in methodInput.
    /// </summary>
    public class GenericStagingRepository<T> where T : class
    {
        /// <summary>
        /// The query methods overwrite this through SetContext before reading from it. SortAdvList
        /// and NotificationOrdering never touch it and work only on the sequence they are given.
        /// </summary>
        protected eServiceStagingContext _context;
        /// <summary>
        /// Holds the serialized method parameters written into log entries. The start-of-method
        /// trace sets it when tracing is on. The catch blocks build it only while it is still
        /// empty, so a value set earlier on this instance is reused.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source argument of every log entry this class writes.
        /// </summary>
        private readonly string source = "DAL";
        /// <summary>
        /// The context stored here is used only until the first query method calls SetContext,
        /// which replaces it with a tenant-specific one.
        /// </summary>
        public GenericStagingRepository(eServiceStagingContext context)
        {
            try
            {
                _context = context;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a fresh staging context for the tenant. The connection string comes from the
        /// tenant data, the database server version is passed in explicitly, and the command
        /// timeout is read from the tenant's app configuration. Each query method must call this
        /// before its query, because this is what points _context at the right tenant database.
        /// </summary>
        private void SetContext(string tenantCode)
        {
            try
            {
                TenantData tenantModel = new TenantData();
                //DataSource
                tenantModel = TenantHelper.Instance.GetTenantData(tenantCode);
                string connection = tenantModel.eServicePlusConnString;
                DbContextOptionsBuilder<eServiceStagingContext> dbContext = new DbContextOptionsBuilder<eServiceStagingContext>();
                dbContext.UseMySql(connection, ConnectionSetting.MariaDbVersion);
                // The new context is built from the options configured just above, and the
                // previous _context reference is dropped in favour of it.
                eServiceStagingContext _dbContext = new eServiceStagingContext(dbContext.Options);
                _context = _dbContext;
                try
                {
                    // The timeout is read through a second, local repository built for the same
                    // tenant. Its "ConnectionTimeOut" value is converted to an int, which
                    // SetCommandTimeout treats as seconds.
                    ConnectionSetting obj = new ConnectionSetting();
                    LocalRepository _localRepository = new LocalRepository(obj.SetContext(tenantCode));
                    _context.Database.SetCommandTimeout(Convert.ToInt32(_localRepository.GetAppConfigDetails("ConnectionTimeOut", tenantCode, string.Empty).Value));
                }
                catch
                {
                    // Any exception while building the local repository, reading the value or
                    // converting it falls back to a 3000-second timeout, so the context setup
                    // still completes.
                    _context.Database.SetCommandTimeout(3000);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns one page of segment rows and sets totalCount to the number of items before
        /// paging. The steps run in a fixed order: default the paging values, point the context at
        /// the tenant, project the rows with or without the alarm join, filter, sort, count, then
        /// page. This order is why totalCount reflects the filter but not the page. groupBy is read
        /// only by the exception log. Unless a sort step pulled the rows into memory, the returned
        /// value is still a database query that runs when the caller enumerates it.
        /// </summary>
        public IEnumerable<MstSegmentDetails> GetCustom(bool showAlarms, string tenantCode, string currentUser
            , string groupBy, SortExpression<MstSegmentDetails> sortExpressions, string sortAdvLst, List<ColumnUserCustomize> userSortNotif
            , out int totalCount, Expression<Func<MstSegmentDetails, bool>> filter = null
            , int? pageNumber = default, int? pageSize = default, string currentPanel = "segment")
        {
            try
            {
                // Tracing needs both the tenant-level API switch and the per-user trace switch.
                // The result is computed once and reused for the start and end entries.
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (enableNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source);
                }

                // A null or zero page number or page size falls back to page 1 and 25 rows.
                // Example: pageNumber 3 with pageSize 10 later becomes Skip(20).Take(10).
                pageNumber = (pageNumber == null || pageNumber == 0) ? 1 : pageNumber;
                pageSize = (pageSize == null || pageSize == 0) ? 25 : pageSize;

                // Must come before the query below, which reads from _context.
                SetContext(tenantCode);
                IQueryable<MstSegmentDetails> mstSegData = null;
                // The only difference between the two projections is whether the alarm table is
                // joined. Without it, every alarm flag is false.
                if (showAlarms)
                {
                    // Left outer join on Sono, Sosno and Company. The into soGroupBy clause with
                    // DefaultIfEmpty keeps every segment row, and st is null where no alarm row
                    // exists, which is why each alarm field checks st before reading it. If
                    // several alarm rows share one key, the segment row appears once per matching
                    // alarm row.
                    mstSegData = (from s in _context.MstSegmentData.AsNoTracking()
                                  join so in _context.MstSegmentTextAlarms.AsNoTracking() on new { s.Sono, s.Sosno, s.Company } equals new { so.Sono, so.Sosno, so.Company } into soGroupBy
                                  from st in soGroupBy.DefaultIfEmpty()
                                  select new MstSegmentDetails
                                  {
                                      // The three IsBlocked flags become the strings "Yes" and
                                      // "No" here. NotificationOrdering and the IsBlocked sort
                                      // cases compare these strings, so an ascending sort places
                                      // "No" before "Yes".
                                      Sono = s.Sono,
                                      Sosno = s.Sosno,
                                      Status = s.Status,
                                      StatusCode = s.StatusCode,
                                      Sdate = s.Sdate,
                                      Edate = s.Edate,
                                      Priority = s.Priority,
                                      CompClass = s.CompClass,
                                      CompDesc = s.CompDesc,
                                      Mfg = s.Mfg,
                                      MfgDesc = s.MfgDesc,
                                      JobCode = s.JobCode,
                                      JobDesc = s.JobDesc,
                                      EquipDesc = s.EquipDesc,
                                      Model = s.Model,
                                      ModelDesc = s.ModelDesc,
                                      ForemanCode = s.ForemanCode,
                                      ForemanName = s.ForemanName,
                                      CustUnit = s.CustUnit,
                                      SerialNo = s.SerialNo,
                                      UnitNo = s.UnitNo,
                                      PrmsDate = s.PrmsDate,
                                      CustCode = s.CustCode,
                                      CustName = s.CustName,
                                      InvToCustCode = s.InvToCustCode,
                                      InvToCustName = s.InvToCustName,
                                      ServCntr = s.ServCntr,
                                      ServCntrDesc = s.ServCntrDesc,
                                      AddressM = s.AddressM,
                                      ApartNo = s.ApartNo,
                                      City = s.City,
                                      State = s.State,
                                      Country = s.Country,
                                      CountyDesc = s.CountyDesc,
                                      Area = s.Area,
                                      ZipCode = s.ZipCode,
                                      AllocatedTechCount = s.AllocatedTechCount,
                                      ActHours = s.ActHours,
                                      EstHours = s.EstHours,
                                      SchHours = s.SchHours,
                                      Boparts = s.Boparts,
                                      Percentage = s.Percentage,
                                      ServPlanning = s.ServPlanning,
                                      SegDesc = s.SegDesc,
                                      Warranty = s.Warranty,
                                      CreationDate = s.CreationDate,
                                      SegCreationDate = s.SegCreationDate,
                                      IsBlockedCredit = s.IsBlockedCredit ? "Yes" : "No",
                                      IsBlockedEstHdr = s.IsBlockedEstHdr ? "Yes" : "No",
                                      IsBlockedEstSeg = s.IsBlockedEstSeg ? "Yes" : "No",
                                      Company = s.Company,
                                      IsGreenAlarm = st != null && st.IsGreenAlarm,
                                      IsYellowAlarm = st != null && st.IsYellowAlarm,
                                      IsRedAlarm = st != null && st.IsRedAlarm,
                                      IsGrayAlarm = st != null && st.IsGrayAlarm,
                                      AlarmJson = st == null ? string.Empty : st.AlarmJson,
                                      TechCode = s.TechCode,
                                      TechName = s.TechName,
                                      IsMonthlyOrder = s.IsMonthlyOrder,
                                      ServiceTypeCode = s.ServiceTypeCode,
                                      ServiceTypeDesc = s.ServiceTypeDesc
                                  });
                }
                else
                {
                    // Has the same shape as the joined projection, with the alarm flags false and
                    // AlarmJson empty. Filters and alarm sorts written against MstSegmentDetails
                    // therefore work on either branch; alarm sorts simply leave every row tied.
                    mstSegData = _context.MstSegmentData.AsNoTracking().Select(s => new MstSegmentDetails
                    {
                        Sono = s.Sono,
                        Sosno = s.Sosno,
                        Status = s.Status,
                        StatusCode = s.StatusCode,
                        Sdate = s.Sdate,
                        Edate = s.Edate,
                        Priority = s.Priority,
                        CompClass = s.CompClass,
                        CompDesc = s.CompDesc,
                        Mfg = s.Mfg,
                        MfgDesc = s.MfgDesc,
                        JobCode = s.JobCode,
                        JobDesc = s.JobDesc,
                        EquipDesc = s.EquipDesc,
                        Model = s.Model,
                        ModelDesc = s.ModelDesc,
                        ForemanCode = s.ForemanCode,
                        ForemanName = s.ForemanName,
                        CustUnit = s.CustUnit,
                        SerialNo = s.SerialNo,
                        UnitNo = s.UnitNo,
                        PrmsDate = s.PrmsDate,
                        CustCode = s.CustCode,
                        CustName = s.CustName,
                        InvToCustCode = s.InvToCustCode,
                        InvToCustName = s.InvToCustName,
                        ServCntr = s.ServCntr,
                        ServCntrDesc = s.ServCntrDesc,
                        AddressM = s.AddressM,
                        ApartNo = s.ApartNo,
                        City = s.City,
                        State = s.State,
                        Country = s.Country,
                        CountyDesc = s.CountyDesc,
                        Area = s.Area,
                        ZipCode = s.ZipCode,
                        AllocatedTechCount = s.AllocatedTechCount,
                        ActHours = s.ActHours,
                        EstHours = s.EstHours,
                        SchHours = s.SchHours,
                        Boparts = s.Boparts,
                        Percentage = s.Percentage,
                        ServPlanning = s.ServPlanning,
                        SegDesc = s.SegDesc,
                        Warranty = s.Warranty,
                        CreationDate = s.CreationDate,
                        SegCreationDate = s.SegCreationDate,
                        IsBlockedCredit = s.IsBlockedCredit ? "Yes" : "No",
                        IsBlockedEstHdr = s.IsBlockedEstHdr ? "Yes" : "No",
                        IsBlockedEstSeg = s.IsBlockedEstSeg ? "Yes" : "No",
                        Company = s.Company,
                        IsGreenAlarm = false,
                        IsYellowAlarm = false,
                        IsRedAlarm = false,
                        IsGrayAlarm = false,
                        AlarmJson = string.Empty,
                        TechCode = s.TechCode,
                        TechName = s.TechName,
                        IsMonthlyOrder = s.IsMonthlyOrder,
                        ServiceTypeCode = s.ServiceTypeCode,
                        ServiceTypeDesc = s.ServiceTypeDesc
                    });
                }

                // The filter is written against the projected MstSegmentDetails. It runs before
                // sorting and counting, so it also narrows totalCount.
                if (filter != null)
                {
                    mstSegData = mstSegData.Where(filter);
                }

                // A non-empty JSON sort list takes precedence, and sortExpressions is then
                // ignored.
                if ((sortAdvLst != null) && (sortAdvLst != string.Empty))
                {
                    // Each element supplies the Column, OrderBy and Value fields that SortAdvList
                    // reads. A malformed string makes the deserializer throw, and the catch below
                    // logs it.
                    List<SrtAdvFilterList> advFltrLst = JsonConvert.DeserializeObject<List<SrtAdvFilterList>>(sortAdvLst);
                    // SortAdvList receives the query typed as IEnumerable, so LINQ to Objects runs
                    // it. The full filtered result is loaded and sorted in memory, and the
                    // counting and paging below then work on that in-memory list.
                    mstSegData = SortAdvList(mstSegData, advFltrLst, tenantCode, currentUser, userSortNotif).AsQueryable();
                }
                else
                {
                    // With no sort instruction at all, rows sort by SchHours ascending, then
                    // Priority ascending, then PrmsDate newest first.
                    if (sortExpressions == null)
                    {
                        mstSegData = mstSegData.OrderBy(n => n.SchHours).ThenBy(n => n.Priority).ThenByDescending(n => n.PrmsDate);
                    }
                    else if (sortExpressions.SortBy.ToString().IndexOf("Sono") != -1)
                    {
                        // The branch is chosen by searching the text of the SortBy expression,
                        // such as "n => n.Sono", for a member name. The checks run in sequence and
                        // the first match wins. A Sono sort always adds Sosno in the same
                        // direction, so the segments of one order stay together in sequence.
                        if (sortExpressions.SortDirection == SortDirection.Ascending)
                        {
                            mstSegData = mstSegData.OrderBy(sortExpressions.SortBy).ThenBy(a => a.Sosno);
                        }
                        else
                        {
                            mstSegData = mstSegData.OrderByDescending(sortExpressions.SortBy).ThenByDescending(a => a.Sosno);
                        }
                    }
                    else if (sortExpressions.SortBy.ToString().IndexOf("IsRedAlarm") != -1)
                    {
                        // Ascending makes red the primary key, then yellow, green and gray, each
                        // false-first. Descending also reverses the key sequence, making gray the
                        // primary key and putting true values first.
                        if (sortExpressions.SortDirection == SortDirection.Ascending)
                        {
                            mstSegData = mstSegData.OrderBy(a => a.IsRedAlarm).ThenBy(a => a.IsYellowAlarm).ThenBy(a => a.IsGreenAlarm).ThenBy(a => a.IsGrayAlarm);
                        }
                        else
                        {
                            mstSegData = mstSegData.OrderByDescending(a => a.IsGrayAlarm).ThenByDescending(a => a.IsGreenAlarm).ThenByDescending(a => a.IsYellowAlarm).ThenByDescending(a => a.IsRedAlarm);
                        }
                    }
                    else if (sortExpressions.SortBy.ToString().IndexOf("IsSortByNotification") != -1)
                    {
                        // This ordering runs in memory and its result is wrapped back with
                        // AsQueryable. If userSortNotif is empty, no ordering is produced, and the
                        // unsorted query is kept.
                        mstSegData = ((IEnumerable<MstSegmentDetails>)NotificationOrdering(mstSegData, userSortNotif, sortExpressions.SortDirection == SortDirection.Ascending ? "asc" : "desc", tenantCode, currentUser) ?? mstSegData).AsQueryable();
                    }
                    else if (sortExpressions.SortBy.ToString().IndexOf("p.ActHours > p.EstHours") != -1)
                    {
                        // This branch matches only when the expression text contains "p.ActHours >
                        // p.EstHours" exactly, including the parameter name p. Rows are first
                        // split by IsMonthlyOrder, mapped to "0" or "1", so non-monthly rows come
                        // first in both directions. Only the second key follows the chosen
                        // direction, and Sono then Sosno ascending break any remaining ties.
                        if (sortExpressions.SortDirection == SortDirection.Ascending)
                        {                            
                            mstSegData = mstSegData.OrderBy(a => a.IsMonthlyOrder == true ? "1" : "0").ThenBy(sortExpressions.SortBy).ThenBy(a => a.Sono).ThenBy(a => a.Sosno);
                        }
                        else
                        {                            
                            mstSegData = mstSegData.OrderBy(a => a.IsMonthlyOrder == true ? "1" : "0").ThenByDescending(sortExpressions.SortBy).ThenBy(a => a.Sono).ThenBy(a => a.Sosno);
                        }
                    }
                    else
                    {
                        // Any other expression is applied as a single key with no tie-breaker.
                        if (sortExpressions.SortDirection == SortDirection.Ascending)
                        {
                            mstSegData = mstSegData.OrderBy(sortExpressions.SortBy);
                        }
                        else
                        {
                            mstSegData = mstSegData.OrderByDescending(sortExpressions.SortBy);
                        }
                    }

                }                

                // On the work-order panel a page holds work orders, not segments. Distinct Sono
                // values are counted and paged, and then every segment of the chosen orders is
                // returned. Example: 60 segments across 30 orders with pageSize 25 give totalCount
                // 30, and page 1 returns all segments of 25 of those orders, which can be far more
                // than 25 rows.
                if (currentPanel == "workorderpanel")
                {
                    // ToList runs the sorted query at this point, and Distinct then works in
                    // memory over the Sono values.
                    var workOrderData = mstSegData.Select(n => n.Sono).ToList().Distinct();
                    totalCount = workOrderData.ToList().Count;
                    // Skip and Take here act on the in-memory list of order numbers, not on
                    // segment rows.
                    workOrderData = workOrderData.Skip((int)((pageNumber.Value - 1) * pageSize.Value)).Take((int)pageSize.Value);
                    // Rows for the chosen orders are not paged again, so all segments of one order
                    // always land on the same page.
                    mstSegData = mstSegData.Where(n => workOrderData.Contains(n.Sono));
                }
                else
                {
                    // Count runs before paging, as its own database query or over the in-memory
                    // list after an in-memory sort, so it reports the full filtered size.
                    totalCount = mstSegData.Count();
                    // Skip is (page − 1) × size. With the defaults, page 1 skips 0 rows and takes
                    // 25.
                    mstSegData = mstSegData.Skip((int)((pageNumber.Value - 1) * pageSize.Value)).Take((int)pageSize.Value);
                }

                // The end entry is written only when the start entry was, because both use the
                // same enableNLog value.
                if (enableNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                // On the database paths this is still an unexecuted query over the context set
                // above, and enumerating it runs the SQL.
                return mstSegData;
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant switch, separate from tracing, so failures
                // can be logged while tracing is off. After logging, the original exception is
                // always rethrown with its stack trace.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), showAlarms, tenantCode, currentUser, groupBy, sortExpressions,
                                    sortAdvLst, totalCount = 0, filter, pageNumber = default, pageSize, currentPanel);
                    }
                    string serializedExceptionData = NLogger.GetSerializedData(ex, string.Empty, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedExceptionData);
                }
                throw;
            }
        }

        /// <summary>
        /// Get SO List - Manual Allocation 
        /// </summary>
        /// <returns></returns>
        public IEnumerable<MstSegmentDetails> GetManualAllocSOS(string tenantCode, string currentUser, Expression<Func<MstSegmentDetails, bool>> filter = null)
        {
            // Only Sono, Sosno and InvToCustName are set on the returned rows; every other field
            // keeps its default value. The result is a deferred query, so it runs when the caller
            // enumerates it, after this method has returned.
            IQueryable<MstSegmentDetails> mstSegData = null;

            try
            {
                // Selects the tenant database before the query is composed, because the query
                // binds to whichever context _context holds at this moment.
                SetContext(tenantCode);
                mstSegData = _context.MstSegmentData.Select(s => new MstSegmentDetails
                {
                    Sono = s.Sono,
                    Sosno = s.Sosno,
                    InvToCustName = s.InvToCustName
                }).AsQueryable();

                // Applied after the projection, so the filter is written against MstSegmentDetails
                // rather than the stored entity.
                if (filter != null)
                {
                    mstSegData = mstSegData.Where(filter);
                }
            }
            catch (Exception ex)
            {
                // This method writes no start or end trace entries, only an exception entry.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser, filter);
                    }
                    string serializedExceptionData = NLogger.GetSerializedData(ex, string.Empty, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedExceptionData);
                }
                throw;
            }
            return mstSegData;
        }

        /// <summary>
        /// Sorts the rows by a list of column instructions. The first entry sets the primary key,
        /// and each later entry adds a tie-breaker with ThenBy in list order. An entry's OrderBy
        /// must be exactly "asc" to sort ascending; any other value sorts descending. For columns
        /// that have both a code and a name, Value "code" picks the code and any other value picks
        /// the name. The sort runs in memory, and the result is materialised with ToList.
        /// </summary>
        public IEnumerable<MstSegmentDetails> SortAdvList(IEnumerable<MstSegmentDetails> mstSegData, List<SrtAdvFilterList> sortList, string tenantCode, string currentUser, List<ColumnUserCustomize> userSortNotif)
        {
            // Stays null until the first switch matches. The list must therefore hold at least one
            // entry whose first column is one of the cases below; otherwise indexing sortList[0]
            // or using the null order throws.
            IOrderedEnumerable<MstSegmentDetails> order = null;
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (enableNLog)
                {
                    // Unlike GetCustom, this method records its parameters in methodInput when
                    // tracing starts.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), mstSegData, sortList, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Only this first entry starts the ordering with OrderBy. The loop below can only
                // extend that ordering, which is why every case there uses ThenBy.
                string sortColumn = sortList[0].Column;
                switch (sortColumn)
                {
                    case "SegCreationDate":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.SegCreationDate) : mstSegData.OrderByDescending(c => c.SegCreationDate);
                        break;
                    case "BOParts":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.Boparts) : mstSegData.OrderByDescending(c => c.Boparts);
                        break;
                    case "Warranty":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.Warranty) : mstSegData.OrderByDescending(c => c.Warranty);
                        break;
                    case "ServPlanning":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.ServPlanning) : mstSegData.OrderByDescending(c => c.ServPlanning);
                        break;
                    case "SOS":
                        // SOS sorts by order number and then by segment number, both in the chosen
                        // direction.
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.Sono).ThenBy(c => c.Sosno) : mstSegData.OrderByDescending(c => c.Sono).ThenByDescending(c => c.Sosno);
                        break;
                    case "Status":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.Status) : mstSegData.OrderByDescending(c => c.Status);
                        break;
                    case "EstHours":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.EstHours) : mstSegData.OrderByDescending(c => c.EstHours);
                        break;
                    case "Customer":
                        // Example: Column "Customer" with OrderBy "desc" and Value "code" sorts by
                        // CustCode descending; with Value "name" or null it sorts by CustName
                        // descending.
                        order = sortList[0].OrderBy == "asc" ? (sortList[0].Value == "code" ? mstSegData.OrderBy(c => c.CustCode) : mstSegData.OrderBy(c => c.CustName)) : (sortList[0].Value == "code" ? mstSegData.OrderByDescending(c => c.CustCode) : mstSegData.OrderByDescending(c => c.CustName));
                        break;
                    case "SDate":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.Sdate) : mstSegData.OrderByDescending(c => c.Sdate);
                        break;
                    case "EDate":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.Edate) : mstSegData.OrderByDescending(c => c.Edate);
                        break;
                    case "Equipment":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.EquipDesc) : mstSegData.OrderByDescending(c => c.EquipDesc);
                        break;
                    case "Unit":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.UnitNo) : mstSegData.OrderByDescending(c => c.UnitNo);
                        break;
                    case "Manuf":
                        order = sortList[0].OrderBy == "asc" ? (sortList[0].Value == "code" ? mstSegData.OrderBy(c => c.Mfg) : mstSegData.OrderBy(c => c.MfgDesc)) : (sortList[0].Value == "code" ? mstSegData.OrderByDescending(c => c.Mfg) : mstSegData.OrderByDescending(c => c.MfgDesc));
                        break;
                    case "Model":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.Model) : mstSegData.OrderByDescending(c => c.Model);
                        break;
                    case "SerialNo":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.SerialNo) : mstSegData.OrderByDescending(c => c.SerialNo);
                        break;
                    case "Job":
                        order = sortList[0].OrderBy == "asc" ? (sortList[0].Value == "code" ? mstSegData.OrderBy(c => c.JobCode) : mstSegData.OrderBy(c => c.JobDesc)) : (sortList[0].Value == "code" ? mstSegData.OrderByDescending(c => c.JobCode) : mstSegData.OrderByDescending(c => c.JobDesc));
                        break;
                    case "Component":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.CompDesc) : mstSegData.OrderByDescending(c => c.CompDesc);
                        break;
                    case "SchHours":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.SchHours) : mstSegData.OrderByDescending(c => c.SchHours);
                        break;
                    case "ActHours":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.ActHours) : mstSegData.OrderByDescending(c => c.ActHours);
                        break;
                    case "InvToCustomer":
                        order = sortList[0].OrderBy == "asc" ? (sortList[0].Value == "code" ? mstSegData.OrderBy(c => c.InvToCustCode) : mstSegData.OrderBy(c => c.InvToCustName)) : (sortList[0].Value == "code" ? mstSegData.OrderByDescending(c => c.InvToCustCode) : mstSegData.OrderByDescending(c => c.InvToCustName));
                        break;
                    case "PrmsDate":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.PrmsDate) : mstSegData.OrderByDescending(c => c.PrmsDate);
                        break;
                    case "Technician":
                        order = sortList[0].OrderBy == "asc" ? (sortList[0].Value == "code" ? mstSegData.OrderBy(c => c.TechCode) : mstSegData.OrderBy(c => c.TechName)) : (sortList[0].Value == "code" ? mstSegData.OrderByDescending(c => c.TechCode) : mstSegData.OrderByDescending(c => c.TechName));
                        break;
                    case "ServCntr":
                        order = sortList[0].OrderBy == "asc" ? (sortList[0].Value == "code" ? mstSegData.OrderBy(c => c.ServCntr) : mstSegData.OrderBy(c => c.ServCntrDesc)) : (sortList[0].Value == "code" ? mstSegData.OrderByDescending(c => c.ServCntr) : mstSegData.OrderByDescending(c => c.ServCntrDesc));
                        break;
                    case "Foreman":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.ForemanName) : mstSegData.OrderByDescending(c => c.ForemanName);
                        break;
                    case "SegDesc":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.SegDesc) : mstSegData.OrderByDescending(c => c.SegDesc);
                        break;
                    case "WorksiteAddr":
                        if (sortList[0].OrderBy == "asc")
                        {
                            order = mstSegData.OrderBy(c => c.AddressM);
                            order = order.OrderBy(c => c.ApartNo);
                            order = order.OrderBy(c => c.Area);
                            order = order.OrderBy(c => c.City);
                            order = order.OrderBy(c => c.County);
                            order = order.OrderBy(c => c.ZipCode);
                            order = order.OrderBy(c => c.State);
                            order = order.OrderBy(c => c.Country);
                        }
                        else
                        {
                            order = mstSegData.OrderByDescending(c => c.AddressM);
                            order = order.OrderByDescending(c => c.ApartNo);
                            order = order.OrderByDescending(c => c.Area);
                            order = order.OrderByDescending(c => c.City);
                            order = order.OrderByDescending(c => c.County);
                            order = order.OrderByDescending(c => c.ZipCode);
                            order = order.OrderByDescending(c => c.State);
                            order = order.OrderByDescending(c => c.Country);
                        }
                        break;
                    case "CustUnit":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.CustUnit) : mstSegData.OrderByDescending(c => c.CustUnit);
                        break;
                    case "Allocated":
                        // Allocated uses SchHours as its key, the same key as the SchHours column.
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.SchHours) : mstSegData.OrderByDescending(c => c.SchHours);
                        break;
                    case "Priority":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.Priority) : mstSegData.OrderByDescending(c => c.Priority);
                        break;
                    case "SOSTextAlarms":
                        // Uses the same alarm key layout as GetCustom. Ascending starts from red,
                        // false-first; descending starts from gray, true-first.
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(a => a.IsRedAlarm).ThenBy(a => a.IsYellowAlarm).ThenBy(a => a.IsGreenAlarm).ThenBy(a => a.IsGrayAlarm) : mstSegData.OrderByDescending(a => a.IsGrayAlarm).ThenByDescending(a => a.IsGreenAlarm).ThenByDescending(a => a.IsYellowAlarm).ThenByDescending(a => a.IsRedAlarm);
                        break;
                    case "Notification":
                        // When the first column is Notification, the notification rules alone
                        // define the primary ordering; with no notification columns the rows
                        // keep their order.
                        order = NotificationOrdering(mstSegData, userSortNotif, sortList[0].OrderBy, tenantCode, currentUser) ?? mstSegData.OrderBy(c => 0);
                        break;
                    case "ActGrtEstHrs":
                        // Same key layout as the ActHours > EstHours branch in GetCustom.
                        // Non-monthly orders come first in both directions, only the hours
                        // comparison follows the direction, and Sono and Sosno ascending break
                        // ties.
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(a => a.IsMonthlyOrder ? "1" : "0").ThenBy(a => a.ActHours > a.EstHours).ThenBy(a => a.Sono).ThenBy(a => a.Sosno) : mstSegData.OrderBy(a => a.IsMonthlyOrder ? "1" : "0").ThenByDescending(a => a.ActHours > a.EstHours).ThenBy(a => a.Sono).ThenBy(a => a.Sosno);
                        break;
                    case "ServiceType":
                        order = sortList[0].OrderBy == "asc" ? (sortList[0].Value == "code" ? mstSegData.OrderBy(c => c.ServiceTypeCode) : mstSegData.OrderBy(c => c.ServiceTypeDesc)) : (sortList[0].Value == "code" ? mstSegData.OrderByDescending(c => c.ServiceTypeCode) : mstSegData.OrderByDescending(c => c.ServiceTypeDesc));
                        break;
                    case "IsBlockedCredit":
                        // IsBlockedCredit holds "Yes" or "No" strings from the projection, so
                        // ascending lists unblocked rows first.
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.IsBlockedCredit) : mstSegData.OrderByDescending(c => c.IsBlockedCredit);
                        break;
                    case "IsBlockedEstHdr":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.IsBlockedEstHdr) : mstSegData.OrderByDescending(c => c.IsBlockedEstHdr);
                        break;
                    case "StartDate":
                        // StartDate and EndDate sort by the same fields as SDate and EDate.
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.Sdate) : mstSegData.OrderByDescending(c => c.Sdate);
                        break;
                    case "EndDate":
                        order = sortList[0].OrderBy == "asc" ? mstSegData.OrderBy(c => c.Edate) : mstSegData.OrderByDescending(c => c.Edate);
                        break;
                }
                // Starts at index 1 because entry 0 already set the primary key. Column names that
                // match no case are skipped and leave the order unchanged. Example: [Status asc,
                // PrmsDate desc] sorts by Status, and rows with equal Status by PrmsDate newest
                // first.
                for (int i = 1; i < sortList.Count; i++)
                {
                    switch (sortList[i].Column)
                    {
                        case "SegCreationDate":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.SegCreationDate) : order.ThenByDescending(c => c.SegCreationDate);
                            break;
                        case "BOParts":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.Boparts) : order.ThenByDescending(c => c.Boparts);
                            break;
                        case "Warranty":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.Warranty) : order.ThenByDescending(c => c.Warranty);
                            break;
                        case "ServPlanning":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.ServPlanning) : order.ThenByDescending(c => c.ServPlanning);
                            break;
                        case "SOS":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.Sono).ThenBy(c => c.Sosno) : order.ThenByDescending(c => c.Sono).ThenByDescending(c => c.Sosno);
                            break;
                        case "Status":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.Status) : order.ThenByDescending(c => c.Status);
                            break;
                        case "EstHours":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.EstHours) : order.ThenByDescending(c => c.EstHours);
                            break;
                        case "Customer":
                            order = sortList[i].OrderBy == "asc" ? (sortList[i].Value == "code" ? order.ThenBy(c => c.CustCode) : order.ThenBy(c => c.CustName)) : (sortList[i].Value == "code" ? order.ThenByDescending(c => c.CustCode) : order.ThenByDescending(c => c.CustName));
                            break;
                        case "SDate":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.Sdate) : order.ThenByDescending(c => c.Sdate);
                            break;
                        case "EDate":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.Edate) : order.ThenByDescending(c => c.Edate);
                            break;
                        case "Equipment":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.EquipDesc) : order.ThenByDescending(c => c.EquipDesc);
                            break;
                        case "Unit":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.UnitNo) : order.ThenByDescending(c => c.UnitNo);
                            break;
                        case "Manuf":
                            order = sortList[i].OrderBy == "asc" ? (sortList[i].Value == "code" ? order.ThenBy(c => c.Mfg) : order.ThenBy(c => c.MfgDesc)) : (sortList[i].Value == "code" ? order.ThenByDescending(c => c.Mfg) : order.ThenByDescending(c => c.MfgDesc));
                            break;
                        case "Model":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.Model) : order.ThenByDescending(c => c.Model);
                            break;
                        case "SerialNo":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.SerialNo) : order.ThenByDescending(c => c.SerialNo);
                            break;
                        case "Job":
                            order = sortList[i].OrderBy == "asc" ? (sortList[i].Value == "code" ? order.ThenBy(c => c.JobCode) : order.ThenBy(c => c.JobDesc)) : (sortList[i].Value == "code" ? order.ThenByDescending(c => c.JobCode) : order.ThenByDescending(c => c.JobDesc));
                            break;
                        case "Component":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.CompDesc) : order.ThenByDescending(c => c.CompDesc);
                            break;
                        case "SchHours":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.SchHours) : order.ThenByDescending(c => c.SchHours);
                            break;
                        case "ActHours":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.ActHours) : order.ThenByDescending(c => c.ActHours);
                            break;
                        case "InvToCustomer":
                            order = sortList[i].OrderBy == "asc" ? (sortList[i].Value == "code" ? order.ThenBy(c => c.InvToCustCode) : order.ThenBy(c => c.InvToCustName)) : (sortList[i].Value == "code" ? order.ThenByDescending(c => c.InvToCustCode) : order.ThenByDescending(c => c.InvToCustName));
                            break;
                        case "PrmsDate":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.PrmsDate) : order.ThenByDescending(c => c.PrmsDate);
                            break;
                        case "Technician":
                            order = sortList[i].OrderBy == "asc" ? (sortList[i].Value == "code" ? order.ThenBy(c => c.TechCode) : order.ThenBy(c => c.TechName)) : (sortList[i].Value == "code" ? order.ThenByDescending(c => c.TechCode) : order.ThenByDescending(c => c.TechName));
                            break;
                        case "ServCntr":
                            order = sortList[i].OrderBy == "asc" ? (sortList[i].Value == "code" ? order.ThenBy(c => c.ServCntr) : order.ThenBy(c => c.ServCntrDesc)) : (sortList[i].Value == "code" ? order.ThenByDescending(c => c.ServCntr) : order.ThenByDescending(c => c.ServCntrDesc));
                            break;
                        case "Foreman":
                            // In tie-breaker position, Foreman honours Value and can sort by
                            // ForemanCode or ForemanName.
                            order = sortList[i].OrderBy == "asc" ? (sortList[i].Value == "code" ? order.ThenBy(c => c.ForemanCode) : order.ThenBy(c => c.ForemanName)) : (sortList[i].Value == "code" ? order.ThenByDescending(c => c.ForemanCode) : order.ThenByDescending(c => c.ForemanName));
                            break;
                        case "SegDesc":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.SegDesc) : order.ThenByDescending(c => c.SegDesc);
                            break;
                        case "WorksiteAddr":
                            if (sortList[i].OrderBy == "asc")
                            {
                                order = order.ThenBy(c => c.AddressM);
                                order = order.ThenBy(c => c.ApartNo);
                                order = order.ThenBy(c => c.Area);
                                order = order.ThenBy(c => c.City);
                                order = order.ThenBy(c => c.County);
                                order = order.ThenBy(c => c.ZipCode);
                                order = order.ThenBy(c => c.State);
                                order = order.ThenBy(c => c.Country);
                            }
                            else
                            {
                                order = order.ThenByDescending(c => c.AddressM);
                                order = order.ThenByDescending(c => c.ApartNo);
                                order = order.ThenByDescending(c => c.Area);
                                order = order.ThenByDescending(c => c.City);
                                order = order.ThenByDescending(c => c.County);
                                order = order.ThenByDescending(c => c.ZipCode);
                                order = order.ThenByDescending(c => c.State);
                                order = order.ThenByDescending(c => c.Country);
                            }
                            break;
                        case "CustUnit":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.CustUnit) : order.ThenByDescending(c => c.CustUnit);
                            break;
                        case "Allocated":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.SchHours) : order.ThenByDescending(c => c.SchHours);
                            break;
                        case "Priority":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.Priority) : order.ThenByDescending(c => c.Priority);
                            break;
                        case "SOSTextAlarms":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(a => a.IsRedAlarm).ThenBy(a => a.IsYellowAlarm).ThenBy(a => a.IsGreenAlarm).ThenBy(a => a.IsGrayAlarm) : order.ThenByDescending(a => a.IsGrayAlarm).ThenByDescending(a => a.IsGreenAlarm).ThenByDescending(a => a.IsYellowAlarm).ThenByDescending(a => a.IsRedAlarm);
                            break;
                        case "Notification":
                            // The current order is passed as nextOrderQuery so that the
                            // notification keys extend it. When no notification column is
                            // recognised, NotificationOrdering returns null and the current order
                            // is kept.
                            order = NotificationOrdering(mstSegData, userSortNotif, sortList[i].OrderBy, tenantCode, currentUser, order) ?? order;
                            break;
                        case "ActGrtEstHrs":
                            // Because this is appended, the monthly split only separates rows that
                            // are already tied on the earlier keys.
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(a => a.IsMonthlyOrder ? "1" : "0").ThenBy(a => a.ActHours > a.EstHours).ThenBy(a => a.Sono).ThenBy(a => a.Sosno) : order.ThenBy(a => a.IsMonthlyOrder ? "1" : "0").ThenByDescending(a => a.ActHours > a.EstHours).ThenBy(a => a.Sono).ThenBy(a => a.Sosno);
                            break;
                        case "ServiceType":
                            order = sortList[i].OrderBy == "asc" ? (sortList[i].Value == "code" ? order.ThenBy(c => c.ServiceTypeCode) : order.ThenBy(c => c.ServiceTypeDesc)) : (sortList[i].Value == "code" ? order.ThenByDescending(c => c.ServiceTypeCode) : order.ThenByDescending(c => c.ServiceTypeDesc));
                            break;
                        case "IsBlockedCredit":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.IsBlockedCredit) : order.ThenByDescending(c => c.IsBlockedCredit);
                            break;
                        case "IsBlockedEstHdr":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.IsBlockedEstHdr) : order.ThenByDescending(c => c.IsBlockedEstHdr);
                            break;
                        case "StartDate":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.Sdate) : order.ThenByDescending(c => c.Sdate);
                            break;
                        case "EndDate":
                            order = sortList[i].OrderBy == "asc" ? order.ThenBy(c => c.Edate) : order.ThenByDescending(c => c.Edate);
                            break;
                    }
                }
                // Enumerating the ordering here performs the sort once and returns a list. When
                // the input is a database query, this is also where that query runs.
                mstSegData = order.ToList();

                if (enableNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }

            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), mstSegData, sortList, tenantCode, currentUser);
                    }
                    string serializedExceptionData = NLogger.GetSerializedData(ex, string.Empty, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedExceptionData);
                }
                throw;
            }
            return mstSegData;
        }

        /// <summary>
        /// Returns the alarm row for one segment, identified by order number and segment number,
        /// from the tenant's database, or null when no row matches.
        /// </summary>
        public MstSegmentTextAlarm GetSegmentTextAlarms(string tenantCode, string soNo, int sosNo, string currentUser)
        {
            MstSegmentTextAlarm mstSegTextAlarmData = null;
            try
            {
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (enableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, soNo, sosNo, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Must run before the lookup so that the query targets this tenant's database.
                SetContext(tenantCode);
                // FirstOrDefault means that if several rows share this Sono and Sosno, only one is
                // returned. Without AsNoTracking, that entity is tracked by the context SetContext
                // just created.
                mstSegTextAlarmData = _context.Set<MstSegmentTextAlarm>().Where(n => n.Sono == soNo && n.Sosno == sosNo).FirstOrDefault();

                if (enableNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, soNo, sosNo, currentUser);
                    }
                    string serializedExceptionData = NLogger.GetSerializedData(ex, string.Empty, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedExceptionData);
                }
                throw;
            }
            return mstSegTextAlarmData;
        }

        /// <summary>
        /// Builds notification-based sort keys from the user's customised columns and returns them
        /// as an ordering over mstSegData. It returns null when no entry is recognised, and callers
        /// replace that null with their own fallback. Without nextOrderQuery, the first recognised
        /// column becomes the primary key and later ones are chained with ThenBy; with
        /// nextOrderQuery, each key is added onto that existing ordering. Every key is a LINQ to
        /// Objects lambda, so the keys are evaluated in memory when the result is enumerated.
        /// </summary>
        public IOrderedEnumerable<MstSegmentDetails> NotificationOrdering(IEnumerable<MstSegmentDetails> mstSegData, List<ColumnUserCustomize> userSortNotif
            , string sortOrder, string tenantCode, string currentUser, IOrderedEnumerable<MstSegmentDetails> nextOrderQuery = null)
        {
            // Stays null until a recognised column appears, and that null is what the method
            // returns for an empty list or one with no known names.
            IOrderedEnumerable<MstSegmentDetails> tempOrderQuery = null;

            try
            {
                // Uses the CALL_FROM_ESCHTR trace source instead of CALL_FROM_COMMON, which the
                // other methods here use.
                bool enableNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (enableNLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), mstSegData, userSortNotif, sortOrder, tenantCode, currentUser, nextOrderQuery);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                bool isNewOrderByExists = false;
                // sortOrder does not flip each key's direction; it sets the sequence in which the
                // columns are applied. "asc" takes userSortNotif as given, and any other value
                // reorders it by ColumnOrder descending. Example: with backorderparts at
                // ColumnOrder 1 and blockedforcredit at 2, "desc" makes credit-blocked rows the
                // primary key and Boparts the tie-breaker.
                foreach (ColumnUserCustomize customize in (sortOrder == "asc" ? userSortNotif : userSortNotif.OrderByDescending(x => x.ColumnOrder).ToList()))
                {
                    // Column names are compared case-insensitively through ToLower. Names that are
                    // not recognised are skipped, and isNewOrderByExists is set only once an
                    // ordering exists.
                    switch (customize.ColumnName.ToLower())
                    {
                        case "backorderparts":
                            // Descending order puts the highest Boparts values first.
                            tempOrderQuery = (nextOrderQuery != null) ? nextOrderQuery.ThenByDescending(a => a.Boparts) :
                                                isNewOrderByExists ? tempOrderQuery.ThenByDescending(a => a.Boparts) :
                                                mstSegData.OrderByDescending(a => a.Boparts);
                            break;
                        case "warrantyexpnotif":
                            // Rows whose Warranty is "active" or "inactive" in any letter case
                            // sort ahead of the rest, because a descending sort on a bool puts
                            // true first.
                            tempOrderQuery = (nextOrderQuery != null) ? nextOrderQuery.ThenByDescending(a => a.Warranty.ToLower() == "active" || a.Warranty.ToLower() == "inactive") :
                                                isNewOrderByExists ? tempOrderQuery.ThenByDescending(a => a.Warranty.ToLower() == "active" || a.Warranty.ToLower() == "inactive") :
                                                mstSegData.OrderByDescending(a => a.Warranty.ToLower() == "active" || a.Warranty.ToLower() == "inactive");
                            break;
                        case "servplandtupcomingoverdue":
                            // The key is true for a planning date after 1 January 1970 that is not
                            // today's UTC date. Future and past dates therefore sort ahead of
                            // today's date and of dates on or before 1970. DateTime.UtcNow is read
                            // each time a key is evaluated, during enumeration.
                            tempOrderQuery = (nextOrderQuery != null) ? nextOrderQuery.ThenByDescending(a => a.ServPlanning.Date > new DateTime(1970, 1, 1) && (a.ServPlanning.Date > DateTime.UtcNow.Date || a.ServPlanning.Date < DateTime.UtcNow.Date)) :
                                                isNewOrderByExists ? tempOrderQuery.ThenBy(a => a.ServPlanning.Date > new DateTime(1970,1,1) && (a.ServPlanning.Date > DateTime.UtcNow.Date || a.ServPlanning.Date < DateTime.UtcNow.Date)) :
                                                mstSegData.OrderByDescending(a => a.ServPlanning.Date > new DateTime(1970, 1, 1) && (a.ServPlanning.Date > DateTime.UtcNow.Date || a.ServPlanning.Date < DateTime.UtcNow.Date));
                            break;
                        case "promisedateexpired":
                            // A promise date counts as expired when it is after 1 January 1970 and
                            // before today's UTC date, and those rows come first. Example: a
                            // promise date of yesterday is expired, while one of today is not.
                            tempOrderQuery = (nextOrderQuery != null) ? nextOrderQuery.ThenByDescending(a => a.PrmsDate.Date > Convert.ToDateTime("01/01/1970").Date && a.PrmsDate.Date < DateTime.UtcNow.Date) :
                                                isNewOrderByExists ? tempOrderQuery.ThenByDescending(a => a.PrmsDate.Date > Convert.ToDateTime("01/01/1970").Date && a.PrmsDate.Date < DateTime.UtcNow.Date) :
                                                mstSegData.OrderByDescending(a => a.PrmsDate.Date > Convert.ToDateTime("01/01/1970").Date && a.PrmsDate.Date < DateTime.UtcNow.Date);
                            break;
                        case "blockedforcredit":
                            // Compares against the "Yes" and "No" strings produced by GetCustom's
                            // projection. When this column starts a new ordering, blocked rows
                            // come first.
                            tempOrderQuery = (nextOrderQuery != null) ? nextOrderQuery.ThenBy(a => a.IsBlockedCredit.ToLower() == "yes") :
                                                isNewOrderByExists ? tempOrderQuery.ThenByDescending(a => a.IsBlockedCredit.ToLower() == "yes") :
                                                mstSegData.OrderByDescending(a => a.IsBlockedCredit.ToLower() == "yes");
                            break;
                        case "blockedforestimate":
                            // Tests the segment-level estimate flag IsBlockedEstSeg, not
                            // IsBlockedEstHdr.
                            tempOrderQuery = (nextOrderQuery != null) ? nextOrderQuery.ThenByDescending(a => a.IsBlockedEstSeg.ToLower() == "yes") :
                                                isNewOrderByExists ? tempOrderQuery.ThenByDescending(a => a.IsBlockedEstSeg.ToLower() == "yes") :
                                                mstSegData.OrderByDescending(a => a.IsBlockedEstSeg.ToLower() == "yes");
                            break;
                    }
                    // This flag is set once an ordering exists, so every recognised entry after
                    // that is chained onto tempOrderQuery.
                    isNewOrderByExists = tempOrderQuery != null;
                }

            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown, so callers never receive a partial
                // ordering.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), mstSegData, userSortNotif, sortOrder, tenantCode, currentUser, nextOrderQuery);
                    }
                    string serializedExceptionData = NLogger.GetSerializedData(ex, string.Empty, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedExceptionData);
                }
                throw;
            }

            // Callers treat a null result as no notification ordering and keep the order they
            // already had.
            return tempOrderQuery;
        }
    }
}
