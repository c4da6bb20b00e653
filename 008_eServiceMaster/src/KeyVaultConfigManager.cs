/*
 * Passes key-vault requests through to eService.Data.Common.KeyVaultSetup and wraps each call in
 * the same NLogger pattern: a start and an end entry when tracing is on for the tenant and user,
 * and an exception entry before rethrowing. Each public method makes a new KeyVaultSetup, forwards
 * its arguments unchanged and returns the data layer's result as is. The instance field
 * methodInput is shared by all four methods and feeds both the start entry and any exception
 * entry.
 */
using System;
using System.Collections.Generic;
using eService.Model.Master;

namespace eService.Master
{
    public class KeyVaultConfigManager
    {
        /// <summary>
        /// Holds the parameter text for log entries. Nothing resets it, and the catch blocks
        /// rebuild it only while it is still empty, so text set by an earlier traced call on the
        /// same instance is reused there.
        /// </summary>
        string methodInput = string.Empty;
        /// <summary>
        /// Layer tag passed as the source argument of every log entry this class writes.
        /// </summary>
        string source = "BAL";

        public bool IsKeyVaultEnabled(string tenantCode, string currentUser)
        {
            try
            {
                // Tracing needs both the tenant's api logging switch and the per-user trace check;
                // && skips the user check when the tenant switch is off.
                bool isTrace = Logging.NLogger.CheckEnableNLog(tenantCode, "api") && Logging.NLogger.CheckUserTraceNLog(tenantCode, currentUser, Logging.LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = Logging.NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new Object[] { tenantCode, currentUser });
                    // The method label is the declaring type name, a dot and the method name,
                    // which gives KeyVaultConfigManager.IsKeyVaultEnabled here.
                    Logging.NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // A fresh KeyVaultSetup is made on every call, so this class keeps no data-layer
                // object between calls.
                eService.Data.Common.KeyVaultSetup keyVaultSetup = new eService.Data.Common.KeyVaultSetup();
                // The data layer decides whether key vault is enabled; this method only relays its
                // bool.
                bool result = keyVaultSetup.EnableKeyVault(tenantCode, currentUser);
                if (isTrace)
                {
                    // The end entry is written only when the data call returns. If it throws,
                    // control jumps to the catch and no end entry is logged.
                    Logging.NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_END, source);
                }
                return result;
            }
            catch (Exception ex)
            {
                // Exception logging has its own switch, independent of isTrace, so failures can be
                // logged even when start and end tracing is off.
                if (Logging.NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // When tracing has already built the parameter text, it is reused rather than
                    // rebuilt.
                    if (methodInput == string.Empty)
                    {
                        methodInput = Logging.NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new Object[] { tenantCode, currentUser });
                    }
                    string serializedData = Logging.NLogger.GetSerializedData(ex, currentUser);
                    Logging.NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);

                }
                // A bare throw rethrows the caught exception with its original stack trace, so the
                // caller still sees the data layer's failure after it is logged.
                throw;

            }


        }
        /// <summary>
        /// Uses the same logging wrapper as IsKeyVaultEnabled and returns the KeyVaultInfo from the
        /// data layer unchanged.
        /// </summary>
        public KeyVaultInfo GetKeyVaultConfig(string tenantCode, string currentUser)
        {
            try
            {
                bool isTrace = Logging.NLogger.CheckEnableNLog(tenantCode, "api") && Logging.NLogger.CheckUserTraceNLog(tenantCode, currentUser, Logging.LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    // Rebuilt on each traced call, overwriting any text left in the field from an
                    // earlier method.
                    methodInput = Logging.NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new Object[] { tenantCode, currentUser });
                    Logging.NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                eService.Data.Common.KeyVaultSetup keyVaultSetup = new eService.Data.Common.KeyVaultSetup();
                KeyVaultInfo keyVaultInfo = keyVaultSetup.GetKeyVaultConfig(tenantCode, currentUser);
                if (isTrace)
                {
                    Logging.NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_END, source);
                }
                return keyVaultInfo;
            }
            catch (Exception ex)
            {
                if (Logging.NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = Logging.NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new Object[] { tenantCode, currentUser });
                    }
                    string serializedData = Logging.NLogger.GetSerializedData(ex, currentUser);
                    Logging.NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);

                }
                throw;

            }


        }
        /// <summary>
        /// Forwards the settings dictionary to the data layer's update and returns its int
        /// unchanged; what that number means is decided in the data layer.
        /// </summary>
        public int UpdateKeyVaultConfig(Dictionary<string, string> keyVaultConfig, string tenantCode, string currentUser)
        {
            try
            {
                bool isTrace = Logging.NLogger.CheckEnableNLog(tenantCode, "api") && Logging.NLogger.CheckUserTraceNLog(tenantCode, currentUser, Logging.LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    // The trace input puts null in place of the settings dictionary, so its values
                    // stay out of the logs when tracing is on.
                    methodInput = Logging.NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new Object[] { null, tenantCode, currentUser });
                    Logging.NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                eService.Data.Common.KeyVaultSetup keyVaultSetup = new eService.Data.Common.KeyVaultSetup();
                // The dictionary goes to the data layer without any check here, so a null or empty
                // dictionary is passed through as it is.
                int result = keyVaultSetup.UpdateKeyVaultConfig(keyVaultConfig, tenantCode, currentUser);
                if (isTrace)
                {
                    Logging.NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_END, source);
                }

                return result;
            }
            catch (Exception ex)
            {
                if (Logging.NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        // As at the traced start, the exception path leaves the dictionary out of
                        // the recorded parameters, so a failure log shows only tenant and user
                        // unless a trace already set methodInput.
                        methodInput = Logging.NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new Object[] { tenantCode, currentUser });
                    }
                    string serializedData = Logging.NLogger.GetSerializedData(ex, currentUser);
                    // The serialized exception data is built with the current user and logged
                    // together with the message and the stack trace.
                    Logging.NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);

                }
                throw;

            }


        }
        /// <summary>
        /// Mirrors UpdateKeyVaultConfig but calls the data layer's save. The traced start entry
        /// likewise puts null in place of the dictionary.
        /// </summary>
        public int SaveKeyVaultConfig(Dictionary<string, string> keyVaultConfig, string tenantCode, string currentUser)
        {
            try
            {
                bool isTrace = Logging.NLogger.CheckEnableNLog(tenantCode, "api") && Logging.NLogger.CheckUserTraceNLog(tenantCode, currentUser, Logging.LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = Logging.NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new Object[] { null, tenantCode, currentUser });
                    Logging.NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                eService.Data.Common.KeyVaultSetup keyVaultSetup = new eService.Data.Common.KeyVaultSetup();
                int result = keyVaultSetup.SaveKeyVaultConfig(keyVaultConfig, tenantCode, currentUser);
                if (isTrace)
                {
                    Logging.NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_END, source);
                }

                return result;
            }
            catch (Exception ex)
            {
                if (Logging.NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        // On this path the array holds only tenant and user, while the traced
                        // start passes three entries with null first.
                        methodInput = Logging.NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), new Object[] { tenantCode, currentUser });
                    }
                    string serializedData = Logging.NLogger.GetSerializedData(ex, currentUser);
                    Logging.NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Logging.LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);

                }
                // Rethrown after logging, as in the other methods, so the caller still handles the
                // failure.
                throw;

            }


        }
    }
}
