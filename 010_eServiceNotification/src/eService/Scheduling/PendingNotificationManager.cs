/*
 * Lists pending assignment notifications for a tenant and sends one of them on request.
 * GetAllPendingNotifications runs a paged stored procedure against the tenant's ERP database,
 * fills in each row's employee name from the local repository, and converts assignment dates to
 * the caller's time zone. SendPendingNotification turns one request into an assignment, maps its
 * action to a notification code, and sends it through NotificationManager. It then stamps
 * NotifyDate on the matching local assignment-log rows. Both methods write start and end entries
 * to NLog only when logging and user tracing are enabled, log any exception when exception logging
 * is on, and rethrow it.
 */
using eService.Common;
using eService.Data;
using eService.Data.Common;
using eService.Data.ERP;
using eService.Logging;
using eService.Model.Common;
using eService.Model.Master;
using eService.Model.Transaction;
using eService.Notification;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace eService.Scheduling
{
    public class PendingNotificationManager
    {
        #region Class Variable Declarations
        eService.Data.Staging.GenericStagingRepository<eService.Data.Staging.Models.MstSegmentData> _repoSegData;
        eService.Data.Local.GenericRepository<eService.Data.Local.Models.MstEnumData> _repoEnumData;
        /// <summary>
        /// SendPendingNotification uses this to find the log rows and update their NotifyDate.
        /// </summary>
        eService.Data.Local.GenericRepository<eService.Data.Local.Models.TrnAssignmentLog> _repoTrnAssignLog;
        private readonly IDistributedCache _distributedCache;
        ConnectionSetting cs = new ConnectionSetting();
        /// <summary>
        /// Holds the serialized parameters from the start-of-method log entry. The catch blocks
        /// build this text only if it is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source of every NLog entry written here.
        /// </summary>
        private string source = "API";
        #endregion

        /// <summary>
        /// Constructor with Paramaters
        /// </summary>
        public PendingNotificationManager(eService.Data.Staging.GenericStagingRepository<eService.Data.Staging.Models.MstSegmentData> repoSegData,
                                          eService.Data.Local.GenericRepository<eService.Data.Local.Models.MstEnumData> repoEnumData,
                                          IDistributedCache distributedCache,
                                          eService.Data.Local.GenericRepository<eService.Data.Local.Models.TrnAssignmentLog> repoTrnAssignLog)
        {
            try
            {
                _repoSegData = repoSegData;
                _repoEnumData = repoEnumData;
                _repoTrnAssignLog = repoTrnAssignLog;
                _distributedCache = distributedCache;
                NLogger objNLog = new NLogger(_distributedCache);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Leaves every repository and the cache null. GetAllPendingNotifications builds its own
        /// repositories and still works. SendPendingNotification dereferences _repoTrnAssignLog and
        /// throws NullReferenceException on an instance made this way.
        /// </summary>
        public PendingNotificationManager()
        {
        }

        /// <summary>
        /// Called from EmployeePendingNotification
        /// Fetch all Pending Notification data
        /// </summary>
        /// <param name="reqDictionary"></param>
        /// <returns></returns>
        public List<PendingNotification> GetAllPendingNotifications(Dictionary<string, string> reqDictionary)
        {
            try
            {
                // Check NLOG setting and UserTrace for current user
                bool isLoggingNLog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") &&
                    NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["UserName"], LoggingConstants.CALL_FROM_BOTH);

                // Start and end entries are written only when both the tenant-level API switch and
                // the user trace are on. Exception logging is checked separately in the catch
                // block.
                if (isLoggingNLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);

                    // Add to Nlog
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                var lstPendingNotification = new List<PendingNotification>();
                // The stored procedure runs against the tenant's ERP database. Employee names come
                // from the local database through objLocalRepo.
                DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(reqDictionary["TenantCode"].ToString()), DBHelper.DatabaseType.ERP);
                ConnectionSetting cs = new ConnectionSetting();
                eService.Data.Local.LocalRepository objLocalRepo = new eService.Data.Local.LocalRepository(cs.SetContext(reqDictionary["TenantCode"].ToString()));
                // Every key read here must be present in reqDictionary, or the indexer throws
                // KeyNotFoundException; the same holds for TenantCode and UserTimeZone below. All
                // values reach the procedure as strings, so PageSize and PageIndex are not checked
                // as numbers here.
                List<DbParameter> parameters = new List<DbParameter>()
                {
                    dbHelper.GetParameter(DBParameter.Company, reqDictionary["Company"].ToString()),
                    dbHelper.GetParameter(DBParameter.SearchText, Convert.ToString(reqDictionary["SearchText"])),
                    dbHelper.GetParameter(DBParameter.UserName, Convert.ToString(reqDictionary["UserName"])),
                    dbHelper.GetParameter(DBParameter.PageSize, Convert.ToString(reqDictionary["PageSize"])),
                    dbHelper.GetParameter(DBParameter.PageIndex, Convert.ToString(reqDictionary["PageIndex"])),
                    dbHelper.GetParameter(DBParameter.ServCntrList, Convert.ToString(reqDictionary["ServiceCenterList"]))
                };

                // The data set is disposed after mapping. ToList materializes the rows inside the
                // block, so nothing reads the tables after disposal.
                using (DataSet dataSet = dbHelper.GetDataSet(DBProperty.FetchPendingNotifData, parameters, CommandType.StoredProcedure))
                {
                    // A null result, no tables, or an empty first table leaves the initial list,
                    // so callers get an empty list rather than null.
                    if ((dataSet != null) && (dataSet.Tables.Count > 0) && (dataSet.Tables[0].Rows.Count > 0))
                    {
                        // Each row costs one local employee lookup. If that lookup returns no
                        // employee, the row is listed without a name. Field<int> throws on a DB
                        // null in the int columns.
                        // Start and end dates are converted to the user's time zone, but CreatedOn
                        // is returned as stored. TotalCnt holds the unpaged total repeated on
                        // every row, so callers can page.
                        lstPendingNotification = dataSet.Tables[0].AsEnumerable().Select(dataRow => new PendingNotification
                        {
                            AssignmentLogId = dataRow.Field<int>("AssignmentLogId"),
                            Company = dataRow.Field<string>("Company"),
                            ServiceCenter = dataRow.Field<string>("ServiceCenter"),
                            ServiceOrder = dataRow.Field<string>("ServiceOrder"),
                            SegmentNo = dataRow.Field<int>("SegmentNo"),
                            LineNo = dataRow.Field<int>("LineNo"),
                            EmployeeCode = dataRow.Field<string>("EmployeeCode"),
                            EmployeeName = objLocalRepo.GetEmployeeDetails(reqDictionary["TenantCode"].ToString(), dataRow.Field<string>("EmployeeCode"), reqDictionary["Company"].ToString(), reqDictionary["UserName"]).FirstOrDefault()?.EmployeeName,
                            AssignmentStartDate = UserTimezone.GetLocalDateTime(dataRow.Field<DateTime>("AssignmentStartDate"), reqDictionary["UserTimeZone"].ToString()),
                            AssignmentEndDate = UserTimezone.GetLocalDateTime(dataRow.Field<DateTime>("AssignmentEndDate"), reqDictionary["UserTimeZone"].ToString()),
                            ActivityHours = dataRow.Field<int>("ActivityHours"),
                            Action = dataRow.Field<string>("Action"),
                            CreatedOn = dataRow.Field<DateTime>("CreatedOn"),
                            NotifyDate = dataRow.Field<string>("NotifyDate"),
                            TotalCount = dataRow.Field<int>("TotalCnt"),
                            ParentId = dataRow.Field<int>("ParentId"),
                        }).ToList();
                    }
                }

                if (isLoggingNLog)
                {
                    // Add to Nlog
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }

                return lstPendingNotification;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    // Reuses the parameter text captured at the start when logging was on.
                    // Otherwise it serializes reqDictionary now, so the exception entry still
                    // records the inputs.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }

                    string exceptionSerialized = NLogger.GetSerializedData(ex, reqDictionary["UserName"], string.Empty, string.Empty, string.Empty);

                    // Log Error with Parameter and Method Name in Nlog
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionSerialized);
                }

                // Rethrows the same exception with its original stack trace after logging.
                throw;
            }
        }

        /// <summary>
        /// Called from EmployeePendingNotification
        /// To send Pending Notification
        /// </summary>
        /// <param name="notifReq"></param>
        /// <returns></returns>
        public int SendPendingNotification(PendingNotifiSendRequest notifReq)
        {
            try
            {
                // Check NLOG setting and UserTrace for current user
                bool isLoggingNLog = NLogger.CheckEnableNLog(notifReq.TenantCode, "api") &&
                    NLogger.CheckUserTraceNLog(notifReq.TenantCode, notifReq.UserName, LoggingConstants.CALL_FROM_BOTH);

                if (isLoggingNLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), notifReq);

                    // Add to Nlog
                    NLogger.AddLogDetails(notifReq.TenantCode, notifReq.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Holds the single assignment built from the request, which is passed to the main
                // send below.
                List<EmpAssignment> objAssignments = new List<EmpAssignment>();
                eService.Notification.NotificationManager objNotifManager = new NotificationManager();
                // The context is built per call from the tenant code. It is separate from the
                // injected _repoTrnAssignLog used later for the NotifyDate update.
                eService.Data.Local.LocalRepository objLocalRepo = new eService.Data.Local.LocalRepository(new ConnectionSetting().SetContext(notifReq.TenantCode));

                EmpAssignment objAssignment = new EmpAssignment();
                objAssignment.SONo = notifReq.ServiceOrder;
                objAssignment.SOSNo = notifReq.SegmentNo;
                objAssignment.EmpCode = notifReq.Employee;
                objAssignment.SDate = notifReq.SDate;
                objAssignment.EDate = notifReq.EDate;
                objAssignments.Add(objAssignment);
                // Stays 0 when Action is none of Alloc, Dealloc or Realloc, and the send below
                // still runs with that code. The comparisons are case-sensitive, so a value such
                // as "alloc" also leaves 0.
                int notification = 0;

                if (notifReq.Action == "Alloc")
                {
                    notification = 1;
                }
                else if (notifReq.Action == "Dealloc")
                {
                    notification = 2;
                }
                else if (notifReq.Action == "Realloc")
                {
                    // Realloc first notifies the previously assigned employee of a deallocation,
                    // then continues to an allocation notice for the new employee. Prior logs are
                    // read for the whole service order and segment.
                    var lstTrnAssignLog = objLocalRepo.GetTrnAssignmentLog(notifReq.ServiceOrder, notifReq.SegmentNo, notifReq.TenantCode, notifReq.UserName);

                    // With no prior logs, the deallocation send is skipped entirely.
                    if (lstTrnAssignLog != null && lstTrnAssignLog.Count > 0)
                    {
                        var lstEmpAssignments = new List<EmpAssignment>();
                        var objEmpAssignment = new EmpAssignment();
                        eService.Data.Local.Models.TrnAssignmentLog objAssignLog;
                        var lstdeallocate = lstTrnAssignLog.Where(x => x.AssignmentLogId == notifReq.ParentId).ToList();
                        if (lstdeallocate != null && lstdeallocate.Count > 0)
                        {
                            objAssignLog = lstdeallocate.FirstOrDefault();
                        }
                        else
                        {
                            objAssignLog = lstTrnAssignLog.Where(x => x.LineNo == notifReq.LineNo && x.Action == "Alloc").OrderByDescending(x => x.AssignmentLogId).ToList().FirstOrDefault();
                        }

                        // Reached only when both the ParentId and the LineNo lookups miss.
                        // lstTrnAssignLog is non-empty here, so the fallback takes its first row.
                        if (objAssignLog == null)
                        {
                            objAssignLog = lstTrnAssignLog.ToList().FirstOrDefault();
                        }

                        // The deallocation notice uses the prior row's order, segment, employee
                        // and dates, not the values from the request.
                        objEmpAssignment.SONo = objAssignLog.ServiceOrder;
                        objEmpAssignment.SOSNo = objAssignLog.SegmentNo;
                        objEmpAssignment.EmpCode = objAssignLog.EmployeeCode;
                        objEmpAssignment.SDate = objAssignLog.AssignmentStartDate;
                        objEmpAssignment.EDate = objAssignLog.AssignmentEndDate;
                        lstEmpAssignments.Add(objEmpAssignment);
                        // Code 2 is the same code that Dealloc maps to. This send passes null in
                        // place of the request object, unlike the main send below.
                        objNotifManager.SendNotifications(objEmpAssignment.SONo + "|" + objEmpAssignment.SOSNo, objEmpAssignment.EmpCode, notifReq.TenantCode, notifReq.Company, notifReq.ServiceCenter, 2, 1, notifReq.ERPLanguage, lstEmpAssignments, notifReq.EmpTimezone, notifReq.UserName, null, string.Empty, notifReq.UserCulture);
                    }

                    // Set after the deallocation send so the main send announces the new
                    // allocation. It is 1 even when no prior log was found and no deallocation was
                    // sent.
                    notification = 1;
                }

                // The key joins service order and segment with a pipe; for example, order SO1 and
                // segment 2 give "SO1|2". This send always runs, whatever code was chosen above.
                objNotifManager.SendNotifications(notifReq.ServiceOrder + "|" + notifReq.SegmentNo, notifReq.Employee, notifReq.TenantCode, notifReq.Company, notifReq.ServiceCenter, notification, 1, notifReq.ERPLanguage, objAssignments, notifReq.EmpTimezone, notifReq.UserName, notifReq, string.Empty, notifReq.UserCulture);

                //update notify date
                var predLog = PredicateBuilder.True<eService.Data.Local.Models.TrnAssignmentLog>();

                // The match is on service order, segment, line, employee and company.
                predLog = PredicateBuilder.And<eService.Data.Local.Models.TrnAssignmentLog>(predLog, x => x.LineNo == notifReq.LineNo &&
                                      x.ServiceOrder == notifReq.ServiceOrder && x.SegmentNo == notifReq.SegmentNo &&
                                      x.EmployeeCode == notifReq.Employee &&
                                      x.Company == notifReq.Company);

                // Runs after the sends, so if SendNotifications throws, NotifyDate stays unchanged
                // and the exception goes to the catch block. The filter has no Action condition,
                // so rows for every action on that line and employee match.
                var assignLogs = _repoTrnAssignLog.GetWithFilter(notifReq.TenantCode, notifReq.UserName, predLog).ToList();
                // When no rows match, nothing is updated and the method still returns 1.
                if (assignLogs != null && assignLogs.Count > 0)
                {
                    // Every matching row gets the same UTC timestamp.
                    assignLogs.ForEach(u => u.NotifyDate = DateTime.UtcNow);
                    _repoTrnAssignLog.UpdateRange(assignLogs, notifReq.TenantCode, notifReq.UserName);
                }

                if (isLoggingNLog)
                {
                    // Add to Nlog
                    NLogger.AddLogDetails(notifReq.TenantCode, notifReq.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }

                // Returns 1 on every path that completes. Failures reach the caller only as
                // exceptions.
                return 1;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(notifReq.TenantCode, "api"))
                {
                    // Reuses the parameter text from the start entry when logging was on.
                    // Otherwise it serializes notifReq now for the exception entry.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), notifReq);
                    }

                    string exceptionSerialized = NLogger.GetSerializedData(ex, notifReq.UserName, string.Empty, string.Empty, string.Empty);

                    // Log Error with Parameter and Method Name in Nlog
                    NLogger.AddLogDetails(notifReq.TenantCode, notifReq.UserName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionSerialized);
                }

                // Rethrows after logging, keeping the original stack trace.
                throw;
            }
        }
    }
}
