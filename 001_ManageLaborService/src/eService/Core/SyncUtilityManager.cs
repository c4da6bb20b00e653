using eService.Data.Common;
using eService.Data.Local;
using eService.Logging;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace eService.Core
{
    /// <summary>
    /// Runs the external sync program whose path is stored in the tenant's app config under
    /// eToolsUtilPath.
    /// </summary>
    public class SyncUtilityManager
    {
        private readonly IDistributedCache _distributedCache;
        private string methodInput = string.Empty;
        private string source = "BAL";
        public SyncUtilityManager(IDistributedCache distributedCache)
        {
            _distributedCache = distributedCache;
            new NLogger(_distributedCache);
        }
        /// <summary>
        /// With this constructor no NLogger instance is created for the distributed cache.
        /// </summary>
        public SyncUtilityManager()
        {
        }
        #region eTools Sync Utility Methods

        /// <summary>
        /// This method is called when the user tries to synchronize data to eTools.
        /// It runs the sync utility configured under eToolsUtilPath with the given argument.
        /// </summary>
        /// <param name="tenantCode"></param>
        /// <param name="argument"></param>
        /// <param name="currentUser"></param>
        /// <returns></returns>
        public bool eToolsSyncUtility(string tenantCode, string argument, string currentUser)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api")
                && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), tenantCode, argument, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                           LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                LocalRepository objLocalRepository = new LocalRepository(new ConnectionSetting().SetContext(tenantCode));
                // If this config entry is missing, the .Value access below throws and is logged
                // and rethrown by the catch block.
                var eToolsUtilityPath = objLocalRepository.GetAppConfigDetails("eToolsUtilPath", tenantCode, currentUser);

                // Accepts only a drive-letter, UNC or rooted Unix path (folders may also hold dots
                // and hyphens there) made of word characters and dots, with no spaces, so a
                // malformed config value starts nothing.
                Regex fileLocationValidateRegex = new Regex(@"^(?:(?:[a-zA-Z]\:|\\\\[\w\.]+\\[\w.$]+)\\(?:[\w]+\\)*|/(?:[\w.-]+/)*)\w([\w.])+$");

                string filePath = string.Empty;
                if (fileLocationValidateRegex.IsMatch(eToolsUtilityPath.Value))
                {
                    filePath = eToolsUtilityPath.Value;
                }

                using (Process p = new Process())
                {
                    // filePath is either empty or already matched the pattern, so this keeps it as
                    // it is.
                    p.StartInfo.FileName = fileLocationValidateRegex.IsMatch(filePath) ? filePath : string.Empty;

                    // An invalid or empty path skips the launch, and the method then returns
                    // false.
                    if (!string.IsNullOrEmpty(filePath))
                    {
                        p.StartInfo.Arguments = argument;
                        p.Start();
                        // Blocks the request thread until the program exits; its exit code is not
                        // checked.
                        p.WaitForExit();
                        p.Close();
                    }

                    if (isTrace)
                    {
                        NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                                   LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                    }
                    // True means only that the program was launched and no exception occurred,
                    // not that the sync succeeded.
                    return !string.IsNullOrEmpty(filePath);
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), tenantCode, argument, currentUser);

                    var serializedObject = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                                LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedObject);
                }
                throw;
            }
        }


        #endregion
    }
}
