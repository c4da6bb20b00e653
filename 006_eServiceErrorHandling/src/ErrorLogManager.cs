/*
 * Stores exceptions that callers report in a per-tenant exception table and maps each one to the
 * tenant's custom error message shown to the user. It also lists stored logs with field filters,
 * sorting and paging, and deletes logs in a date range. Add, GetErrorLog and PurgeArchiveErrorLogs
 * share one pattern: check whether tracing is on for the tenant and user, log a start entry, do
 * the work, log an end entry, and on any exception log its details and rethrow. GetCustomError,
 * the request overload of GetErrorLog and GetErrorLogsByLogId only reshape their input and
 * delegate to Add or the paged GetErrorLog.
 */
using eService.Common;
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Master;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace eService.ErrorHandling
{
    /// <summary>
    /// Holds no per-request state other than methodInput. Every data call passes the tenant code
    /// on, so one instance can serve several tenants.
    /// </summary>
    public class ErrorLogManager
    {
        #region variable declaration
        /// <summary>
        /// Repository for stored exception rows. Add inserts into it, GetErrorLog reads pages from
        /// it, and PurgeArchiveErrorLogs reads and deletes through it, each time with the request's
        /// tenant code.
        /// </summary>
        private GenericRepository<TrnExceptionHandling> _repoExc;
        /// <summary>
        /// Used here only to build the NLogger in the constructor; no method of this class reads it
        /// afterwards.
        /// </summary>
        private readonly IDistributedCache _distributedCache;

        /// <summary>
        /// Serialized parameters of the call being traced. It is instance state, so it keeps the
        /// value from the last call that set it. The catch blocks compute it again only when it is
        /// still empty.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source argument of every AddLogDetails call this class makes, so all its
        /// trace entries carry the same source tag.
        /// </summary>
        private string source = "BAL";
        #endregion

        #region constructors
        /// <summary> <c>API</c> constructor
        /// initialize the all variable related to API
        /// </summary>
        public ErrorLogManager(GenericRepository<TrnExceptionHandling> repoExc, IDistributedCache distributedCache)
        {
            try
            {
                _repoExc = repoExc;
                _distributedCache = distributedCache;
                // The NLogger instance is not stored; every later logging call in this class goes
                // to static NLogger members.
                NLogger nlogger = new NLogger(_distributedCache);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region AddingErrorLogs
        /// <summary>
        /// AddingErrorLogs usage is to add error logs in database.
        /// </summary>
        public CustomError Add(ExceptionHandling exc)
        {
            try
            {
                // Tracing needs both checks to pass: logging enabled for the tenant's "api"
                // channel, and user tracing for the creator under CALL_FROM_COMMON. The && stops
                // early, so the user check is not called when the first check fails.
                bool bIsNLogAllowed = NLogger.CheckEnableNLog(exc.TenantCode, "api") && NLogger.CheckUserTraceNLog(exc.TenantCode, exc.CreatedBy, LoggingConstants.CALL_FROM_COMMON);
                if (bIsNLogAllowed)
                {
                    // Reflection on the running method pairs its parameter names with the passed
                    // values; here that is only exc.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), exc);
                    // The entry is named "ErrorLogManager.Add", built from the declaring type and
                    // method name so it matches the end and exception entries below.
                    NLogger.AddLogDetails(exc.TenantCode, exc.CreatedBy, string.Concat(MethodBase.GetCurrentMethod().DeclaringType.Name, ".", MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // Stays an empty CustomError when the tenant has no custom errors. In that case
                // nothing is inserted and this empty object is returned.
                CustomError objCustomError = new CustomError();
                // The copy takes the caller's fields one by one. ExceptionHandlingId and
                // TenantCode are not copied; the tenant code goes to Insert separately.
                TrnExceptionHandling objExceptionHandling = new TrnExceptionHandling();
                objExceptionHandling.ErrorId = exc.ErrorId;
                objExceptionHandling.Referrer = exc.Referrer;
                objExceptionHandling.Source = exc.Source;
                objExceptionHandling.Message = exc.Message;
                objExceptionHandling.StackTrace = exc.StackTrace;
                objExceptionHandling.ExceptionType = exc.ExceptionType;
                objExceptionHandling.RequestData = exc.RequestData;
                objExceptionHandling.ProcedureName = exc.ProcedureName;
                objExceptionHandling.SystemErrorCode = exc.SystemErrorCode;
                objExceptionHandling.BrowserDetails = exc.BrowserDetails;
                objExceptionHandling.Company = exc.Company;
                objExceptionHandling.ServiceCenter = exc.ServiceCenter;
                objExceptionHandling.UserTimezone = exc.UserTimezone;
                objExceptionHandling.TargetSite = exc.TargetSite;
                objExceptionHandling.CreatedOn = exc.CreatedOn;
                objExceptionHandling.CreatedBy = exc.CreatedBy;

                // The custom-error repository gets its own context, set up for the exception's
                // tenant by ConnectionSetting.SetContext, and is separate from _repoExc.
                CustomErrorManager objCustomErrorManager = new CustomErrorManager(new GenericRepository<MstCustomError>(new ConnectionSetting().SetContext(exc.TenantCode)));
                // Loads the tenant's whole custom error list, read as the creating user; the
                // matching below is done in memory.
                List<CustomError> customErrors = objCustomErrorManager.GetCustomErrors(exc.TenantCode, exc.CreatedBy);
                if (customErrors != null && customErrors.Count > 0)
                {
                    // An empty or null system error code counts as absent and takes the "999"
                    // branch.
                    if (!string.IsNullOrEmpty(exc.SystemErrorCode))
                    {
                        // SingleOrDefault throws when more than one custom error's SystemErrorCode
                        // lists the incoming code. Each listed code is compared whole, so code
                        // "12" does not match "112" or "120".
                        objCustomError = customErrors.Where(x => ListsCode(x.SystemErrorCode, exc.SystemErrorCode)).SingleOrDefault();
                    }
                    else
                    {
                        // Without a system error code the lookup falls back to the custom error
                        // whose SystemErrorCode lists "999". As above, two such entries make
                        // SingleOrDefault throw.
                        objCustomError = customErrors.Where(x => ListsCode(x.SystemErrorCode, "999")).SingleOrDefault();
                    }

                    // Reached when no custom error lists the code. For example, SystemErrorCode
                    // "500" with entries listing only "400,404" lands here. The row is stored with
                    // the caller's ErrorId, and the user gets the generic code 999 message.
                    if (objCustomError == null)
                    {
                        objExceptionHandling = _repoExc.Insert(objExceptionHandling, exc.TenantCode, string.Empty);
                        objCustomError = new CustomError() { ErrorCode = 999, ErrorDescription = "Something went wrong.Please contact system administrator." };
                    }
                    else
                    {
                        // On a match the stored row's ErrorId is replaced by the custom error's
                        // id, so the log links to the message that was shown. For example, a
                        // custom error with ErrorId 7 that lists "500" stores the row with ErrorId
                        // 7.
                        objExceptionHandling.ErrorId = objCustomError.ErrorId;
                        // Insert returns the stored entity, which replaces the local copy; Add
                        // returns only objCustomError.
                        objExceptionHandling = _repoExc.Insert(objExceptionHandling, exc.TenantCode, string.Empty);
                    }
                }

                // The end entry uses the flag computed at entry, so start and end entries are
                // written as a pair.
                if (bIsNLogAllowed)
                {
                    NLogger.AddLogDetails(exc.TenantCode, exc.CreatedBy, string.Concat(MethodBase.GetCurrentMethod().DeclaringType.Name, ".", MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                return objCustomError;
            }
            catch (Exception ex)
            {
                // Exception logging has its own switch, CheckExceptionNLog, with no user-trace
                // check. A failure can therefore be logged even when start and end tracing were
                // off.
                if (NLogger.CheckExceptionNLog(exc.TenantCode, "api"))
                {
                    // When tracing was off at entry, methodInput was never set in this call, so
                    // the parameters are serialized here for the exception entry.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), exc);
                    }
                    string serializedException = NLogger.GetSerializedData(ex, exc.CreatedBy, "", "", "");
                    NLogger.AddLogDetails(exc.TenantCode, exc.CreatedBy, string.Concat(MethodBase.GetCurrentMethod().DeclaringType.Name, ".", MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedException);
                }
                // A bare throw keeps the original stack trace for the caller after logging.
                throw;
            }
        }
        #endregion

        #region GetCustomError
        /// <summary>
        /// Stores the exception and gives the custom error the user is shown for it (see Add).
        /// </summary>
        public CustomError GetCustomError(ExceptionHandling exc)
        {
            return Add(exc);
        }
        #endregion

        #region GetErrorLogs
        /// <summary>
        /// GetErrorLogs usage is to get the list of error logs available in database.
        /// </summary>
        public ErrorHandlingResponse GetErrorLog(int pageNumber, int pageSize, string sortBy, string sortOrder, ExceptionHandling exc)
        {
            try
            {
                // Same trace gate as in Add: tenant "api" logging and user tracing under
                // CALL_FROM_COMMON for exc.CreatedBy.
                bool bIsNLogAllowed = NLogger.CheckEnableNLog(exc.TenantCode, "api") && NLogger.CheckUserTraceNLog(exc.TenantCode, exc.CreatedBy, LoggingConstants.CALL_FROM_COMMON);
                if (bIsNLogAllowed)
                {
                    // All five parameters, including the search criteria, go into the trace entry
                    // in declaration order.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), pageNumber, pageSize, sortBy, sortOrder, exc);
                    NLogger.AddLogDetails(exc.TenantCode, exc.CreatedBy, string.Concat(MethodBase.GetCurrentMethod().DeclaringType.Name, ".", MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                List<TrnExceptionHandling> errors = new List<TrnExceptionHandling>();
                // PredicateBuilder.True starts with a filter that matches every row. Each
                // criterion set on exc below is ANDed on, so an exc with nothing set lists all the
                // tenant's logs.
                var predicateFilter = PredicateBuilder.True<TrnExceptionHandling>();
                if (exc != null)
                {
                    // Id 0 means "any id". GetErrorLogsByLogId relies on a non-zero id here to
                    // narrow the result to one log.
                    if (exc.ExceptionHandlingId != 0)
                    {
                        predicateFilter = predicateFilter.And(d => d.ExceptionHandlingId == exc.ExceptionHandlingId);
                    }
                    if (!string.IsNullOrEmpty(exc.Referrer))
                    {
                        // Text fields match by substring. For example, Referrer "orders" matches a
                        // stored "/api/orders/5".
                        predicateFilter = predicateFilter.And(d => d.Referrer.Contains(exc.Referrer));
                    }
                    if (!string.IsNullOrEmpty(exc.Source))
                    {
                        predicateFilter = predicateFilter.And(d => d.Source.Contains(exc.Source));
                    }
                    if (!string.IsNullOrEmpty(exc.Message))
                    {
                        predicateFilter = predicateFilter.And(d => d.Message.Contains(exc.Message));
                    }
                    if (!string.IsNullOrEmpty(exc.StackTrace))
                    {
                        predicateFilter = predicateFilter.And(d => d.StackTrace.Contains(exc.StackTrace));
                    }
                    if (!string.IsNullOrEmpty(exc.ExceptionType))
                    {
                        predicateFilter = predicateFilter.And(d => d.ExceptionType.Contains(exc.ExceptionType));
                    }
                    if (!string.IsNullOrEmpty(exc.ProcedureName))
                    {
                        predicateFilter = predicateFilter.And(d => d.ProcedureName.Contains(exc.ProcedureName));
                    }
                    if (!string.IsNullOrEmpty(exc.RequestData))
                    {
                        predicateFilter = predicateFilter.And(d => d.RequestData.Contains(exc.RequestData));
                    }
                    if (!string.IsNullOrEmpty(exc.SystemErrorCode))
                    {
                        predicateFilter = predicateFilter.And(d => d.SystemErrorCode.Contains(exc.SystemErrorCode));
                    }
                    if (!string.IsNullOrEmpty(exc.BrowserDetails))
                    {
                        predicateFilter = predicateFilter.And(d => d.BrowserDetails.Contains(exc.BrowserDetails));
                    }
                    if (!string.IsNullOrEmpty(exc.Company))
                    {
                        // Company must match exactly after trimming both sides, with case kept.
                        // ServiceCenter and UserTimezone below also compare trimmed values but
                        // ignore case by lower-casing both sides.
                        predicateFilter = predicateFilter.And(d => d.Company.Trim() == exc.Company.Trim());
                    }
                    if (!string.IsNullOrEmpty(exc.ServiceCenter))
                    {
                        predicateFilter = predicateFilter.And(d => d.ServiceCenter.Trim().ToLower() == exc.ServiceCenter.Trim().ToLower());
                    }
                    if (!string.IsNullOrEmpty(exc.UserTimezone))
                    {
                        predicateFilter = predicateFilter.And(d => d.UserTimezone.Trim().ToLower() == exc.UserTimezone.Trim().ToLower());
                    }
                    if (!string.IsNullOrEmpty(exc.TargetSite))
                    {
                        predicateFilter = predicateFilter.And(d => d.TargetSite.Contains(exc.TargetSite));
                    }
                }

                // With no sortBy, or a name not in the switch, the page is ordered newest first by
                // CreatedOn.
                SortExpression<TrnExceptionHandling> sortExpression = new SortExpression<TrnExceptionHandling>(p => p.CreatedOn, ListSortDirection.Descending);
                if (sortBy != null)
                {
                    // The column name is trimmed and lower-cased, so " ErrorId" selects the
                    // errorid case. In every case only a sortOrder of "asc" (after the same trim
                    // and lower-casing) sorts ascending; "ASC " is ascending, while "desc", "up"
                    // or "" are descending. A known sortBy needs a non-null sortOrder, because
                    // Trim is called on it.
                    switch (sortBy.Trim().ToLower())
                    {
                        case "errorid":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.ErrorId, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.ErrorId, ListSortDirection.Descending);
                            break;
                        case "referrer":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.Referrer, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.Referrer, ListSortDirection.Descending);
                            break;
                        case "source":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.Source, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.Source, ListSortDirection.Descending);
                            break;
                        case "message":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.Message, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.Message, ListSortDirection.Descending);
                            break;
                        case "stacktrace":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.StackTrace, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.StackTrace, ListSortDirection.Descending);
                            break;
                        case "exceptiontype":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.ExceptionType, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.ExceptionType, ListSortDirection.Descending);
                            break;
                        case "procedurename":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.ProcedureName, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.ProcedureName, ListSortDirection.Descending);
                            break;
                        case "requestdata":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.RequestData, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.RequestData, ListSortDirection.Descending);
                            break;
                        case "createdon":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.CreatedOn, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.CreatedOn, ListSortDirection.Descending);
                            break;
                        case "createdby":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.CreatedBy, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.CreatedBy, ListSortDirection.Descending);
                            break;
                        case "modifiedon":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.ModifiedOn, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.ModifiedOn, ListSortDirection.Descending);
                            break;
                        case "modifiedby":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.ModifiedBy, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.ModifiedBy, ListSortDirection.Descending);
                            break;
                        case "systemerrorcode":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.SystemErrorCode, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.SystemErrorCode, ListSortDirection.Descending);
                            break;
                        case "browserdetails":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.BrowserDetails, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.BrowserDetails, ListSortDirection.Descending);
                            break;
                        case "company":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.Company, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.Company, ListSortDirection.Descending);
                            break;
                        case "servicecenter":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.ServiceCenter, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.ServiceCenter, ListSortDirection.Descending);
                            break;
                        case "usertimezone":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.UserTimezone, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.UserTimezone, ListSortDirection.Descending);
                            break;
                        case "targetsite":
                            sortExpression = (sortOrder.Trim().ToLower() == "asc") ? new SortExpression<TrnExceptionHandling>(p => p.TargetSite, ListSortDirection.Ascending) : new SortExpression<TrnExceptionHandling>(p => p.TargetSite, ListSortDirection.Descending);
                            break;
                    }
                }

                int totalRecords;
                // The repository applies the filter, sort and page and reports the total match
                // count through the out parameter. TotalCount is the count before paging, so a
                // caller can work out the number of pages.
                errors = _repoExc.Get(exc.TenantCode, exc.CreatedBy, sortExpression, out totalRecords, predicateFilter, pageNumber, pageSize).ToList();

                // The response echoes the paging, sort and criteria it was given, so a client can
                // ask for the next page by changing only PageIndex.
                ErrorHandlingResponse response = new ErrorHandlingResponse
                {
                    PageIndex = pageNumber,
                    PageSize = pageSize,
                    Sorting = sortBy,
                    SortOrder = sortOrder,
                    TotalCount = totalRecords,
                    SearchCriteria = exc
                };
                // When the page is empty, ErrorLogs is never assigned; callers see it unset rather
                // than as an empty list.
                if (errors != null && errors.Count() > 0)
                {
                    // Rows are mapped back to the transfer model. TenantCode comes from the
                    // request, because the stored row is not read for it.
                    response.ErrorLogs = errors.Select(a => new ExceptionHandling()
                    {
                        ExceptionHandlingId = a.ExceptionHandlingId,
                        ErrorId = a.ErrorId,
                        Referrer = a.Referrer,
                        Source = a.Source,
                        Message = a.Message,
                        StackTrace = a.StackTrace,
                        ExceptionType = a.ExceptionType,
                        ProcedureName = a.ProcedureName,
                        RequestData = a.RequestData,
                        CreatedOn = a.CreatedOn,
                        CreatedBy = a.CreatedBy,
                        ModifiedOn = a.ModifiedOn,
                        ModifiedBy = a.ModifiedBy,
                        SystemErrorCode = a.SystemErrorCode,
                        TenantCode = exc.TenantCode,
                        Company = a.Company,
                        ServiceCenter = a.ServiceCenter,
                        UserTimezone = a.UserTimezone,
                        BrowserDetails = a.BrowserDetails,
                        TargetSite = a.TargetSite
                    }).ToList();
                }
                // Closes the start entry written above, under the same flag.
                if (bIsNLogAllowed)
                {
                    NLogger.AddLogDetails(exc.TenantCode, exc.CreatedBy, string.Concat(MethodBase.GetCurrentMethod().DeclaringType.Name, ".", MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                return response;
            }
            catch (Exception ex)
            {
                // Exceptions are logged under CheckExceptionNLog alone, as in Add, and rethrown
                // unchanged.
                if (NLogger.CheckExceptionNLog(exc.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        // Recomputes the five-parameter input only when it was not filled at
                        // entry.
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), pageNumber, pageSize, sortBy, sortOrder, exc);
                    }
                    string serializedException = NLogger.GetSerializedData(ex, exc.CreatedBy, "", "", "");
                    NLogger.AddLogDetails(exc.TenantCode, exc.CreatedBy, string.Concat(MethodBase.GetCurrentMethod().DeclaringType.Name, ".", MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedException);
                }
                throw;
            }
        }
        #endregion

        #region GetErrorLogs by request
        /// <summary>
        /// The page PageIndex (from 1) of PageSize error logs that match SearchCriteria, sorted by
        /// Sorting and SortOrder (see GetErrorLog above).
        /// </summary>
        public ErrorHandlingResponse GetErrorLog(ErrorHandlingRequest req)
        {
            return GetErrorLog(req.PageIndex, req.PageSize, req.Sorting, req.SortOrder, req.SearchCriteria);
        }
        #endregion

        #region GetErrorLogsByLogId
        /// <summary>
        /// The error log of the id in the key LogId (keys TenantCode, CurrentUser); ErrorLogs stays
        /// unset when there is none of that id.
        /// </summary>
        public ErrorHandlingResponse GetErrorLogsByLogId(Dictionary<string, string> dictionary)
        {
            // The three keys must all be present, or the indexer throws KeyNotFoundException.
            // LogId must convert to an int; a null value converts to 0, which applies no id
            // filter. Page number and size are passed as 0 and sortBy as null, so the default
            // CreatedOn descending order applies.
            return GetErrorLog(0, 0, null, null, new ExceptionHandling { ExceptionHandlingId = Convert.ToInt32(dictionary["LogId"]), TenantCode = dictionary["TenantCode"], CreatedBy = dictionary["CurrentUser"] });
        }
        #endregion

        #region PurgeArchiveErrorLogs
        /// <summary>
        /// Deletes the error logs logged up to SearchCriteria.ToDate (and from FromDate on, when it is
        /// given) and returns how many; without a ToDate none is deleted.
        /// </summary>
        public int PurgeArchiveErrorLogs(ErrorHandlingRequest req)
        {
            // Every step reads the tenant, user and date range from SearchCriteria.
            ExceptionHandling exc = req.SearchCriteria;
            try
            {
                // Unlike the other methods, tracing here checks CurrentUser rather than CreatedBy,
                // under CALL_FROM_ESCHTR.
                bool bIsNLogAllowed = NLogger.CheckEnableNLog(exc.TenantCode, "api") && NLogger.CheckUserTraceNLog(exc.TenantCode, exc.CurrentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (bIsNLogAllowed)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(exc.TenantCode, exc.CurrentUser, string.Concat(MethodBase.GetCurrentMethod().DeclaringType.Name, ".", MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                int purgedLogs = 0;
                // ToDate is required. Without it the method deletes nothing and returns 0, even if
                // FromDate is set.
                if (exc.ToDate != null)
                {
                    // The nullable dates are copied into plain DateTime locals, and the filter
                    // expressions capture those values.
                    DateTime toDate = exc.ToDate.Value;
                    // Both bounds are inclusive. For example, a ToDate at midnight keeps rows
                    // created later that same day, while a row created exactly at midnight is
                    // deleted.
                    var predicateFilter = PredicateBuilder.True<TrnExceptionHandling>().And(d => d.CreatedOn <= toDate);
                    // Without FromDate the range is open at the start, so every log up to ToDate
                    // goes.
                    if (exc.FromDate != null)
                    {
                        DateTime fromDate = exc.FromDate.Value;
                        predicateFilter = predicateFilter.And(d => d.CreatedOn >= fromDate);
                    }
                    // All matching rows are loaded into memory before deletion, so a wide range
                    // loads every matching row at once.
                    List<TrnExceptionHandling> errors = _repoExc.GetWithFilter(exc.TenantCode, exc.CurrentUser, predicateFilter).ToList();
                    _repoExc.DeleteRange(errors, exc.TenantCode);
                    // The returned count is the number of rows loaded and handed to DeleteRange.
                    purgedLogs = errors.Count;
                }

                // The end entry is written only after the delete has returned, so it is missing
                // when DeleteRange throws.
                if (bIsNLogAllowed)
                {
                    NLogger.AddLogDetails(exc.TenantCode, exc.CurrentUser, string.Concat(MethodBase.GetCurrentMethod().DeclaringType.Name, ".", MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return purgedLogs;
            }
            catch (Exception ex)
            {
                // On failure the exception is logged with CurrentUser, matching the start entry,
                // and then rethrown.
                if (NLogger.CheckExceptionNLog(exc.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), req);
                    }
                    string serializedException = NLogger.GetSerializedData(ex, exc.CurrentUser, "", "", "");
                    NLogger.AddLogDetails(exc.TenantCode, exc.CurrentUser, string.Concat(MethodBase.GetCurrentMethod().DeclaringType.Name, ".", MethodBase.GetCurrentMethod().Name), LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedException);
                }
                throw;
            }
        }

        /// <summary>
        /// True when the comma-separated list of system error codes holds the code as a whole
        /// entry, so "12" is not found in "112,120".
        /// </summary>
        private static bool ListsCode(string systemErrorCodes, string code)
        {
            // Each comma-separated entry is trimmed before the whole-value comparison, and so is
            // the code. For example, "500, 501" lists " 501", while "12" is not found in "112".
            // Both strings must be non-null, because Split and Trim are called on them.
            return systemErrorCodes.Split(',').Select(c => c.Trim()).Contains(code.Trim());
        }
        #endregion
    }
}
