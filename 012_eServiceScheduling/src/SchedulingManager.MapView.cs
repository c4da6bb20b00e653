/*
 * Loads map-view data for scheduling: service order segments, technicians with their positions and
 * assignments, equipment locations, and one service center's address, each read for a tenant from
 * a stored procedure. Every public method takes a request dictionary that must hold TenantCode and
 * CurrentUser plus method-specific keys. The flow is the same each time: optional start trace,
 * resolve tenant data into a DBHelper, bind parameters from the dictionary, map reader rows into
 * model objects, optional end trace, and on exception an optional log entry followed by a rethrow.
 * The methods share the partial class fields methodInput, tenantHelper, source and cs, and write
 * methodInput and tenantHelper on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Data.Common;
using System.Data;
using MySqlConnector;

using eService.Data.Common;
using eService.Data.Local;
using eService.Model.Common;
using eService.Model.Transaction;
using eService.Logging;
using eService.Data.ERP;

namespace eService.Scheduling
{
    public partial class SchedulingManager
    {
        #region --Dispatch Tech Request Work Data

        /// <summary>
        /// Returns one SOSMapView per row of the GetSOSDetailsMapView procedure, filtered by the
        /// Company and SOSList values in req. The list is never null: with no rows, or a null
        /// reader, it comes back empty.
        /// </summary>
        public List<SOSMapView> GetSOSDetailsMapView(Dictionary<string, string> req)
        {
            try
            {
                // Tracing needs both the tenant-wide api switch and the per-user trace switch; &&
                // short-circuits, so the user check runs only when api logging is on. The same
                // flag gates the end entry, so start and end entries are written as a pair.
                bool blMethodStartTrace = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (blMethodStartTrace)
                {
                    // Stored in the class field methodInput so the catch block can reuse the
                    // serialized parameters rather than build them again.
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The tenantHelper field is replaced on every call; the TenantData it returns is
                // what DBHelper uses to reach this tenant's database.
                tenantHelper = new TenantHelper();
                TenantData td = tenantHelper.GetTenantData(req["TenantCode"]);
                DBHelper dbHelper = new DBHelper(td);

                List<SOSMapView> sosList = new List<SOSMapView>();

                // Both values are passed as raw strings from req; a missing key throws
                // KeyNotFoundException inside the try, which then goes through the catch below.
                List<DbParameter> parameters = new List<DbParameter>()
                {
                    dbHelper.GetParameter(DBParameter.Company,req["Company"]),
                    dbHelper.GetParameter(DBParameter.SOSList,req["SOSList"])
                };

                // The repository is created once per call and used only to format each row's
                // worksite address.
                LocalRepository local = new LocalRepository(cs.SetContext(req["TenantCode"]));
                // The using block disposes the reader even when a row fails to convert partway
                // through the loop.
                using (var dataReader = dbHelper.GetDataReader(DBProperty.GetSOSDetailsMapView, parameters, CommandType.StoredProcedure))
                {
                    if (dataReader != null && dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            SOSMapView sos = new SOSMapView();
                            // ToString on a DB NULL (DBNull) yields an empty string, so these text
                            // fields end up empty rather than null.
                            sos.CustCode = dataReader["CustCode"].ToString();
                            sos.CustName = dataReader["CustName"].ToString();
                            sos.SONo = dataReader["SONo"].ToString();
                            sos.SOSNo = dataReader["SOSNo"].ToString();
                            sos.Status = dataReader["Status"].ToString();
                            sos.SchHours = dataReader["SchHours"].ToString();
                            // Convert.ToDateTime throws InvalidCastException on DBNull, so a row
                            // with a null SDate or EDate aborts the whole call through the catch
                            // block.
                            sos.SDate = Convert.ToDateTime(dataReader["SDate"]);
                            sos.EDate = Convert.ToDateTime(dataReader["EDate"]);
                            // Arguments to GetAddress are positional; string.Empty fills the slot
                            // between CountyName and Area, so keep this order when editing.
                            sos.WorksiteAddress = local.GetAddress(td.TenantCode, dataReader["AAddress"].ToString(), dataReader["ApartmentNo"].ToString(), dataReader["City"].ToString(), dataReader["State"].ToString(), dataReader["Country"].ToString(), dataReader["CountyName"].ToString(), string.Empty, dataReader["Area"].ToString(), dataReader["Zipcode"].ToString(), req["CurrentUser"]);
                            // Convert.ToString also turns DBNull into an empty string, matching
                            // the ToString calls above.
                            sos.UnitNo = Convert.ToString(dataReader["UnitNo"]);
                            sosList.Add(sos);
                        }
                    }
                }

                if (blMethodStartTrace)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                return sosList;

            }
            catch (Exception ex)
            {
                // Exception logging has its own switch, separate from the trace flag, so failures
                // can be logged even when tracing is off.
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    // methodInput is filled only when the start trace ran; if it is still empty it
                    // is built here so the exception entry carries the request values.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), req);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, req["CurrentUser"], "", "", "");

                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }

                // A bare throw rethrows the original exception with its stack trace intact, so
                // callers see the real failure after it is logged.
                throw;
            }
        }



        #endregion

        /// <summary>
        /// Reads two result sets from one procedure call. The first holds assignment rows and the
        /// second holds technician rows; each technician gets the assignments whose EmpCode matches
        /// its own.
        /// </summary>
        public List<EmployeeMapView> GetTechnicianDetailsMapView(Dictionary<string, string> req)
        {
            try
            {
                bool blMethodStartTrace = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (blMethodStartTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                tenantHelper = new TenantHelper();
                TenantData td = tenantHelper.GetTenantData(req["TenantCode"]);
                DBHelper dbHelper = new DBHelper(td);

                List<EmployeeMapView> technicians = new List<EmployeeMapView>();

                List<DbParameter> parameters = new List<DbParameter>()
                {
                    dbHelper.GetParameter(DBParameter.Company, req["Company"]),
                    dbHelper.GetParameter(DBParameter.EmpList, req["EmpList"])
                };


                // Only one reader is opened, so both result sets must be consumed in order: first
                // the assignments, then the technicians.
                using (var dataReader = dbHelper.GetDataReader(DBProperty.GetTechnicianDetailsMapView, parameters, CommandType.StoredProcedure))
                {
                    // Built completely before NextResult is called, because the reader is
                    // forward-only and the first result set cannot be revisited.
                    List<EmpAssignmentBase> asList = new List<EmpAssignmentBase>();
                    if (dataReader != null && dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            EmpAssignmentBase asBase = new EmpAssignmentBase();
                            asBase.EmpCode = dataReader["EmpCode"].ToString();
                            asBase.SONo = dataReader["SONo"].ToString();
                            // SOSNo is an int here, unlike the string in GetSOSDetailsMapView; a
                            // non-numeric value throws FormatException and DBNull throws
                            // InvalidCastException.
                            asBase.SOSNo = Convert.ToInt32(dataReader["SOSNo"]);
                            asBase.SDate = Convert.ToDateTime(dataReader["SDate"]);
                            asBase.EDate = Convert.ToDateTime(dataReader["EDate"]);
                            asBase.CustName = dataReader["CustName"].ToString();
                            asBase.SOSStatus = dataReader["Status"].ToString();
                            asList.Add(asBase);
                        }
                    }

                    // NextResult moves to the technician result set even when the first set was
                    // empty; if the procedure returns only one set it yields false and the
                    // technician list stays empty.
                    if (dataReader != null && dataReader.NextResult())
                    {
                        while (dataReader.Read())
                        {
                            EmployeeMapView tech = new EmployeeMapView();
                            tech.EmpCode = dataReader["EmpCode"].ToString();
                            tech.Lat = Convert.ToDouble(dataReader["Lat"]);
                            tech.Long = Convert.ToDouble(dataReader["Long"]);
                            tech.LastUpdatedOn = dataReader["LastUpdatedOn"].ToString();
                            tech.EmpName = dataReader["EmpName"].ToString();
                            tech.Foreman = dataReader["Foreman"].ToString();
                            tech.ForemanName = dataReader["ForemanName"].ToString();
                            tech.ServCntr = dataReader["ServCntr"].ToString();
                            tech.ServCntrDesc = dataReader["ServCntrDesc"].ToString();

                            // AssignList is assigned only when at least one assignment row exists.
                            // With no assignments at all it keeps EmployeeMapView's default; when
                            // other employees have assignments but this one has none, it becomes
                            // an empty list.
                            if(asList != null && asList.Count > 0)
                            {
                                // Matching trims both codes and compares them case-sensitively, so
                                // "E01 " matches "E01" but "e01" does not. Each technician scans
                                // the whole assignment list.
                                List<EmpAssignmentBase> asBase = asList.Where(x => x.EmpCode.Trim().Equals(dataReader["EmpCode"].ToString().Trim())).ToList();
                                tech.AssignList = asBase;
                            }


                            technicians.Add(tech);
                        }

                    }
                }

                if (blMethodStartTrace)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                return technicians;

            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), req);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, req["CurrentUser"], "", "", "");

                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }

                throw;
            }
        }

        /// <summary>
        /// Returns one Equipment per row of the GetEquipmentDetailsMapView procedure, filtered by
        /// Company and UnitNoList. The list is empty when no rows come back.
        /// </summary>
        public List<Equipment> GetEquipmentDetailsMapView(Dictionary<string, string> req)
        {
            try
            {
                bool blMethodStartTrace = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (blMethodStartTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                tenantHelper = new TenantHelper();
                TenantData td = tenantHelper.GetTenantData(req["TenantCode"]);
                DBHelper dbHelper = new DBHelper(td);

                List<Equipment> equipments = new List<Equipment>();

                List<DbParameter> parameters = new List<DbParameter>()
                {
                    dbHelper.GetParameter(DBParameter.Company,req["Company"]),
                    dbHelper.GetParameter(DBParameter.UnitNoList,req["UnitNoList"])
                };

                // Lat and Long are read below as strings, not parsed, so null coordinates become
                // empty strings instead of throwing as they do for technicians.
                using (var dataReader = dbHelper.GetDataReader(DBProperty.GetEquipmentDetailsMapView, parameters, CommandType.StoredProcedure))
                {
                    if (dataReader != null && dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            Equipment equipment = new Equipment();
                            equipment.UnitNo = dataReader["UnitNo"].ToString();
                            equipment.Lat = dataReader["Lat"].ToString();
                            equipment.Long = dataReader["Long"].ToString();
                            equipment.EquipAddr = dataReader["EquipAddr"].ToString();
                            equipment.SerialNo = dataReader["SerialNo"].ToString();
                            equipment.Model = dataReader["Model"].ToString();
                            equipment.ModelDesc = dataReader["ModelDesc"].ToString();
                            equipment.CustomerCode = dataReader["CustomerCode"].ToString();
                            equipment.CustomerName = dataReader["CustomerName"].ToString();
                            equipment.PhysicalStatus = dataReader["PhysicalStatus"].ToString();
                            equipment.MachineNo = dataReader["MachineNo"].ToString();
                            // GPSLastUpdate keeps the provider's ToString text; no date parsing or
                            // formatting is applied here.
                            equipment.GPSLastUpdate = dataReader["GPSLastUpdate"].ToString();
                            equipments.Add(equipment);
                        }

                    }
                }

                if (blMethodStartTrace)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                return equipments;

            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), req);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, req["CurrentUser"], "", "", "");

                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }

                throw;
            }
        }

        /// <summary>
        /// Finds equipment near a point by calling a named MySQL procedure directly through
        /// MySqlConnector instead of DBHelper.GetDataReader. It passes CenterPos and Distance from
        /// req.
        /// </summary>
        public List<Equipment> GetOtherEquipmentDetailsMapView(Dictionary<string, string> req)
        {
            try
            {
                bool blMethodStartTrace = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_ESCHTR);
                if (blMethodStartTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                tenantHelper = new TenantHelper();
                TenantData td = tenantHelper.GetTenantData(req["TenantCode"]);
                DBHelper dbHelper = new DBHelper(td);

                List<Equipment> equipments = new List<Equipment>();

                // The connection uses the tenant's connection string taken from DBHelper, so it
                // targets the same database as the other methods.
                MySqlConnection con = new MySqlConnection(dbHelper.ConnectionString);
                // A newly constructed connection starts Closed, so Open always runs here.
                if ((con.State.Equals(ConnectionState.Closed)))
                {
                    con.Open();
                }

                // The procedure name is a literal string here, not a DBProperty value, so it must
                // match the database exactly.
                MySqlCommand command = new MySqlCommand("eServicePlus_GetOtherEquipmentLocation", con);

                command.CommandType = CommandType.StoredProcedure;
                // Both parameters are bound as VarChar, Distance included, so the procedure
                // receives text and does any numeric conversion itself.
                command.Parameters.Add("@CenterPos", MySqlDbType.VarChar);
                command.Parameters["@CenterPos"].Value = req["CenterPos"].ToString();
                command.Parameters.Add("@Distance", MySqlDbType.VarChar);
                command.Parameters["@Distance"].Value = req["Distance"].ToString();

                // CommandBehavior.CloseConnection ties the connection to the reader, so disposing
                // the reader at the end of the using block also closes con.
                using (var dataReader = command.ExecuteReader(CommandBehavior.CloseConnection))
                {
                    if (dataReader != null && dataReader.HasRows)
                    {
                        while (dataReader.Read())
                        {
                            // Only UnitNo, Lat, Long, SerialNo, Model and MachineNo are filled;
                            // the address, customer, status and GPS fields set by
                            // GetEquipmentDetailsMapView stay at their defaults.
                            Equipment equipment = new Equipment();
                            equipment.UnitNo = dataReader["UnitNo"].ToString();
                            equipment.Lat = dataReader["Lat"].ToString();
                            equipment.Long = dataReader["Long"].ToString();
                            equipment.SerialNo = dataReader["SerialNo"].ToString();
                            equipment.Model = dataReader["Model"].ToString();
                            equipment.MachineNo = dataReader["MachineNo"].ToString();
                            equipments.Add(equipment);
                        }
                    }
                }

                if (blMethodStartTrace)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                return equipments;

            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), req);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, req["CurrentUser"], "", "", "");

                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }

                throw;
            }
        }

        /// <summary>
        /// Returns a single ServiceCenter for the Company and ServCntrList in req. With no rows it
        /// returns a new ServiceCenter with default fields, never null.
        /// </summary>
        public ServiceCenter GetServiceCenterAddress(Dictionary<string, string> req)
        {
            try
            {
                // Tracing here checks CALL_FROM_COMMON, not CALL_FROM_ESCHTR, so a different user
                // trace setting controls this method.
                bool blMethodStartTrace = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"], LoggingConstants.CALL_FROM_COMMON);
                if (blMethodStartTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), req);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                tenantHelper = new TenantHelper();
                TenantData td = tenantHelper.GetTenantData(req["TenantCode"]);
                DBHelper dbHelper = new DBHelper(td);

                ServiceCenter servCntr = new ServiceCenter();

                List<DbParameter> parameters = new List<DbParameter>()
                {
                    dbHelper.GetParameter(DBParameter.Company,req["Company"]),
                    dbHelper.GetParameter(DBParameter.ServCntrList,req["ServCntrList"])
                };

                using (var dataReader = dbHelper.GetDataReader(DBProperty.GetServiceCenterAddress, parameters, CommandType.StoredProcedure))
                {
                    if (dataReader != null && dataReader.HasRows)
                    {
                        // Each row overwrites the same object, so when the procedure returns
                        // several rows the last row read wins.
                        while (dataReader.Read())
                        {
                            servCntr.ServCntr = dataReader["ServCntr"].ToString();
                            servCntr.ServCntrDesc = dataReader["ServCntrDesc"].ToString();
                            // The address is rebuilt for each row by appending each non-blank,
                            // trimmed part followed by a comma with no space. The order is
                            // AAddress, ApartmentNo, CountyName, City, State, ZipCode, Country,
                            // then Area.
                            StringBuilder sb = new StringBuilder();
                            // Blank or whitespace-only parts are skipped entirely, so no empty
                            // segments like ",," appear.
                            if (!dataReader["AAddress"].ToString().Trim().Equals(string.Empty))
                            {
                                sb.Append(dataReader["AAddress"].ToString().Trim() + ",");
                            }
                            if (!dataReader["ApartmentNo"].ToString().Trim().Equals(string.Empty))
                            {
                                sb.Append(dataReader["ApartmentNo"].ToString().Trim() + ",");
                            }
                            // CountyName comes before City here, which is a different order from
                            // the GetAddress call in GetSOSDetailsMapView.
                            if (!dataReader["CountyName"].ToString().Trim().Equals(string.Empty))
                            {
                                sb.Append(dataReader["CountyName"].ToString().Trim() + ",");
                            }
                            if (!dataReader["City"].ToString().Trim().Equals(string.Empty))
                            {
                                sb.Append(dataReader["City"].ToString().Trim() + ",");
                            }

                            if (!dataReader["State"].ToString().Trim().Equals(string.Empty))
                            {
                                sb.Append(dataReader["State"].ToString().Trim() + ",");
                            }

                            if (!dataReader["ZipCode"].ToString().Trim().Equals(string.Empty))
                            {
                                sb.Append(dataReader["ZipCode"].ToString().Trim() + ",");
                            }

                            if (!dataReader["Country"].ToString().Trim().Equals(string.Empty))
                            {
                                sb.Append(dataReader["Country"].ToString().Trim() + ",");
                            }

                            // Area is appended without a comma. Example: AAddress "12 Main St",
                            // City "Springfield", State "IL" and all else blank gives "12 Main
                            // St,Springfield,IL," with a trailing comma; with Area "North" it
                            // gives "12 Main St,Springfield,IL,North".
                            if (!dataReader["Area"].ToString().Trim().Equals(string.Empty))
                            {
                                sb.Append(dataReader["Area"].ToString().Trim());
                            }

                            // Assigned once per row, so the address always matches the ServCntr
                            // and ServCntrDesc set from that same row.
                            servCntr.Address = sb.ToString();
                        }
                    }

                }

                if (blMethodStartTrace)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                return servCntr;

            }
            catch (Exception ex)
            {
                // As in the other methods, the exception entry is gated only by the api exception
                // switch and is written before the rethrow.
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodInfo.GetCurrentMethod(), req);
                    }
                    string serializedData = NLogger.GetSerializedData(ex, req["CurrentUser"], "", "", "");

                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodInfo.GetCurrentMethod().DeclaringType.Name + "." + MethodInfo.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }

                throw;
            }
        }
    }
}
