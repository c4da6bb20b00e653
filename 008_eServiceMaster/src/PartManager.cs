/*
 * Reads part data from the tenant's ERP database through stored procedures and maps each result
 * row to a model. It covers the stock of a part per warehouse, the stock per bin in one warehouse,
 * and the parts of one service order segment. Each public method takes the same path: decide
 * whether to trace, build a DBHelper for the tenant's ERP connection, pass the company and key
 * parameters, copy the first result table row by row, and return the list. The instance fields
 * methodInput and source are shared by all three methods and only feed the logger. An exception is
 * logged when the tenant's exception logging is on, then rethrown unchanged.
 */
using eService.Common;
using eService.Data.Common;
using eService.Data.ERP;
using eService.Data.Local;
using eService.Logging;
using eService.Model.Common;
using eService.Model.Part;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;

namespace eService.Part
{
    /// <summary>
    /// Reads the stock of a part in the ERP (per warehouse and per location in a warehouse) and the
    /// parts of a service order segment.
    /// </summary>
    public class PartManager
    {
        /// <summary>
        /// Only handed to the logger in the constructor; no method reads it again.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Holds the serialized method arguments for the log. It lives on the instance rather than
        /// in a method, so a value written by an earlier traced call on the same PartManager stays
        /// until it is overwritten. The catch blocks fill it only while it is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Layer tag passed as the source argument of every log entry this class writes.
        /// </summary>
        private string source = "BAL";

        public PartManager(IDistributedCache distributedCache)
        {
            _distributedCache = distributedCache;
            // The NLogger built here is not stored; every later log call in this class goes
            // through NLogger's static members.
            new NLogger(_distributedCache);
        }

        /// <summary>The stock of the part in each warehouse of the company.</summary>
        public List<Inventory> GetInventories(string tenantCode, string company, string partCode, string currentUser)
        {
            try
            {
                // Tracing needs both the tenant's api logging switch and the per-user trace
                // switch, and && skips the user check when the tenant switch is off. The result is
                // kept so that the end entry is written only when the start entry was.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (isTrace)
                {
                    // Arguments are serialized only on the traced path; otherwise methodInput
                    // keeps whatever it held before.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, company, partCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Connection details come from the tenant record for tenantCode, with the ERP
                // database type chosen, so each tenant reads its own ERP.
                DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(tenantCode), DBHelper.DatabaseType.ERP);
                // Both values go to the stored procedure as they are; null or empty codes are not
                // checked here, so the procedure decides what they match.
                List<DbParameter> parameters = new List<DbParameter>
                {
                    dbHelper.GetParameter(DBParameter.Company, company),
                    dbHelper.GetParameter(DBParameter.PartCode, partCode)
                };

                // Starts empty, so a null DataSet or one with no tables returns an empty list,
                // never null.
                List<Inventory> inventories = new List<Inventory>();
                // The using block disposes the DataSet once the rows are copied into models. Only
                // the first table is read and any further tables are ignored.
                using (DataSet dSet = dbHelper.GetDataSet(DBProperty.GetInventoryByWarehouse, parameters, CommandType.StoredProcedure))
                {
                    if (dSet != null && dSet.Tables.Count > 0)
                    {
                        foreach (DataRow row in dSet.Tables[0].Rows)
                        {
                            // Text columns go through Convert.ToString, which turns DBNull into an
                            // empty string. The quantity columns go through Convert.ToInt32, which
                            // throws on DBNull, so a null quantity sends the call to the catch
                            // block. Every column named here must exist in the result, or the row
                            // indexer throws.
                            inventories.Add(new Inventory
                            {
                                PartCode = Convert.ToString(row["PartCode"]),
                                PartDesc = Convert.ToString(row["PartDesc"]),
                                WarehouseCode = Convert.ToString(row["WarehouseCode"]),
                                WarehouseDesc = Convert.ToString(row["WarehouseDesc"]),
                                IOnHand = Convert.ToInt32(row["IOnHand"]),
                                TAlloc = Convert.ToInt32(row["TAlloc"]),
                                IOnOrd = Convert.ToInt32(row["IOnOrd"]),
                                RAlloc = Convert.ToInt32(row["RAlloc"]),
                                OnHold = Convert.ToInt32(row["OnHold"]),
                                InvCom = Convert.ToInt32(row["InvCom"]),
                                Unit = Convert.ToString(row["Unit"]),
                                InvAvl = Convert.ToInt32(row["InvAvl"])
                            });
                        }
                    }
                }

                // Skipped when an exception is thrown, so a traced call that fails leaves a start
                // entry and an exception entry but no end entry.
                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return inventories;
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant switch, independent of tracing, so failures
                // are recorded even for users who are not traced.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // Arguments are serialized here only if nothing filled methodInput before, for
                    // example when tracing was off.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, company, partCode, currentUser);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // throw; rethrows the same exception with its original stack trace, so the caller
                // still sees the failure after it is logged.
                throw;
            }
        }

        /// <summary>The stock of the part at each location (bin) of the warehouse.</summary>
        public List<InventoryByLocation> GetInventoriesByLocation(string tenantCode, string company, string partCode, string warehouseCode, string currentUser)
        {
            try
            {
                // Same trace rule as GetInventories, with the CALL_FROM_BOTH caller value.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, company, partCode, warehouseCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Same tenant ERP connection as the per-warehouse read.
                DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(tenantCode), DBHelper.DatabaseType.ERP);
                // The third parameter adds the warehouse to the company and part keys.
                List<DbParameter> parameters = new List<DbParameter>
                {
                    dbHelper.GetParameter(DBParameter.Company, company),
                    dbHelper.GetParameter(DBParameter.PartCode, partCode),
                    dbHelper.GetParameter(DBParameter.WarehouseCode, warehouseCode)
                };

                // Empty rather than null when the procedure returns nothing.
                List<InventoryByLocation> inventories = new List<InventoryByLocation>();
                // As above, only the first table is read and the DataSet is disposed after
                // copying.
                using (DataSet dSet = dbHelper.GetDataSet(DBProperty.GetInventoryByWarehouseLocation, parameters, CommandType.StoredProcedure))
                {
                    if (dSet != null && dSet.Tables.Count > 0)
                    {
                        foreach (DataRow row in dSet.Tables[0].Rows)
                        {
                            // Unlike Inventory, this model has BinLocation and a single Allocated
                            // column instead of TAlloc and RAlloc, and no InvCom or InvAvl. The
                            // same DBNull rules apply: text becomes empty, and a null number
                            // throws.
                            inventories.Add(new InventoryByLocation
                            {
                                PartCode = Convert.ToString(row["PartCode"]),
                                PartDesc = Convert.ToString(row["PartDesc"]),
                                WarehouseCode = Convert.ToString(row["WarehouseCode"]),
                                WarehouseDesc = Convert.ToString(row["WarehouseDesc"]),
                                BinLocation = Convert.ToString(row["BinLocation"]),
                                IOnHand = Convert.ToInt32(row["IOnHand"]),
                                Allocated = Convert.ToInt32(row["Allocated"]),
                                IOnOrd = Convert.ToInt32(row["IOnOrd"]),
                                OnHold = Convert.ToInt32(row["OnHold"]),
                                Unit = Convert.ToString(row["Unit"])
                            });
                        }
                    }
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return inventories;
            }
            catch (Exception ex)
            {
                // Same exception switch and argument fallback as in GetInventories, with
                // warehouseCode added to the logged arguments.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, company, partCode, warehouseCode, currentUser);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// The parts of a segment, like the warranty panel (EquipmentManager.GetWarranty). Keys:
        /// TenantCode, CurrentUser, Company, ServiceOrder ("order|segment"). The dates come in the
        /// tenant's short date format.
        /// </summary>
        public SegmentDetailsList GetServiceOrderParts(Dictionary<string, string> reqDictionary)
        {
            // Created before the try, and only ListParts is set below, so the other members keep
            // their defaults.
            SegmentDetailsList segmentList = new SegmentDetailsList();
            try
            {
                // This read traces with CALL_FROM_ESCHTR rather than the CALL_FROM_BOTH used by
                // the stock reads. A missing TenantCode or CurrentUser key makes the dictionary
                // indexer throw KeyNotFoundException.
                bool isTrace = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (isTrace)
                {
                    // The whole request dictionary is serialized as the method input.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // ServiceOrder must hold the order and the segment joined by '|'; "1234|2" gives
                // serviceOrder[0] "1234" and serviceOrder[1] "2". Without a '|' there is no
                // element 1, and building the parameters below throws IndexOutOfRangeException.
                // Anything after a second '|' is ignored.
                string[] serviceOrder = reqDictionary["ServiceOrder"].Split('|');
                var localRepo = new LocalRepository(new ConnectionSetting().SetContext(reqDictionary["TenantCode"]));
                // The tenant's ShortDateFormat setting is read from the local database before the
                // ERP query, and both date columns below are formatted with it.
                string dateFormat = localRepo.GetAppConfigDetails("ShortDateFormat", reqDictionary["TenantCode"], reqDictionary["CurrentUser"]).Value;

                // ERP connection for the tenant, as in the stock reads.
                DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(reqDictionary["TenantCode"]), DBHelper.DatabaseType.ERP);
                List<DbParameter> parameters = new List<DbParameter>
                {
                    dbHelper.GetParameter(DBParameter.Company, reqDictionary["Company"]),
                    dbHelper.GetParameter(DBParameter.ServiceOrder, serviceOrder[0]),
                    dbHelper.GetParameter(DBParameter.ServiceSegment, serviceOrder[1])
                };

                List<ServiceOrderParts> listParts = new List<ServiceOrderParts>();
                // Only the first table is read, and the DataSet is disposed once the rows are
                // copied.
                using (DataSet dSet = dbHelper.GetDataSet(DBProperty.GetServiceOrderParts, parameters, CommandType.StoredProcedure))
                {
                    if (dSet != null && dSet.Tables.Count > 0)
                    {
                        foreach (DataRow row in dSet.Tables[0].Rows)
                        {
                            // Only the two date columns are checked for DBNull, and a null date
                            // becomes an empty string; the other number columns still throw on
                            // DBNull. CoreCharge keeps its fraction through Convert.ToDecimal,
                            // while the quantities are converted to int.
                            listParts.Add(new ServiceOrderParts
                            {
                                SONo = Convert.ToString(row["SONo"]),
                                SOSNo = Convert.ToString(row["SOSNo"]),
                                LineNo = Convert.ToString(row["LineNo"]),
                                Model = Convert.ToString(row["Model"]),
                                UnitNo = Convert.ToString(row["UnitNo"]),
                                SerialNo = Convert.ToString(row["SerialNo"]),
                                Part = Convert.ToString(row["Part"]),
                                PartDesc = Convert.ToString(row["PartDesc"]),
                                DeliveryType = Convert.ToString(row["DeliveryType"]),
                                WHouse = Convert.ToString(row["WHouse"]),
                                WHDesc = Convert.ToString(row["WHDesc"]),
                                EstQty = Convert.ToInt32(row["EstQty"]),
                                ToBeDel = Convert.ToInt32(row["ToBeDel"]),
                                Delivered = Convert.ToInt32(row["Delivered"]),
                                BackOrder = Convert.ToInt32(row["BackOrder"]),
                                CoreCharge = Convert.ToDecimal(row["CoreCharge"]),
                                PlannedReceiptDate = row["PlannedReceiptDate"] != DBNull.Value ? Convert.ToDateTime(row["PlannedReceiptDate"]).ToString(dateFormat) : string.Empty,
                                PartAddedOn = row["PartAddedOn"] != DBNull.Value ? Convert.ToDateTime(row["PartAddedOn"]).ToString(dateFormat) : string.Empty,
                                PartAddedBy = Convert.ToString(row["PartAddedBy"])
                            });
                        }
                    }
                }
                // Assigned even when no rows came back, so callers get an empty list rather than
                // null.
                segmentList.ListParts = listParts;

                if (isTrace)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return segmentList;
            }
            catch (Exception ex)
            {
                // The catch reads TenantCode and CurrentUser from the dictionary again, because
                // the method keeps no local copies of them.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }
    }
}
