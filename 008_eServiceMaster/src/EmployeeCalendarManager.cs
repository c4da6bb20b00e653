/*
 * Lists, creates, edits, soft-deletes and overlap-checks the leave rows of employees, mapping each
 * MstEmployeeCalendar to the EmployeeCalendarSetup view through ToSetup. Save and Update run the
 * same two checks in order. First, the end must not lie before the start; only then does
 * IsDuplicate look for another live leave of the same employee and company that touches any of the
 * same days. A write happens only when both checks pass, and each write is followed by removing
 * the company's cached leave key so the next reader loads fresh rows. Each public method wraps its
 * work in the same trace, log-on-exception and rethrow sequence and shares the methodInput field.
 */
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using eService.Model.Master;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace eService.Master
{
    /// <summary>
    /// The leave of employees (MstEmployeeCalendar), the rows scheduling reads as EmployeeLeave.
    /// Every write removes scheduling's cached leave ("EmpLeaves" + tenant + company). Leave types
    /// are the active MstEnumData rows of the key "LeaveType". A leave that has not ended yet is
    /// editable.
    /// </summary>
    public class EmployeeCalendarManager
    {
        private readonly GenericRepository<MstEmployeeCalendar> _repoEmployeeCalendar;
        private readonly GenericRepository<MstEnumData> _repoEnumData;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// This is an instance field shared by every method of one manager. The catch blocks reuse
        /// the text a trace step stored and build it only while the field is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        private string source = "BAL";

        public EmployeeCalendarManager(GenericRepository<MstEmployeeCalendar> repoEmployeeCalendar, GenericRepository<MstEnumData> repoEnumData, IDistributedCache distributedCache)
        {
            _repoEmployeeCalendar = repoEmployeeCalendar;
            _repoEnumData = repoEnumData;
            _distributedCache = distributedCache;
            // The logger instance is not kept; every method below calls NLogger's static members.
            new NLogger(_distributedCache);
        }

        /// <summary>
        /// One page of the company's leave. Keys: TenantCode, CurrentUser, Company, ServiceCenter
        /// (comma separated, may quote its codes; empty: all), Type (empty: all), PageIndex,
        /// PageSize (0 or empty: every row), SortBy (an EmployeeCalendarSetup property, FromDate
        /// when empty), SortOrder ("desc" sorts descending).
        /// </summary>
        public ListEmployeeCalendar getAllEmployeeLeaves(Dictionary<string, string> reqDictionary)
        {
            // A missing key makes the dictionary indexer throw KeyNotFoundException. These two
            // reads sit before the try, so that failure is not logged.
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                // The && short-circuits, so the per-user check runs only when API logging is
                // enabled for the tenant.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Company, ServiceCenter and Type must be present even when empty. An empty
                // ServiceCenter or Type widens the filter rather than matching empty values.
                string company = reqDictionary["Company"];
                string serviceCenter = reqDictionary["ServiceCenter"];
                string type = reqDictionary["Type"];
                // The list is built once for the filter below. When serviceCenter is empty, the
                // first test in the filter already passes and scList is not consulted.
                List<string> scList = ListPaging.SplitServiceCenters(serviceCenter);
                // Deleted leave is skipped and the company must match exactly. ToList loads the
                // rows before ToSetup maps them, so the mapping and its IsEditable date test run
                // in memory.
                List<EmployeeCalendarSetup> leaves = _repoEmployeeCalendar.GetWithFilter(tenantCode, currentUser, c => !c.IsDelete && c.Company == company
                    && (string.IsNullOrEmpty(serviceCenter) || scList.Contains(c.ServiceCenter)) && (string.IsNullOrEmpty(type) || c.Type == type)).ToList()
                    .Select(c => ToSetup(c, tenantCode)).ToList();

                string sortBy = reqDictionary["SortBy"];
                // Empty page values become 0, which the documented contract treats as no paging.
                // Text that is not a number makes Convert.ToInt32 throw FormatException, which is
                // logged and rethrown below.
                int page = string.IsNullOrEmpty(reqDictionary["PageIndex"]) ? 0 : Convert.ToInt32(reqDictionary["PageIndex"]);
                int size = string.IsNullOrEmpty(reqDictionary["PageSize"]) ? 0 : Convert.ToInt32(reqDictionary["PageSize"]);
                // The lambda gives SortAndPage a way to write the count onto a leave, and the same
                // count comes back in totalCount for the list itself. FromDate is the fallback
                // sort key.
                leaves = ListPaging.SortAndPage(leaves, sortBy, nameof(EmployeeCalendarSetup.FromDate), reqDictionary["SortOrder"], page, size, (l, count) => l.TotalCount = count, out int totalCount);

                // The filters and sort settings are returned unchanged alongside the page of rows.
                ListEmployeeCalendar list = new ListEmployeeCalendar
                {
                    ListEmployee = leaves,
                    Company = company,
                    ServiceCenter = serviceCenter,
                    Type = type,
                    SortBy = sortBy,
                    SortOrder = reqDictionary["SortOrder"],
                    TotalCount = totalCount
                };

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return list;
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant switch, independent of user tracing.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // Reuses the parameter text from the trace step and builds it here only when
                    // tracing did not run.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // A bare throw rethrows with the original stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Marks the leave EmployeeCalendarId deleted. Keys: TenantCode, ModifiedBy,
        /// EmployeeCalendarId. False when it does not exist or is already deleted.
        /// </summary>
        public bool Delete(Dictionary<string, string> reqDictionary)
        {
            string tenantCode = reqDictionary["TenantCode"];
            // The acting user comes from the ModifiedBy key here, not CurrentUser. A request
            // carrying only CurrentUser fails with KeyNotFoundException before the try.
            string currentUser = reqDictionary["ModifiedBy"];
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Convert.ToInt32 throws FormatException on non-numeric text.
                int employeeCalendarId = Convert.ToInt32(reqDictionary["EmployeeCalendarId"]);
                // The filter skips rows already deleted, which is why a repeated delete of the
                // same id returns false and clears no cache.
                MstEmployeeCalendar leave = _repoEmployeeCalendar.GetWithFilter(tenantCode, currentUser, c => c.EmployeeCalendarId == employeeCalendarId && !c.IsDelete).FirstOrDefault();
                if (leave != null)
                {
                    // This is a soft delete: the row stays and only IsDelete and the audit fields
                    // change, so every query here that filters on IsDelete stops seeing it.
                    leave.IsDelete = true;
                    leave.ModifiedBy = currentUser;
                    leave.ModifiedOn = DateTime.UtcNow;
                    _repoEmployeeCalendar.Update(leave, leave.EmployeeCalendarId, tenantCode, currentUser);
                    // The key uses the stored row's company, not a request value. The entry is
                    // removed only after the update, so the next read loads the new state.
                    _distributedCache.Remove("EmpLeaves" + tenantCode + leave.Company);
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return leave != null;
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
        /// Stores a new leave. Keys: TenantCode, CurrentUser, Company, ServiceCenter, EmployeeCode,
        /// Type, FromDate, ToDate, FDFirstHalf, FDSecHalf, TDFirstHalf, TDSecHalf. Nothing is
        /// stored when ToDate lies before FromDate (IsNotValidLeaveDates) or the employee already
        /// has leave on one of the days (ChkDuplicateRecord); otherwise EmployeeCalendarId is set.
        /// </summary>
        public EmployeeCalendarSetup Save(Dictionary<string, string> reqDictionary)
        {
            // A missing key fails here, before the try, without being logged.
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Convert.ToDateTime parses with the current culture, and Convert.ToBoolean
                // accepts only true or false text in any case; other text throws FormatException.
                // The half-day flags are stored but play no part in either check below.
                EmployeeCalendarSetup setup = new EmployeeCalendarSetup
                {
                    Company = reqDictionary["Company"],
                    ServiceCenter = reqDictionary["ServiceCenter"],
                    EmployeeCode = reqDictionary["EmployeeCode"],
                    Type = reqDictionary["Type"],
                    FromDate = Convert.ToDateTime(reqDictionary["FromDate"]),
                    ToDate = Convert.ToDateTime(reqDictionary["ToDate"]),
                    FDFirstHalf = Convert.ToBoolean(reqDictionary["FDFirstHalf"]),
                    FDSecHalf = Convert.ToBoolean(reqDictionary["FDSecHalf"]),
                    TDFirstHalf = Convert.ToBoolean(reqDictionary["TDFirstHalf"]),
                    TDSecHalf = Convert.ToBoolean(reqDictionary["TDSecHalf"]),
                    CreatedBy = currentUser,
                    CreatedOn = DateTime.UtcNow,
                    TenantData = tenantCode
                };
                // Compares full DateTime values, time included. From 10:00 and To 09:00 on the
                // same day is invalid, whereas the overlap test works on dates only.
                setup.IsNotValidLeaveDates = setup.ToDate < setup.FromDate;
                // The && skips the overlap query when the dates are already invalid, so
                // ChkDuplicateRecord stays false in that case. The value 0 is passed as the id to
                // leave out because the new leave has no row yet.
                setup.ChkDuplicateRecord = !setup.IsNotValidLeaveDates && IsDuplicate(tenantCode, currentUser, 0, setup.Company, setup.EmployeeCode, setup.FromDate, setup.ToDate);
                // When either flag is set, nothing is written and EmployeeCalendarId is not
                // assigned. The caller reads the two flags to learn which check stopped the save.
                if (!setup.IsNotValidLeaveDates && !setup.ChkDuplicateRecord)
                {
                    MstEmployeeCalendar leave = new MstEmployeeCalendar
                    {
                        Company = setup.Company,
                        ServiceCenter = setup.ServiceCenter,
                        EmployeeCode = setup.EmployeeCode,
                        Type = setup.Type,
                        FromDate = setup.FromDate,
                        ToDate = setup.ToDate,
                        FDFirstHalf = setup.FDFirstHalf,
                        FDSecHalf = setup.FDSecHalf,
                        TDFirstHalf = setup.TDFirstHalf,
                        TDSecHalf = setup.TDSecHalf,
                        IsDelete = false,
                        CreatedBy = setup.CreatedBy,
                        CreatedOn = setup.CreatedOn
                    };
                    // The row is always inserted as live (IsDelete false); only the creation audit
                    // pair is filled, with the modification pair left empty.
                    _repoEmployeeCalendar.Insert(leave, tenantCode, currentUser);
                    // Read after Insert, so it holds whatever key Insert left on the entity.
                    setup.EmployeeCalendarId = leave.EmployeeCalendarId;
                    // Removed after the insert so the next read of the company's leave rebuilds it
                    // from the table.
                    _distributedCache.Remove("EmpLeaves" + tenantCode + leave.Company);
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                // The same object is returned in every outcome. Success shows as an assigned
                // EmployeeCalendarId with both flags false.
                return setup;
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
        /// The leave EmployeeCalendarId (keys: TenantCode, CurrentUser, EmployeeCalendarId), or
        /// null when it does not exist or is deleted.
        /// </summary>
        public EmployeeCalendarSetup Edit(Dictionary<string, string> reqDictionary)
        {
            // A missing key fails here, before the try, without being logged.
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Non-numeric ids make Convert.ToInt32 throw FormatException, which is logged and
                // rethrown.
                int employeeCalendarId = Convert.ToInt32(reqDictionary["EmployeeCalendarId"]);
                // ToList loads the matching row before ToSetup maps it, so IsEditable is computed
                // in memory against the current UTC date.
                EmployeeCalendarSetup setup = _repoEmployeeCalendar.GetWithFilter(tenantCode, currentUser, c => c.EmployeeCalendarId == employeeCalendarId && !c.IsDelete).ToList()
                    .Select(c => ToSetup(c, tenantCode)).FirstOrDefault();

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return setup;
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
        /// Stores the changed leave (tenant in TenantData, user in ModifiedBy), with the checks of
        /// Save; the leave itself does not count as a duplicate.
        /// </summary>
        public EmployeeCalendarSetup Update(EmployeeCalendarSetup employeeCalendarSetup)
        {
            // Tenant and user come from the posted model rather than a dictionary. A null model
            // throws NullReferenceException here, before the try, so it is not logged.
            string tenantCode = employeeCalendarSetup.TenantData;
            string currentUser = employeeCalendarSetup.ModifiedBy;
            try
            {
                // The user check passes LoggingConstants.CALL_FROM_AD, where the dictionary-based
                // methods pass CALL_FROM_COMMON.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), employeeCalendarSetup);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Same full DateTime comparison as Save: an end time earlier than the start time
                // on the same day is invalid.
                employeeCalendarSetup.IsNotValidLeaveDates = employeeCalendarSetup.ToDate < employeeCalendarSetup.FromDate;
                // Passing its own EmployeeCalendarId keeps the leave from clashing with itself.
                // Moving leave 7 from the 1st-5th to the 3rd-8th ignores row 7 and checks only the
                // employee's other live leave.
                employeeCalendarSetup.ChkDuplicateRecord = !employeeCalendarSetup.IsNotValidLeaveDates && IsDuplicate(tenantCode, currentUser, employeeCalendarSetup.EmployeeCalendarId,
                    employeeCalendarSetup.Company, employeeCalendarSetup.EmployeeCode, employeeCalendarSetup.FromDate, employeeCalendarSetup.ToDate);
                if (!employeeCalendarSetup.IsNotValidLeaveDates && !employeeCalendarSetup.ChkDuplicateRecord)
                {
                    // Reloaded by id, live rows only. If the row was deleted meanwhile, nothing is
                    // written and the model returns with both flags false and ModifiedOn
                    // unchanged.
                    MstEmployeeCalendar leave = _repoEmployeeCalendar.GetWithFilter(tenantCode, currentUser, c => c.EmployeeCalendarId == employeeCalendarSetup.EmployeeCalendarId && !c.IsDelete).FirstOrDefault();
                    if (leave != null)
                    {
                        // Captured before the overwrite so the cache of the company the leave used
                        // to belong to can be cleared as well.
                        string oldCompany = leave.Company;
                        leave.Company = employeeCalendarSetup.Company;
                        leave.ServiceCenter = employeeCalendarSetup.ServiceCenter;
                        leave.EmployeeCode = employeeCalendarSetup.EmployeeCode;
                        leave.Type = employeeCalendarSetup.Type;
                        leave.FromDate = employeeCalendarSetup.FromDate;
                        leave.ToDate = employeeCalendarSetup.ToDate;
                        leave.FDFirstHalf = employeeCalendarSetup.FDFirstHalf;
                        leave.FDSecHalf = employeeCalendarSetup.FDSecHalf;
                        leave.TDFirstHalf = employeeCalendarSetup.TDFirstHalf;
                        leave.TDSecHalf = employeeCalendarSetup.TDSecHalf;
                        leave.ModifiedBy = currentUser;
                        leave.ModifiedOn = DateTime.UtcNow;
                        // CreatedBy and CreatedOn are not touched; only the editable fields and
                        // the modification pair change.
                        _repoEmployeeCalendar.Update(leave, leave.EmployeeCalendarId, tenantCode, currentUser);
                        // Copies the stamp back so the returned model matches the stored row.
                        employeeCalendarSetup.ModifiedOn = leave.ModifiedOn;
                        _distributedCache.Remove("EmpLeaves" + tenantCode + oldCompany);
                        // When the company changes, both keys go. A leave moved from company A to
                        // B removes EmpLeaves+tenant+A and EmpLeaves+tenant+B.
                        if (oldCompany != leave.Company)
                        {
                            _distributedCache.Remove("EmpLeaves" + tenantCode + leave.Company);
                        }
                    }
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                // The posted object itself is returned, carrying the two check flags and, on
                // success, the new ModifiedOn.
                return employeeCalendarSetup;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), employeeCalendarSetup);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// True when the employee already has leave (not deleted) in the company on one of the days
        /// from FromDate to ToDate. Keys: TenantCode, CurrentUser, Company, EmployeeCode, FromDate,
        /// ToDate, and EmployeeCalendarId when an existing leave is being changed (it is not
        /// counted).
        /// </summary>
        public bool CheckDuplicateLeave(Dictionary<string, string> reqDictionary)
        {
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // The id is optional here; absent means 0, the same value Save passes for a new
                // leave. A present but empty value makes Convert.ToInt32 throw FormatException.
                int employeeCalendarId = reqDictionary.ContainsKey("EmployeeCalendarId") ? Convert.ToInt32(reqDictionary["EmployeeCalendarId"]) : 0;
                // Unlike Save, the dates are not checked for order first; the overlap query runs
                // on whatever range is given.
                bool isDuplicate = IsDuplicate(tenantCode, currentUser, employeeCalendarId, reqDictionary["Company"], reqDictionary["EmployeeCode"],
                    Convert.ToDateTime(reqDictionary["FromDate"]), Convert.ToDateTime(reqDictionary["ToDate"]));

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return isDuplicate;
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

        /// <summary>The leave types in their display order (keys: TenantCode, CurrentUser).</summary>
        public List<SelectListItem> GetLeaveType(Dictionary<string, string> reqDictionary)
        {
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Value carries the stored code and Text the display label. Inactive entries and
                // other keys are excluded, and equal DisplayOrder values keep the repository's
                // order.
                List<SelectListItem> leaveTypes = _repoEnumData.GetWithFilter(tenantCode, currentUser, e => e.IsActive && e.Key == "LeaveType").OrderBy(e => e.DisplayOrder)
                    .Select(e => new SelectListItem { Value = e.Value, Text = e.DisplayValue }).ToList();

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return leaveTypes;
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

        /// <summary>Whether another leave of the employee (not deleted) shares a day with fromDate to toDate.</summary>
        private bool IsDuplicate(string tenantCode, string currentUser, int employeeCalendarId, string company, string employeeCode, DateTime fromDate, DateTime toDate)
        {
            // Overlap is inclusive by calendar date. An existing 3rd-5th and a new 5th-9th match
            // because 3 <= 9 and 5 >= 5; a new 6th-9th does not, since 5 >= 6 fails. Service
            // centre, type and half-day flags are ignored, so two half days on the same date count
            // as a clash.
            return _repoEmployeeCalendar.GetWithFilter(tenantCode, currentUser, c => !c.IsDelete && c.EmployeeCalendarId != employeeCalendarId && c.Company == company
                && c.EmployeeCode == employeeCode && c.FromDate.Date <= toDate.Date && c.ToDate.Date >= fromDate.Date).Any();
        }

        /// <summary>
        /// Maps a stored leave to the view model and stamps the tenant onto it. IsEditable compares
        /// dates in UTC: a leave ending on today's UTC date is still editable, and one that ended
        /// the day before is not, whatever the caller's local date.
        /// </summary>
        private static EmployeeCalendarSetup ToSetup(MstEmployeeCalendar c, string tenantCode)
        {
            return new EmployeeCalendarSetup
            {
                EmployeeCalendarId = c.EmployeeCalendarId,
                Company = c.Company,
                ServiceCenter = c.ServiceCenter,
                EmployeeCode = c.EmployeeCode,
                Type = c.Type,
                FromDate = c.FromDate,
                ToDate = c.ToDate,
                FDFirstHalf = c.FDFirstHalf,
                FDSecHalf = c.FDSecHalf,
                TDFirstHalf = c.TDFirstHalf,
                TDSecHalf = c.TDSecHalf,
                CreatedBy = c.CreatedBy,
                CreatedOn = c.CreatedOn,
                ModifiedBy = c.ModifiedBy,
                ModifiedOn = c.ModifiedOn,
                IsEditable = c.ToDate.Date >= DateTime.UtcNow.Date,
                TenantData = tenantCode
            };
        }
    }
}
