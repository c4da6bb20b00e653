/*
 * Builds technician and equipment data for scheduling from a tenant's ERP database through stored
 * procedures. GetNearbyTechnicians loads equipment and technician coordinates and pairs every
 * technician with every unit, measuring each pair with a haversine central angle scaled by a
 * latitude-dependent Earth radius. GetTechnicianAllocations and GetUnallocatedServiceOrders each
 * run one stored procedure for a company and start date and map its rows into model objects. Each
 * method reads its settings from the string dictionary, so a missing key throws
 * KeyNotFoundException. Each method wraps its work in the same pattern: start and end trace
 * entries when tracing is on, and an exception entry followed by a rethrow on failure.
 */
using eService.Data.Common;
using eService.Data.ERP;
using eService.Logging;
using eService.Model.Common;
using eService.Model.Transaction;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

namespace eService.Scheduling
{
    /// <summary>
    /// Each call opens a new DBHelper for the tenant named by the dictionary's TenantCode, so one
    /// instance can serve different tenants from call to call.
    /// </summary>
    public class AutoAssignManager
    {
        /// <summary>
        /// Only used to construct the NLogger in the constructor; the methods below call NLogger's
        /// static members.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Serialized arguments of the most recent traced call, shared by all methods of the
        /// instance. The catch blocks rebuild it only when it is empty, so after an earlier traced
        /// call on the same instance an exception entry records whatever inputs were stored last.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Written into every log entry as its source tag.
        /// </summary>
        private string source = "BAL";

        /// <summary>
        /// The NLogger created here is not kept in a field; the methods below rely only on
        /// NLogger's static members.
        /// </summary>
        public AutoAssignManager(IDistributedCache distributedCache)
        {
            _distributedCache = distributedCache;
            new NLogger(_distributedCache);
        }

        /// <summary>
        /// Needs TenantCode, Company, UnitNumbers and TechnicianCode in the dictionary. The result
        /// holds one entry per technician and unit pair, in technician order, with no filtering or
        /// sorting by distance; for example 3 technicians and 4 units give 12 entries, and an empty
        /// list on either side gives an empty result.
        /// </summary>
        public List<EquipmentTechnicianDistance> GetNearbyTechnicians(Dictionary<string, string> dictionary, string currentUser)
        {
            List<EquipmentTechnicianDistance> Lst_EquipmentTechnicianDistance = new List<EquipmentTechnicianDistance>();
            try
            {
                // The && short-circuits, so the per-user trace check runs only when API logging is
                // enabled for the tenant; the same flag gates both the start and the end entries.
                bool CheckEnabled = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (CheckEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary, currentUser });
                    NLogger.AddLogDetails(dictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // Both lookups run before any distance is computed, so a failure in either one
                // ends this method through the catch block below with no partial result.
                List<EquipmentLocation> Lst_EquipmentLocation = GetEquipmentLocation(dictionary, currentUser);
                List<TechnicianLocation> Lst_EmployeeLocation = GetTechnicianLocation(dictionary, currentUser);

                // Technicians form the outer loop, so the technician's latitude becomes lat1, and
                // the Earth radius in GetDistanceBetweenLatLong is taken at the technician's
                // latitude.
                foreach (TechnicianLocation Obj_EmployeeLocation in Lst_EmployeeLocation)
                {
                    foreach (EquipmentLocation Obj_EquipmentLocation in Lst_EquipmentLocation)
                    {
                        // A coordinate that came back null from the database was stored as 0.00,
                        // so such a pair is measured as if that point lay at latitude or longitude
                        // zero.
                        double distance = GetDistanceBetweenLatLong(Obj_EmployeeLocation.Latitude, Obj_EmployeeLocation.Longitude, Obj_EquipmentLocation.Latitude, Obj_EquipmentLocation.Longitude, dictionary["TenantCode"], currentUser);
                        // The value from GetDistanceBetweenLatLong is in metres because both radii
                        // there are in metres, which matches the DistanceMeasure label; both
                        // ReportedOn times are copied so callers can judge how fresh each position
                        // is.
                        Lst_EquipmentTechnicianDistance.Add(new EquipmentTechnicianDistance { EmployeeNo = Obj_EmployeeLocation.EmployeeNo, UnitNo = Obj_EquipmentLocation.UnitNo, Distance = distance, DistanceMeasure = "Metres", EquipmentLastUpdated = Obj_EquipmentLocation.ReportedOn, TechnicianLastUpdated = Obj_EmployeeLocation.ReportedOn });
                    }
                }

                if (CheckEnabled)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant-level check and ignores the per-user trace
                // setting, so failures can be recorded even when start and end tracing are off.
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    // Serializes the arguments only if no earlier traced call on this instance has
                    // already filled the shared field.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary, currentUser });
                    }
                    string strSerializedata = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), strSerializedata);
                }
                // A bare throw rethrows the original exception with its stack trace intact, so
                // callers see the failure after it has been logged.
                throw;
            }

            // Reached only on success; on any exception the method rethrows rather than returning
            // a partial list.
            return Lst_EquipmentTechnicianDistance;
        }

        /// <summary>
        /// Runs the equipment-address procedure for the company and the unit numbers and returns
        /// one EquipmentLocation per row. No rows, an empty DataSet or no tables all give an empty
        /// list.
        /// </summary>
        private List<EquipmentLocation> GetEquipmentLocation(Dictionary<string, string> dictionary, string currentUser)
        {
            List<EquipmentLocation> Lst_EquipmentLocation = new List<EquipmentLocation>();
            try
            {
                bool CheckEnabled = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (CheckEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary, currentUser });
                    NLogger.AddLogDetails(dictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The UnitNumbers value is passed through as one string parameter, so any
                // splitting of a list of units is left to the stored procedure.
                string unitNos = dictionary["UnitNumbers"].ToString();
                // The ERP connection is resolved from the tenant code on every call, and nothing
                // is cached between calls.
                DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(dictionary["TenantCode"].ToString()), DBHelper.DatabaseType.ERP);
                List<DbParameter> _params = new List<DbParameter> {
                    dbHelper.GetParameter(DBParameter.Company, dictionary["Company"].ToString()),
                    dbHelper.GetParameter(DBParameter.UnitNo, unitNos),
                };

                // The rows are copied into model objects inside the using block because the
                // DataSet is disposed when the block ends.
                using (var ds = dbHelper.GetDataSet(DBProperty.GetEquipmentAddress, _params, System.Data.CommandType.StoredProcedure))
                {
                    // Checks in order for a null result, a missing first table and an empty first
                    // table, so each of these cases skips the loop rather than throwing.
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        {
                            // Nulls map to defaults: empty strings, 0.00 for coordinates, and
                            // DateTime.MinValue for ReportedOn. The longitude is read from the
                            // column named Logitude as the procedure returns it, and renaming it
                            // here alone would make the indexer throw.
                            Lst_EquipmentLocation.Add(new EquipmentLocation
                            {
                                UnitNo = dr["UnitNumber"] != DBNull.Value ? Convert.ToString(dr["UnitNumber"]) : string.Empty,
                                Latitude = dr["Latitude"] != DBNull.Value ? Convert.ToDouble(dr["Latitude"]) : 0.00,
                                Longitude = dr["Logitude"] != DBNull.Value ? Convert.ToDouble(dr["Logitude"]) : 0.00,
                                EquipmentAddress = dr["EquipmentAddress"] != DBNull.Value ? Convert.ToString(dr["EquipmentAddress"]) : string.Empty,
                                ReportedOn = dr["ReportedOn"] == DBNull.Value ? new DateTime() : Convert.ToDateTime(dr["ReportedOn"])
                            });
                        }
                    }
                }
                if (CheckEnabled)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary, currentUser });
                    }
                    string strSerializedata = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), strSerializedata);
                }
                throw;
            }

            return Lst_EquipmentLocation;
        }

        /// <summary>
        /// Mirrors GetEquipmentLocation for technicians: it runs the employee-location procedure
        /// with the company name and the technician codes and maps each row to a
        /// TechnicianLocation.
        /// </summary>
        private List<TechnicianLocation> GetTechnicianLocation(Dictionary<string, string> dictionary, string currentUser)
        {
            List<TechnicianLocation> Lst_TechnicianLocation = new List<TechnicianLocation>();
            try
            {
                bool CheckEnabled = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (CheckEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary, currentUser });
                    NLogger.AddLogDetails(dictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The TechnicianCode value goes to the procedure as one employee-list string,
                // unparsed here.
                string technicianCodes = dictionary["TechnicianCode"].ToString();
                DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(dictionary["TenantCode"].ToString()), DBHelper.DatabaseType.ERP);
                List<DbParameter> _params = new List<DbParameter> {
                    dbHelper.GetParameter(DBParameter.CompanyName, dictionary["Company"].ToString()),
                    dbHelper.GetParameter(DBParameter.EmployeeList,Convert.ToString(technicianCodes)),
                };

                // The parameter names here are CompanyName and EmployeeList, unlike the equipment
                // query's Company and UnitNo, because each procedure declares its own names.
                using (var ds = dbHelper.GetDataSet(DBProperty.GetEmployeeLocations, _params, System.Data.CommandType.StoredProcedure))
                {
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        {
                            // ReportedOn is filled from the ModifiedOn column, and null values
                            // fall back to empty, 0.00 and DateTime.MinValue as in the equipment
                            // mapping.
                            Lst_TechnicianLocation.Add(new TechnicianLocation
                            {
                                EmployeeNo = dr["EmployeeCode"] != DBNull.Value ? Convert.ToString(dr["EmployeeCode"]) : string.Empty,
                                Latitude = dr["Latitude"] != DBNull.Value ? Convert.ToDouble(dr["Latitude"]) : 0.00,
                                Longitude = dr["Longitude"] != DBNull.Value ? Convert.ToDouble(dr["Longitude"]) : 0.00,
                                ReportedOn = dr["ModifiedOn"] == DBNull.Value ? new DateTime() : Convert.ToDateTime(dr["ModifiedOn"]),
                            });
                        }
                    }
                }
                if (CheckEnabled)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary, currentUser });
                    }
                    string strSerializedata = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), strSerializedata);
                }
                throw;
            }

            return Lst_TechnicianLocation;
        }

        /// <summary>
        /// Returns the great-circle distance in metres between two points given in degrees.
        /// Identical points give a = 0, c = 0 and a distance of 0.
        /// </summary>
        private double GetDistanceBetweenLatLong(double lat1, double long1, double lat2, double long2, string tenantCode, string currentUser)
        {
            // The initial 0.00 is never returned on failure, because the catch block always
            // rethrows.
            double d = 0.00;
            try
            {
                bool CheckEnabled = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (CheckEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { lat1, long1, lat2, long2, tenantCode, currentUser });
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // Degrees are converted to radians by dividing by 180 and multiplying by π; a 1
                // degree difference becomes about 0.017453 radians.
                double deltaLat = ((lat2 - lat1) / 180) * Math.PI;
                double deltaLong = ((long2 - long1) / 180) * Math.PI;

                // This is the haversine term: the squared sine of half the latitude difference,
                // plus the cosines of both latitudes times the squared sine of half the longitude
                // difference. For two equator points 1 degree of longitude apart it is about
                // 7.615e-5.
                double a = (Math.Sin(deltaLat / 2) * Math.Sin(deltaLat / 2)) + (Math.Cos(lat1 / 180 * Math.PI) * Math.Cos(lat2 / 180 * Math.PI) * Math.Sin(deltaLong / 2) * Math.Sin(deltaLong / 2));
                // Atan2 turns the haversine term into the central angle in radians; for the 1
                // degree equator example c is about 0.017453.
                double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));

                // Both radii are in metres, and the polar one is written as kilometres times 1000,
                // which is 6,356,750 m.
                double EQUATORIAL_EARTH_RADIUS = 6378135.0;
                double POLAR_EARTH_RADIUS = 6356.7500 * 1000;

                // Geocentric radius formula R(φ) = sqrt(((a²·cosφ)² + (b²·sinφ)²) / ((a·cosφ)² + (b·sinφ)²)).
                // At the equator it reduces to the equatorial radius, and at the poles it reduces
                // to the polar radius.
                double numerator = Math.Pow(EQUATORIAL_EARTH_RADIUS * EQUATORIAL_EARTH_RADIUS * Math.Cos(lat1 / 180 * Math.PI), 2) + Math.Pow(POLAR_EARTH_RADIUS * POLAR_EARTH_RADIUS * Math.Sin(lat1 / 180 * Math.PI), 2);
                // Both the numerator and the denominator use only lat1, so the result depends on
                // which point is passed first when the two latitudes differ.
                double denominator = (Math.Pow(EQUATORIAL_EARTH_RADIUS * Math.Cos(lat1 / 180 * Math.PI), 2) + Math.Pow(POLAR_EARTH_RADIUS * Math.Sin(lat1 / 180 * Math.PI), 2));

                // The arc length is the radius times the central angle; in the equator example the
                // radius is 6,378,135 m, so d is about 6,378,135 × 0.017453, or roughly 111,319 m.
                d = Math.Sqrt(numerator / denominator) * c;

                if (CheckEnabled)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { lat1, long1, lat2, long2, tenantCode, currentUser });
                    }
                    string strSerializedata = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), strSerializedata);
                }
                throw;
            }
            return d;
        }

        /// <summary>
        /// Needs TenantCode, Company and FromDate, and returns one TechnicianAllocation per row of
        /// the allocation procedure. FromDate is handed to the procedure as a string and is not
        /// parsed here.
        /// </summary>
        public List<TechnicianAllocation> GetTechnicianAllocations(Dictionary<string, string> dictionary, string currentUser)
        {
            List<TechnicianAllocation> lstTechnicianAllocations = new List<TechnicianAllocation>();
            try
            {
                bool CheckEnabled = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (CheckEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary, currentUser });
                    NLogger.AddLogDetails(dictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                string date = dictionary["FromDate"].ToString();
                DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(dictionary["TenantCode"].ToString()), DBHelper.DatabaseType.ERP);
                List<DbParameter> param = new List<DbParameter> {
                    dbHelper.GetParameter(DBParameter.Company, dictionary["Company"].ToString()),
                    dbHelper.GetParameter(DBParameter.FromDate, date),
                };

                using (var ds = dbHelper.GetDataSet(DBProperty.GetTechnicianAllocation, param, System.Data.CommandType.StoredProcedure))
                {
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                        {
                            // Start and end times are made local with ToLocalTime, which treats
                            // values whose Kind is not Local as UTC and shifts them to the
                            // server's time zone. The date strings follow the current culture's
                            // short date format. Null times become DateTime.MinValue and its short
                            // date, and Convert.ToString turns a null EmployeeNo or EmployeeName
                            // into an empty string.
                            lstTechnicianAllocations.Add(
                               new TechnicianAllocation
                               {
                                   SegmentNo = row["SegmentNo"] != DBNull.Value ? Convert.ToInt32(row["SegmentNo"]) : 0,
                                   EmployeeNo = Convert.ToString(row["EmployeeNo"]),
                                   EmployeeName = Convert.ToString(row["EmployeeName"]),
                                   PlannedStartTime = row["PlannedStartTime"] == DBNull.Value ? new DateTime() : Convert.ToDateTime(row["PlannedStartTime"]).ToLocalTime(),
                                   PlannedEndTime = row["PlannedEndTime"] == DBNull.Value ? new DateTime() : Convert.ToDateTime(row["PlannedEndTime"]).ToLocalTime(),
                                   PlannedStartDate = row["PlannedStartTime"] == DBNull.Value ? new DateTime().ToShortDateString() : Convert.ToDateTime(row["PlannedStartTime"]).ToLocalTime().ToShortDateString(),
                                   PlannedEndDate = row["PlannedEndTime"] == DBNull.Value ? new DateTime().ToShortDateString() : Convert.ToDateTime(row["PlannedEndTime"]).ToLocalTime().ToShortDateString(),
                                   OrderNo = row["OrderNo"] != DBNull.Value ? Convert.ToString(row["OrderNo"]) : string.Empty
                               });
                        }
                    }
                }
                if (CheckEnabled)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary, currentUser });
                    }
                    string strSerializedata = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), strSerializedata);
                }
                throw;
            }
            return lstTechnicianAllocations;
        }

        /// <summary>
        /// Lists service-order segments that the procedure reports as unallocated from FromDate
        /// onward for the company. Unlike the other mappings there are no null checks for the
        /// planned times, so a row with a null PlannedStartTime or PlannedEndTime makes
        /// Convert.ToDateTime throw InvalidCastException, which is logged and rethrown.
        /// </summary>
        public List<ServiceOrderSegment> GetUnallocatedServiceOrders(Dictionary<string, string> dictionary, string currentUser)
        {
            List<ServiceOrderSegment> unallocatedSegments = new List<ServiceOrderSegment>();
            try
            {
                bool CheckEnabled = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], currentUser, LoggingConstants.CALL_FROM_ESCHTR);
                if (CheckEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary, currentUser });
                    NLogger.AddLogDetails(dictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // Passed through to the procedure as a string, just as in
                // GetTechnicianAllocations.
                string fromDate = dictionary["FromDate"].ToString();

                DBHelper dbHelper = new DBHelper(new TenantHelper().GetTenantData(dictionary["TenantCode"].ToString()), DBHelper.DatabaseType.ERP);
                List<DbParameter> param = new List<DbParameter> {
                    dbHelper.GetParameter(DBParameter.Company, dictionary["Company"].ToString()),
                    dbHelper.GetParameter(DBParameter.FromDate, fromDate),
               };

                using (var ds = dbHelper.GetDataSet(DBProperty.GetUnallocatedServiceOrders, param, System.Data.CommandType.StoredProcedure))
                {
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                        {
                            // SchHours takes only the Hours part of the TimeSpan, with no rounding
                            // and no days: 09:00 to 11:30 gives "2", and a 26-hour span also gives
                            // "2". Planned times are kept as stored, with no ToLocalTime. Status
                            // is left empty, and ModelDesc and EquipDesc are both filled from the
                            // trimmed ModelDescription.
                            unallocatedSegments.Add(
                                new ServiceOrderSegment
                                {
                                    SONo = Convert.ToString(row["OrderNo"]),
                                    SOSNo = Convert.ToString(row["SegmentNo"]),
                                    ServCntr = Convert.ToString(row["ServiceCenterCode"]).Trim(),
                                    Priority = Convert.ToString(row["Priority"]),
                                    PrmsDate = Convert.ToString(row["PromiseDate"]),
                                    SegmentTypeCode = Convert.ToString(row["SegmentTypeCode"]),
                                    SegmentType = Convert.ToString(row["SegmentType"]),
                                    UnitNo = Convert.ToString(row["UnitNo"]),
                                    Model = Convert.ToString(row["ModelCode"]),
                                    SerialNo = Convert.ToString(row["SerialNo"]),
                                    Manuf = Convert.ToString(row["Manufacturer"]),
                                    Status = string.Empty,
                                    ForemanCode = Convert.ToString(row["ForemanCode"]),
                                    SDate = Convert.ToDateTime(row["PlannedStartTime"]),
                                    EDate = Convert.ToDateTime(row["PlannedEndTime"]),
                                    SchHours = (Convert.ToDateTime(row["PlannedEndTime"]).Subtract(Convert.ToDateTime(row["PlannedStartTime"]))).Hours.ToString(),
                                    ModelDesc = Convert.ToString(row["ModelDescription"]).Trim(),
                                    EquipDesc = Convert.ToString(row["ModelDescription"]).Trim(),
                                });
                        }
                    }
                }
                // The end entry is written only after every row has been mapped, so a trace
                // without an end entry marks a failure during the query or the mapping.
                if (CheckEnabled)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary, currentUser });
                    }
                    string strSerializedata = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"], currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), strSerializedata);
                }
                throw;
            }
            return unallocatedSegments;
        }
    }
}
