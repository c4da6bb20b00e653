/*
 * Loads a tenant's custom error records through the injected repository and copies each into a
 * CustomError model for the caller. When API logging and user tracing are both enabled, start and
 * end entries are written around the work. Any exception is logged with its message, stack trace
 * and serialized details if exception logging is enabled, then rethrown unchanged.
 */
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Master;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Transactions;

namespace eService.ErrorHandling
{
    public class CustomErrorManager
    {
        /// <summary>
        /// Repository given to the constructor; GetCustomErrors reads all records from it.
        /// </summary>
        GenericRepository<MstCustomError> objError;
        /// <summary>
        /// Formatted method parameters for log entries, kept on the instance between calls; set at
        /// method start when tracing is on, or in the catch block when still empty.
        /// </summary>
        string methodInput = string.Empty;
        /// <summary>
        /// Layer tag written into every log entry from this class.
        /// </summary>
        private readonly string source = "BAL";
        public CustomErrorManager(GenericRepository<MstCustomError> repoError)
        {
            try
            {
                objError = repoError;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public List<CustomError> GetCustomErrors(string tenantCode, string currentUser)
        {
            List<CustomError> ListCE = new List<CustomError>();
            try
            {
                // Both checks must pass, and the result is kept so the start and end entries are
                // written under the same condition.
                bool nlog = (NLogger.CheckEnableNLog(tenantCode, "api")
                    && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON));
                if(nlog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(),
                        new Object[] { tenantCode, currentUser });
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name
                        + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START
                        , source, methodInput, "", "", "", "");

                }

                IEnumerable<MstCustomError> customErrors = objError.GetAll(tenantCode, currentUser);

                // A null result from the repository gives an empty list rather than null.
                if(customErrors != null)
                {
                    foreach(MstCustomError x in customErrors)
                    {
                        // Copies only these four fields into the returned model.
                        CustomError model = new CustomError()
                        {
                            ErrorId = x.ErrorId,
                            ErrorCode = x.ErrorCode,
                            ErrorDescription = x.ErrorDescription,
                            SystemErrorCode=x.SystemErrorCode
                            
                        };
                        ListCE.Add(model);
                    }
                }
                
                if(nlog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name
                                        + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, 
                                        source, "", "", "", "", "");
                }

                
            }
            catch (Exception ex)
            {
                {
                    // Checked separately from the tracing flag, so exceptions can be logged even
                    // when start and end entries were not.
                    if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                    {
                        if (methodInput == string.Empty)
                        {
                            methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(),
                            new Object[] { tenantCode, currentUser });
                        }
                        string serializedData = NLogger.GetSerializedData(ex, currentUser, "", "", "");

                        NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name
                        + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION,
                        source, methodInput, "", Convert.ToString(ex.Message),
                        Convert.ToString(ex.StackTrace),
                        serializedData);
                    }
                }
                // Rethrows with the original stack trace, so the caller still gets the exception
                // after it is logged.
                throw;
            }
            return ListCE;
        }
    }
}
