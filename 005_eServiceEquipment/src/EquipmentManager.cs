/*
 * Builds the warranty list for one equipment unit and service order segment. It calls an ERP
 * stored procedure and shows each row's dates in the caller's time zone, using the tenant's
 * configured date and time format. All inputs come from a request dictionary. Start and end
 * entries are logged only when debug tracing is on for both the tenant and the user. Any exception
 * is logged when exception logging is enabled for the tenant, then rethrown.
 */
using eService.Common;
using eService.Data.Common;
using eService.Data.ERP;
using eService.Data.Local;
using eService.Logging;
using eService.Model.Common;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;

namespace eService.Equipment
{
    public class EquipmentManager
    {

        private readonly IDistributedCache _distributedCache;

        /// <summary>
        /// Instance field that keeps its value between calls on the same object; the catch block
        /// fills it only while it is still empty.
        /// </summary>
        string methodInput = string.Empty;
        /// <summary>
        /// Layer tag passed with every log entry this class writes.
        /// </summary>
        string source = "BAL";

        public EquipmentManager(IDistributedCache distributedCache)
        {
            _distributedCache = distributedCache;
            // The new NLogger is not stored; the methods below call NLogger statically.
            new NLogger(_distributedCache);
        }

        /// <summary>
        /// Returns Equipments data for Warranty 
        /// </summary>
        /// <param name="reqDictionary"></param>
        /// <returns>SegmentDetailsList</returns>
        public SegmentDetailsList GetWarranty(Dictionary<string, string> reqDictionary)
        {
            SegmentDetailsList segmentList = new SegmentDetailsList();

            try
            {
                // Both checks must pass: API logging enabled for the tenant, and a trace enabled
                // for this user.
                bool isDebugTraceActive = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api")
                                                    && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_BOTH);

                if (isDebugTraceActive)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // ServiceOrder must hold the order and segment separated by a pipe, e.g. "SO100|2"
                // gives "SO100" and "2"; without a pipe, reading index 1 throws
                // IndexOutOfRangeException, which is logged and rethrown.
                string[] serviceOrder = reqDictionary["ServiceOrder"].ToString().Split('|');

                Warranty warrantyDetails = new Warranty();
                var localRepo = new LocalRepository(new ConnectionSetting().SetContext(reqDictionary["TenantCode"].ToString()));
                // Joins the two configured formats with a space, e.g. "dd/MM/yyyy" and "HH:mm"
                // give "dd/MM/yyyy HH:mm", applied to both warranty dates.
                string DateTimeFormat = localRepo.GetAppConfigDetails("ShortDateFormat", reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"]).Value + " " + localRepo.GetAppConfigDetails("TimeFormat", reqDictionary["TenantCode"].ToString(), reqDictionary["CurrentUser"]).Value;

                // Getting ERP Connection Details
                DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(reqDictionary["TenantCode"].ToString()));

                // Company, unit number, order and segment are the procedure's filter arguments.
                List<DbParameter> parameters = new List<DbParameter>
                {
                    dbHelper.GetParameter(DBParameter.Company, reqDictionary["Company"].ToString()),
                    dbHelper.GetParameter(DBParameter.UnitNo, reqDictionary["UnitNumber"].ToString()),
                    dbHelper.GetParameter(DBParameter.ServiceOrder, serviceOrder[0]),
                    dbHelper.GetParameter(DBParameter.ServiceSegment, Convert.ToString(serviceOrder[1]))
                };                

                List<Warranty> listWarranty = new List<Warranty>();

                using (DataSet dSet = dbHelper.GetDataSet(DBProperty.GetWarranty, parameters, System.Data.CommandType.StoredProcedure))
                {
                    // Only the first result table is read; a null set, no tables or no rows leave
                    // the list empty, so the result carries an empty list rather than null.
                    if (dSet != null && dSet.Tables.Count > 0 && dSet.Tables[0].Rows.Count > 0)
                    {
                        for (int i = 0; i < dSet.Tables[0].Rows.Count; i++)
                        {
                            warrantyDetails = new Warranty();
                            warrantyDetails.WarrantyCode = dSet.Tables[0].Rows[i]["WarrantyCode"].ToString();
                            warrantyDetails.Description = dSet.Tables[0].Rows[i]["Description"].ToString();
                            warrantyDetails.WarrantyCertNo = Convert.ToString(dSet.Tables[0].Rows[i]["WarrantyCerNo"]);
                            // A null date becomes an empty string; otherwise it is shifted to the
                            // user's time zone before formatting.
                            warrantyDetails.StartDate = dSet.Tables[0].Rows[i]["StartDate"] != DBNull.Value ? UserTimezone.GetLocalDateTime(Convert.ToDateTime(dSet.Tables[0].Rows[i]["StartDate"]), reqDictionary["UserTimeZone"].ToString()).ToString(DateTimeFormat) : string.Empty;
                            warrantyDetails.EndDate = dSet.Tables[0].Rows[i]["EndDate"] != DBNull.Value ? UserTimezone.GetLocalDateTime(Convert.ToDateTime(dSet.Tables[0].Rows[i]["EndDate"]), reqDictionary["UserTimeZone"].ToString()).ToString(DateTimeFormat) : string.Empty;
                            warrantyDetails.Status = dSet.Tables[0].Rows[i]["Status"].ToString();
                            // Readings have no DBNull branch, so a null reading raises an
                            // exception that reaches the catch block.
                            warrantyDetails.StartReading = Convert.ToDecimal(dSet.Tables[0].Rows[i]["StartReading"]);
                            warrantyDetails.EndReading = Convert.ToDecimal(dSet.Tables[0].Rows[i]["EndReading"]);
                            // Order, segment and unit come from the request rather than the row,
                            // so every entry carries the same three values.
                            warrantyDetails.SONo = serviceOrder[0];
                            warrantyDetails.SOSNo = serviceOrder[1];
                            warrantyDetails.UnitNo = reqDictionary["UnitNumber"].ToString();
                            listWarranty.Add(warrantyDetails);
                        }
                    }
                }
                segmentList.ListWarranty = listWarranty;

                if (isDebugTraceActive)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }

                return segmentList;
            }
            catch (Exception ex)
            {
                // Exception logging is checked on its own, separate from the debug trace check
                // above.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }

                    string exceptionDetails = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);

                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionDetails);
                }
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }       
    }
}
