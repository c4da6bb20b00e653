/*
 * Reads and writes a company's travel capture settings, copying between the MstTravelSetup row
 * held by the repository and the TravelSetup model. SaveTravelSetup looks the row up by company
 * and builds a new one when none exists. It then copies the nine setting fields onto the row and
 * inserts or updates it, depending on whether the row already has an id. GetTravelSetup maps the
 * company's first row back into the model, or returns a model that carries only the company. Both
 * methods write NLog start and end entries when tracing is on, and log and then rethrow any
 * exception.
 */
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace eService.Master
{
    /// <summary>
    /// The travel capture settings of each company (MstTravelSetup, one row per company).
    /// </summary>
    public class TravelSetupManager
    {
        private readonly GenericRepository<MstTravelSetup> _repoTravelSetup;
        /// <summary>
        /// Handed to NLogger in the constructor and not read again by this class.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Instance field shared by both methods; the catch blocks serialize the parameters only
        /// while it is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        private string source = "BAL";

        public TravelSetupManager(GenericRepository<MstTravelSetup> repoTravelSetup, IDistributedCache distributedCache)
        {
            _repoTravelSetup = repoTravelSetup;
            _distributedCache = distributedCache;
            // The NLogger object is not kept; the logging below goes through NLogger's static
            // methods.
            new NLogger(_distributedCache);
        }

        /// <summary>Stores the settings of the company, by the user travelSetup.User; a company's first save adds its row.</summary>
        public void SaveTravelSetup(TravelSetup travelSetup, string tenantCode)
        {
            // Read before the try so the catch can log the user; a null travelSetup therefore
            // throws here, outside the logging catch.
            string currentUser = travelSetup.User;
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), travelSetup, tenantCode);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Only the first row of the company is used. When there is none, a new row gets
                // the company, the creator and the UTC creation time, and its TravelSetupId stays
                // 0.
                MstTravelSetup setup = _repoTravelSetup.GetWithFilter(tenantCode, currentUser, t => t.Company == travelSetup.Company).FirstOrDefault() ?? new MstTravelSetup
                {
                    Company = travelSetup.Company,
                    CreatedBy = currentUser,
                    CreatedOn = DateTime.UtcNow
                };
                // The nine settings are copied onto found and new rows alike, so every stored
                // value is replaced by the model's, empty ones included.
                setup.CaptureTravelHours = travelSetup.CaptureTravelHours;
                setup.DefaultAddress = travelSetup.DefaultAddress;
                setup.WeatherUnit = travelSetup.WeatherUnit;
                setup.TravelTaskCode = travelSetup.TravelTaskCode;
                setup.TravelTimeRecordType = travelSetup.TravelTimeRecordType;
                setup.CaptureTravelDistance = travelSetup.CaptureTravelDistance;
                setup.DistanceUnit = travelSetup.DistanceUnit;
                setup.CostComponent = travelSetup.CostComponent;
                setup.TravelDistanceRecordType = travelSetup.TravelDistanceRecordType;
                // An id of 0 marks a row that is not yet stored. Example: the first save for a
                // company finds nothing, so the new row with id 0 is inserted; a later save finds
                // that row with, say, id 7 and updates row 7.
                if (setup.TravelSetupId == 0)
                {
                    _repoTravelSetup.Insert(setup, tenantCode, currentUser);
                }
                else
                {
                    // Modification stamps are set only on updates; an inserted row leaves them
                    // unset.
                    setup.ModifiedBy = currentUser;
                    setup.ModifiedOn = DateTime.UtcNow;
                    _repoTravelSetup.Update(setup, setup.TravelSetupId, tenantCode, currentUser);
                }

                if (isTrace)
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
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), travelSetup, tenantCode);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>The settings of the company; a company without settings gets an empty setup carrying its code.</summary>
        public TravelSetup GetTravelSetup(string tenantCode, string company, string currentUser)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, company, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // ToList runs the filtered query before the mapping. SaveTravelSetup ignores the
                // model's TravelSetupId and finds the row by company again. So the fallback model,
                // with id 0 and default settings, can be saved back as a new row.
                TravelSetup travelSetup = _repoTravelSetup.GetWithFilter(tenantCode, currentUser, t => t.Company == company).ToList().Select(t => new TravelSetup
                {
                    TravelSetupId = t.TravelSetupId,
                    Company = t.Company,
                    CaptureTravelHours = t.CaptureTravelHours,
                    DefaultAddress = t.DefaultAddress,
                    WeatherUnit = t.WeatherUnit,
                    TravelTaskCode = t.TravelTaskCode,
                    TravelTimeRecordType = t.TravelTimeRecordType,
                    CaptureTravelDistance = t.CaptureTravelDistance,
                    DistanceUnit = t.DistanceUnit,
                    CostComponent = t.CostComponent,
                    TravelDistanceRecordType = t.TravelDistanceRecordType
                }).FirstOrDefault() ?? new TravelSetup { Company = company };

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return travelSetup;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, company, currentUser);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }
    }
}
