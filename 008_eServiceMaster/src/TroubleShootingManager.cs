/*
 * Runs two tenant troubleshooting actions and logs each through NLogger. Start and end entries are
 * written only when both API logging and user trace are enabled for the tenant and user, while
 * exception entries depend on a separate exception-logging check. DataSync queues a background
 * task that stores an audit row and starts a full data sync through SyncUtilityManager, then
 * returns immediately. IISAppPoolRecycle queues the same audit insert, finds the IIS application
 * that serves the current request under the configured site, and recycles its application pool.
 * Progress of the recycle is written to a temp-folder text file by WriteLogFile.
 */
using eService.Core;
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using Microsoft.Web.Administration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using static Microsoft.AspNetCore.Http.HttpContextServerVariableExtensions;

namespace eService.Master
{
    public class TroubleShootingManager
    {
        private readonly IDistributedCache _distributedCache;
        private IWebHostEnvironment _webHostEnvironment;
        private IHostingEnvironment _hostingEnvironment;
        /// <summary>
        /// Static, so each construction overwrites the one accessor shared by all instances of this
        /// class.
        /// </summary>
        private static IHttpContextAccessor _httpContextAccessor;
        /// <summary>
        /// methodInput holds the serialized call parameters for log entries, and source tags every
        /// entry written by these methods.
        /// </summary>
        private string methodInput = string.Empty; private string source = "BAL";
        public string contentRootPath_ = string.Empty;
        private readonly GenericRepository<TrnTroubleShootAudit> _repoTrnAuditSyncData;

        public TroubleShootingManager(GenericRepository<TrnTroubleShootAudit> repoTrnAuditSyncData, IDistributedCache distributedCache,
            IWebHostEnvironment webhostingEnvironment, IHostingEnvironment hostingEnvironment, IHttpContextAccessor httpContextAccessor)
        {
            try
            {              

                _repoTrnAuditSyncData = repoTrnAuditSyncData;
                
                _distributedCache = distributedCache;
                var _nlogger = new NLogger(_distributedCache);

                _webHostEnvironment = webhostingEnvironment;
                _hostingEnvironment = hostingEnvironment;
                _httpContextAccessor = httpContextAccessor;
            }

            catch (Exception)
            {
                throw;
            }
        }

        #region DataSync

        /// <summary>
        /// Method to run a full data sync for the tenant.
        /// </summary>
        /// <param name="reqDictionary"></param>
        /// <returns></returns>
        public bool DataSync(Dictionary<string, string> reqDictionary)
        {
            try
            {
                // reqDictionary must hold TenantCode and CurrentUser here, because the Dictionary
                // indexer throws KeyNotFoundException for a missing key.
                var isApiLogEnable = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api");
                var isUserTrace = NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], eService.Logging.LoggingConstants.CALL_FROM_ESCHTR);
                if (isApiLogEnable && isUserTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source,
                   methodInput, "", "", "", "");
                }

                // The task is not awaited, so its work continues after the method returns.
                // Exceptions raised inside it never reach the catch below, and the end log entry
                // records only that the work was queued. The task also reads the Reason, Type and
                // SubType keys.
                Task.Run(() =>
                {
                    TrnTroubleShootAudit _trnSync = new TrnTroubleShootAudit() { Reason = reqDictionary["Reason"], Type = reqDictionary["Type"], SubType = reqDictionary["SubType"], CreatedBy = reqDictionary["CurrentUser"], CreatedOn = DateTime.UtcNow };
                    _repoTrnAuditSyncData.Insert(_trnSync, reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);
                    // A repository bound to the tenant's own context supplies the configured
                    // argument string for the sync utility.
                    var repoLocal = new LocalRepository(new ConnectionSetting().SetContext(reqDictionary["TenantCode"]));
                    var eToolsSyncUtilityInput = repoLocal.GetAppConfigDetails("eToolsUtilSOSStagingArg", reqDictionary["TenantCode"],
                      reqDictionary["CurrentUser"]).Value;
                    var utility = new SyncUtilityManager();
                    // The flag is appended after a space. For example, a configured value "A B"
                    // reaches the utility as "A B IsFullDataSync".
                    eToolsSyncUtilityInput = eToolsSyncUtilityInput + " IsFullDataSync";
                    utility.eToolsSyncUtility(reqDictionary["TenantCode"], eToolsSyncUtilityInput, reqDictionary["CurrentUser"]);
                });

                if (isApiLogEnable && isUserTrace)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source,
                      "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // This exception-logging check is independent of the trace flags, so a failure can
                // be logged even when start and end entries were not.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    // methodInput is empty when tracing was off at the start, so the parameters
                    // are serialized here for the exception entry.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string exceptionDetail = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source,
                        methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionDetail);
                }
                // A bare throw rethrows with the original stack trace after logging.
                throw;
            }
            // True means the sync was queued, not that it finished.
            return true;
        }
        #endregion DataSync

        #region Recycle IIS app pool

        public bool IISAppPoolRecycle(Dictionary<string, string> reqDictionary, IOptions<DefaultSetting> defaultSetting)
        {
            try
            {
                string IISHostedName = "";
                var thisPage = _httpContextAccessor.HttpContext.GetServerVariable("SERVER_SOFTWARE");
                string siteName = defaultSetting.Value.SiteName;
                // PathBase is the virtual path the app is mounted under. It is matched against
                // each IIS Application.Path below; for example, a request under "/api" selects the
                // application whose path is "/api".
                string appVirtualPath = _httpContextAccessor.HttpContext.Request.PathBase.Value;
                var isApiLogEnable = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api");
                var isUserTrace = NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], eService.Logging.LoggingConstants.CALL_FROM_ESCHTR);
                if (isApiLogEnable && isUserTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source,
                   methodInput, "", "", "", "");
                }

                // As in DataSync, the audit insert is fire-and-forget and runs alongside the
                // recycle.
                Task.Run(() =>
                {
                    TrnTroubleShootAudit _trnSync = new TrnTroubleShootAudit() { Reason = reqDictionary["Reason"], Type = reqDictionary["Type"], SubType = reqDictionary["SubType"], CreatedBy = reqDictionary["CurrentUser"], CreatedOn = DateTime.UtcNow };
                    _repoTrnAuditSyncData.Insert(_trnSync, reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);                   
                });

                // ServerManager reads and writes the IIS configuration of the local machine.
                ServerManager serverManager = new ServerManager();
                if (serverManager.Sites != null && serverManager.Sites.Count > 0)
                {
                    // The site name comes from configuration, and the result is checked for null
                    // before use.
                    Site site = serverManager.Sites[siteName];
                    if (site != null && site.Applications != null)
                    {                                               
                        // The first application whose path equals the request base is chosen. When
                        // none matches, the result is null and the recycle block is skipped.
                        IISHostedName = site.Applications
                       .Where(s => s.Path == appVirtualPath)
                       .Select(s => s.ApplicationPoolName)
                       .FirstOrDefault();

                        if (!string.IsNullOrEmpty(IISHostedName))
                        {
                            ApplicationPool appPool = serverManager.ApplicationPools[IISHostedName];

                            WriteLogFile("appPool: " + appPool);

                            // The state is written to the log before and after Recycle so the
                            // effect can be followed in the text file.
                            if (appPool != null)
                            {                               
                                WriteLogFile("App pool state before recycled" + appPool.State.ToString());
                                appPool.Recycle();
                                WriteLogFile("app Pool recycled");
                                WriteLogFile("App pool state after recycled" + appPool.State.ToString());
                            }

                            // After committing, the method waits two seconds before logging the
                            // pool state again.
                            serverManager.CommitChanges();
                            System.Threading.Thread.Sleep(2000);
                            WriteLogFile("App pool state after commit changes" + appPool.State.ToString());
                            
                        }                        
                    }
                }

            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { reqDictionary });
                    }
                    string exceptionDetail = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source,
                        methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionDetail);
                }
                throw;
            }
            // True is also returned when the site, application or pool was not found, because
            // those cases are skipped without an exception.
            return true;
        }

        #endregion Recycle IIS app pool


        #region LogWrite
        /// <summary>
        /// Appends a timestamped entry to LogTextFile.txt under the eServicePlus folder in the temp
        /// directory. Every exception is swallowed, so a logging failure never reaches the recycle
        /// code that calls it.
        /// </summary>
        public void WriteLogFile(string sDescription)
        {
            try
            {              
                string _filepath = Path.Combine(Path.GetTempPath(), "eServicePlus", "LogTextFile.txt");
                StreamWriter swrite = null;
                // The directory, here "eServicePlus" in the temporary folder, is created first so
                // that opening the file cannot fail for a missing folder.
                if (!Directory.Exists(Path.GetDirectoryName(_filepath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(_filepath));
                }

                // An existing file is opened for append. Otherwise a new file is created with
                // FileShare.None, which blocks other writers while it is open.
                if (File.Exists(_filepath))
                {
                    swrite = new StreamWriter(_filepath, true);
                }
                else
                {
                    swrite = new StreamWriter(new System.IO.FileStream(_filepath, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None));
                }

                // WriteLine of "\n" emits the newline plus a line terminator, which puts blank
                // lines before each entry.
                swrite.WriteLine("\n");
                // DateTime.Today prints the date with a midnight time in the current culture's
                // format, followed by unpadded time parts. For example, 9:05:03.007 appears as
                // "9:5:3:7".
                swrite.WriteLine(sDescription + " - " + System.DateTime.Today.ToString() + " " + System.DateTime.Now.Hour.ToString() + ":" + System.DateTime.Now.Minute.ToString() + ":" + System.DateTime.Now.Second.ToString() + ":" + System.DateTime.Now.Millisecond.ToString());
                // Close flushes the buffered text and releases the file so the next call can open
                // it again.
                swrite.Close();
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }  

}
