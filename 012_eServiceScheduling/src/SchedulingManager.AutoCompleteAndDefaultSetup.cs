/*
 * Builds lookup lists for autocomplete fields, and reads or saves one default setting per user,
 * company and type. GetAutoCompleteDetails either reads the tenant's local staging data through
 * one stored procedure, or hands the request to GetAutoCompleteDetailsFromERP, which runs a
 * separate procedure for each field kind. Both paths turn rows into small string lists: the value
 * first, then the display text. GetDefAdvSetUp and InsertDefAdvSetUp match TrnUserDefaultSetup
 * rows on the same three fields, so a value saved by the second is what the first returns. Every
 * method wraps its work in the same logging pattern: optional start and end entries, plus
 * exception logging before rethrowing. They share the instance field methodInput.
 */
using eService.Common;
using eService.Data.Common;
using eService.Data.ERP;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using eService.Notification;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace eService.Scheduling
{
    public partial class SchedulingManager
    {
        /// <summary>
        /// Returns one inner list per row, holding the value at index 0 and the display text at
        /// index 1. For example, a "customer" row with CustName "North Depot" and CustCode "C01"
        /// becomes ["North Depot", "North Depot(C01)"]. The request must contain TenantCode,
        /// CurrentUser, FetchSOSDataFromStaging and AutoCompFor. The staging path also needs
        /// Prefix, Company, SC and MaxRecords.
        /// </summary>
        public List<List<string>> GetAutoCompleteDetails(Dictionary<string, string> req)
        {
            try
            {
                // Tracing needs both the tenant's API logging switch and the per-user trace
                // switch. The result is computed once and reused for the end entry, so a start
                // entry is only written when a matching end check follows.
                var enableLog = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"]
                    , LoggingConstants.CALL_FROM_COMMON);
                if (enableLog)
                {
                    // methodInput is an instance field rather than a local, so the catch block can
                    // see whether the parameters were already serialized here.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { req });
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Stays empty and is returned as is when the reader has no rows or when
                // AutoCompFor matches none of the cases below.
                List<List<string>> lstAutoComList = new List<List<string>>();

                // This is an exact, case-sensitive comparison with "true". Any other value,
                // including "True" or null, sends the request to the ERP path instead.
                if (Convert.ToString(req["FetchSOSDataFromStaging"]) == "true")
                {
                    // Staging reads explicitly use the tenant's local database. The ERP method
                    // builds its DBHelper without a database type.
                    DBHelper db = new DBHelper(new TenantHelper().GetTenantData(req["TenantCode"].ToString()), DBHelper.DatabaseType.local);
                    // The repository is only used by the "workaddr" case, to format a full address
                    // for each row.
                    LocalRepository repo = new LocalRepository(cs.SetContext(req["TenantCode"]));

                    // Prefix is the typed text, and null becomes an empty string. The other keys
                    // are indexed directly, so a missing or null entry throws before the query
                    // runs. AutoCompFor is passed to the procedure itself, and the same procedure
                    // name is used for every field kind.
                    List<DbParameter> param = new List<DbParameter>
                    {
                        db.GetParameter(DBParameter.Prefix,req["Prefix"] != null ? req["Prefix"].ToString() : string.Empty),
                        db.GetParameter(DBParameter.AutoCompFor,req["AutoCompFor"].ToString()),
                        db.GetParameter(DBParameter.Company,req["Company"].ToString()),
                        db.GetParameter(DBParameter.ServCntr,req["SC"].ToString()),
                        db.GetParameter(DBParameter.MaxRecords,Convert.ToString(req["MaxRecords"].ToString())),
                    };
                    // The using block disposes the reader once the loop ends, including when an
                    // exception is thrown. The null check below covers GetDataReader returning no
                    // reader.
                    using (DbDataReader dr = db.GetDataReader(DBProperty.GetStagingSOSData, param, CommandType.StoredProcedure))
                    {
                        if (dr != null && dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                // The kind is fixed for the whole call, but it is looked up again
                                // for each row. The column names read in each case must be ones
                                // the procedure returns for that kind.
                                switch (req["AutoCompFor"].ToString())
                                {
                                    // For plain fields such as SO, equipment, unit, serial and
                                    // hours, the value and the display text are the same column.
                                    case "so":
                                        lstAutoComList.Add(new List<string> { dr["SONo"].ToString(), dr["SONo"].ToString() });
                                        break;
                                    case "equip":
                                        lstAutoComList.Add(new List<string> { dr["EquipDesc"].ToString(), dr["EquipDesc"].ToString() });
                                        break;
                                    case "unitno":
                                        lstAutoComList.Add(new List<string> { dr["UnitNo"].ToString(), dr["UnitNo"].ToString() });
                                        break;
                                    case "model":
                                        // Coded fields show the description followed by the code
                                        // in brackets with no space. For example, Model "M10" with
                                        // ModelDesc "Loader" gives ["M10", "Loader(M10)"].
                                        lstAutoComList.Add(new List<string> { dr["Model"].ToString(), dr["ModelDesc"].ToString() + "(" + dr["Model"].ToString() + ")" });
                                        break;
                                    case "serialno":
                                        lstAutoComList.Add(new List<string> { dr["SerialNo"].ToString(), dr["SerialNo"].ToString() });
                                        break;
                                    case "customer":
                                        // On this path the customer value is the name, and the
                                        // code only appears inside the display text.
                                        lstAutoComList.Add(new List<string> { dr["CustName"].ToString(), dr["CustName"].ToString() + "(" + dr["CustCode"].ToString() + ")" });
                                        break;
                                    case "custunit":
                                        lstAutoComList.Add(new List<string> { dr["CustUnit"].ToString(), dr["CustUnit"].ToString() });
                                        break;
                                    case "invtocust":
                                        lstAutoComList.Add(new List<string> { dr["InvToCustCode"].ToString(), dr["InvToCustName"].ToString() +
                                        "(" + dr["InvToCustCode"].ToString() + ")" });
                                        break;
                                    case "manuf":
                                        lstAutoComList.Add(new List<string> { dr["Mfg"].ToString(), dr["MfgDesc"].ToString() + "(" + dr["Mfg"].ToString() + ")" });
                                        break;
                                    case "job":
                                        lstAutoComList.Add(new List<string> { dr["JobCode"].ToString(), dr["JobDesc"].ToString() + "(" + dr["JobCode"].ToString() + ")" });
                                        break;
                                    case "component":
                                        lstAutoComList.Add(new List<string> { dr["CompClass"].ToString(), dr["CompDesc"].ToString() + "(" + dr["CompClass"].ToString() + ")" });
                                        break;
                                    case "tech":
                                        lstAutoComList.Add(new List<string> { dr["TechCode"].ToString(), dr["TechName"].ToString() + "(" + dr["TechCode"].ToString() + ")" });
                                        break;
                                    // GetAddress is called once for every row, so formatting cost
                                    // grows with the row count. The value stays the AddressM line,
                                    // while the display text is the composed address.
                                    case "workaddr":
                                        string address = repo.GetAddress(req["TenantCode"], dr["AddressM"].ToString(), dr["ApartNo"].ToString(),
                                            dr["City"].ToString(), dr["State"].ToString(), dr["Country"].ToString(), dr["County"].ToString(),
                                            dr["CountyDesc"].ToString(), dr["Area"].ToString(), dr["Zipcode"].ToString(), req["CurrentUser"]);
                                        lstAutoComList.Add(new List<string> { dr["AddressM"].ToString(), address });
                                        break;
                                    case "sc":
                                        // The sc, servicetype, prodcategory and exesc cases put a
                                        // space before the bracket. For example, ServCntr "01"
                                        // with description "Main" gives "Main (01)".
                                        lstAutoComList.Add(new List<string> { dr["ServCntr"].ToString(), dr["ServCntrDesc"].ToString() + " (" + dr["ServCntr"].ToString() + ")" });
                                        break;
                                    case "segdesc":
                                        lstAutoComList.Add(new List<string> { dr["SegDesc"].ToString(), dr["SegDesc"].ToString() });
                                        break;
                                    case "acthrs":
                                        lstAutoComList.Add(new List<string> { dr["ActHours"].ToString(), dr["ActHours"].ToString() });
                                        break;
                                    case "schhrs":
                                        lstAutoComList.Add(new List<string> { dr["SchHours"].ToString(), dr["SchHours"].ToString() });
                                        break;
                                    case "priority":
                                        lstAutoComList.Add(new List<string> { dr["Priority"].ToString(), dr["Priority"].ToString() });
                                        break;
                                    case "servicetype":
                                        lstAutoComList.Add(new List<string> { dr["ServiceTypeCode"].ToString(), dr["ServiceTypeDesc"].ToString() + " (" + dr["ServiceTypeCode"].ToString() + ")" });
                                        break;
                                    case "prodcategory":
                                        lstAutoComList.Add(new List<string> { dr["ProdCategoryCode"].ToString(), dr["ProdCategoryDesc"].ToString() + " (" + dr["ProdCategoryCode"].ToString() + ")" });
                                        break;
                                    case "histequipunitno":
                                        lstAutoComList.Add(new List<string> { dr["HistEquipUnitNo"].ToString(), dr["HistEquipUnitNo"].ToString() });
                                        break;
                                    case "exesc":
                                        lstAutoComList.Add(new List<string> { dr["ExeServCntr"].ToString(), dr["ExeServCntrDesc"].ToString() + " (" + dr["ExeServCntr"].ToString() + ")" });
                                        break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The ERP method writes its own log entries. Its list replaces the empty one
                    // created above.
                    lstAutoComList = GetAutoCompleteDetailsFromERP(req);
                }

                // The end entry is written only on the success path; the failure path logs through
                // the catch block instead.
                if (enableLog)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }

                return lstAutoComList;
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant switch, separate from tracing, so failures
                // can be recorded even when tracing is off.
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    // The parameters are serialized here only when the start trace did not already
                    // fill methodInput.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { req });
                    }
                    var serilizeData = NLogger.GetSerializedData(ex, req["CurrentUser"]);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod()
                        .Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serilizeData);
                }
                // A bare throw keeps the original exception and stack trace for the caller after
                // logging.
                throw;
            }
        }

        /// <summary>
        /// Queries the ERP side with a separate stored procedure for each field kind and returns
        /// the same value/display shape. Foreman entries carry a third element, the foreman's
        /// service center. The request needs TenantCode, CurrentUser, Prefix, Company and
        /// AutoCompFor, plus optional filter keys when FetchAll is present.
        /// </summary>
        public List<List<string>> GetAutoCompleteDetailsFromERP(Dictionary<string, string> req)
        {
            try
            {
                var enableLog = NLogger.CheckEnableNLog(req["TenantCode"], "api") && NLogger.CheckUserTraceNLog(req["TenantCode"], req["CurrentUser"]
                    , LoggingConstants.CALL_FROM_COMMON);
                if (enableLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { req });
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                List<List<string>> lstAutoComList = new List<List<string>>();

                // Uses the DBHelper constructor without a database type argument, unlike the
                // staging path, which asks for the local database.
                DBHelper db = new DBHelper(new TenantHelper().GetTenantData(req["TenantCode"].ToString()));
                LocalRepository repo = new LocalRepository(cs.SetContext(req["TenantCode"]));

                // Prefix and Company are the only parameters every kind receives. Here Prefix is
                // dereferenced without a null check, so it must be non-null.
                List<DbParameter> param = new List<DbParameter>
                {
                    db.GetParameter(DBParameter.Prefix,req["Prefix"].ToString()),
                    db.GetParameter(DBParameter.Company,req["Company"].ToString()),
                };
                // Only the presence of the FetchAll key is tested, not its value. Without the key,
                // the procedures get just Prefix and Company.
                if (req.ContainsKey("FetchAll"))
                {
                    if (req["AutoCompFor"] == "tech")
                    {
                        // Technician lookups add NonServiceEmp and the service-center list with
                        // single quotes stripped. For example, "'01','02'" becomes "01,02".
                        param.Add(db.GetParameter(DBParameter.NonServiceEmp, req["NonServiceEmp"].ToString()));
                        param.Add(db.GetParameter(DBParameter.ServCntrList, req["SCList"].ToString().Replace("'", "")));
                    }
                    else if (req["AutoCompFor"] == "foreman")
                    {
                        // Foreman lookups ignore any SCList in the request and build the list from
                        // the service centers the local repository returns for the current user
                        // and company.
                        string serviceCenters = string.Empty;
                        List<ServiceCenter> lstServiceCenters =  repo.GetServiceCentersByUser(0, req["Company"], req["TenantCode"], req["CurrentUser"]);
                        if (lstServiceCenters != null && lstServiceCenters.Count > 0)
                        {
                            // Codes are joined with commas and no quotes, so centers 01 and 02
                            // give "01,02". With no centers, the empty string is still sent as
                            // ServCntr.
                            serviceCenters = String.Join(",", lstServiceCenters.Select(x => x.ServCntr)); 
                        }                        
                        param.Add(db.GetParameter(DBParameter.ServCntr, serviceCenters));
                        param.Add(db.GetParameter(DBParameter.FetchAll, req["FetchAll"].ToString().Replace("'", "")));
                    }
                    else
                    {
                        // All other kinds send SCList, with quotes stripped, as ServCntr, together
                        // with the FetchAll value.
                        param.Add(db.GetParameter(DBParameter.ServCntr, req["SCList"].ToString().Replace("'", "")));
                        param.Add(db.GetParameter(DBParameter.FetchAll, req["FetchAll"].ToString().Replace("'", "")));
                    }
                }                

                // Only one case runs per call, so the parameter list is attached to a single
                // command. Kinds that exist only on the staging path, such as "priority" or
                // "servicetype", match no case here and return an empty list.
                switch (req["AutoCompFor"].ToString())
                {
                    case "so":
                        using (DbDataReader dr = db.GetDataReader(DBProperty.GetSOSForAutoComp, param, CommandType.StoredProcedure))
                        {
                            if (dr != null && dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    // Sales orders use the SOS column for both value and display.
                                    lstAutoComList.Add(new List<string> { dr["SOS"].ToString(), dr["SOS"].ToString() });
                                }
                            }
                        }
                        break;
                    case "equip":
                        using (DbDataReader dr = db.GetDataReader(DBProperty.GetEquipForAutoComp, param, CommandType.StoredProcedure))
                        {
                            if (dr != null && dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    lstAutoComList.Add(new List<string> { dr["EquipDesc"].ToString(), dr["EquipDesc"].ToString() });
                                }
                            }
                        }
                        break;
                    case "acthrs":
                        using (DbDataReader dr = db.GetDataReader(DBProperty.GetInvToCustForAutoComp, param, CommandType.StoredProcedure))
                        {
                            if (dr != null && dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    lstAutoComList.Add(new List<string> { dr["InvToCust"].ToString(), dr["InvToCust"].ToString() });
                                }
                            }
                        }
                        break;
                    case "unitno":
                        using (DbDataReader dr = db.GetDataReader(DBProperty.GetUnitNoForAutoComp, param, CommandType.StoredProcedure))
                        {
                            if (dr != null && dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    lstAutoComList.Add(new List<string> { dr["UnitNo"].ToString(), dr["UnitNo"].ToString() });
                                }
                            }
                        }
                        break;
                    case "model":
                        using (DbDataReader dr = db.GetDataReader(DBProperty.GetModelForAutoComp, param, CommandType.StoredProcedure))
                        {
                            if (dr != null && dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    // On this path the model text has a space before the bracket,
                                    // e.g. "Loader (M10)", whereas the staging path gives
                                    // "Loader(M10)".
                                    lstAutoComList.Add(new List<string> { dr["Model"].ToString(), dr["ModelDesc"].ToString() + " ("
                                        + dr["Model"].ToString() + ")" });
                                }
                            }
                        }
                        break;
                    case "serialno":
                        using (DbDataReader dr = db.GetDataReader(DBProperty.GetSerialNoForAutoComp, param, CommandType.StoredProcedure))
                        {
                            if (dr != null && dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    lstAutoComList.Add(new List<string> { dr["SerialNo"].ToString(), dr["SerialNo"].ToString() });
                                }
                            }
                        }
                        break;
                    case "customer":
                        using (DbDataReader dr = db.GetDataReader(DBProperty.GetCustForAutoComp, param, CommandType.StoredProcedure))
                        {
                            if (dr != null && dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    // Here the customer value is CustomerCode and the display is
                                    // the description followed by the code, e.g. ["C01", "North
                                    // Depot(C01)"].
                                    lstAutoComList.Add(new List<string> { dr["CustomerCode"].ToString(), dr["CustomerDesc"].ToString() +
                                        "(" + dr["CustomerCode"].ToString() + ")" });
                                }
                            }
                        }
                        break;
                    case "manuf":
                        using (DbDataReader dr = db.GetDataReader(DBProperty.GetManufForAutoComp, param, CommandType.StoredProcedure))
                        {
                            if (dr != null && dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    // Manufacturer entries use the code as value and show
                                    // description plus code without a space.
                                    lstAutoComList.Add(new List<string> { dr["Manufacturer"].ToString(), dr["ManufDesc"].ToString() +
                                        "(" + dr["Manufacturer"].ToString() + ")" });
                                }
                            }
                        }
                        break;
                    case "job":
                        using (DbDataReader dr = db.GetDataReader(DBProperty.GetJobForAutoComp, param, CommandType.StoredProcedure))
                        {
                            if (dr != null && dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    lstAutoComList.Add(new List<string>
                                    {
                                        dr["JobCode"].ToString(),
                                        dr["JobDesc"].ToString() + "(" + dr["JobCode"].ToString() + ")"
                                    });
                                }
                            }
                        }
                        break;
                    case "component":
                        using (DbDataReader dr = db.GetDataReader(DBProperty.GetComponentForAutoComp, param, CommandType.StoredProcedure))
                        {
                            if (dr != null && dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    // The component value is the component text, and the code only
                                    // appears in brackets in the display text.
                                    lstAutoComList.Add(new List<string> { dr["Component"].ToString(), dr["Component"].ToString()
                                        + "(" + dr["ComponentCode"].ToString() + ")"});
                                }
                            }
                        }
                        break;
                    case "invtocust":
                        using (DbDataReader dr = db.GetDataReader(DBProperty.GetInvToCustForAutoComp, param, CommandType.StoredProcedure))
                        {
                            if (dr != null && dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    // Invoice-to-customer entries use the single InvToCust column
                                    // for both elements.
                                    lstAutoComList.Add(new List<string> { dr["InvToCust"].ToString(), dr["InvToCust"].ToString() });
                                }
                            }
                        }
                        break;
                    case "tech":
                        // Technicians come from the employee procedure. Service-center and
                        // non-service filters reach it only when FetchAll was supplied.
                        using (DbDataReader dr = db.GetDataReader(DBProperty.GetAllEmployee, param, CommandType.StoredProcedure))
                        {
                            if (dr != null && dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    lstAutoComList.Add(new List<string> {
                                        dr["EmpCode"].ToString(), dr["EmpName"].ToString() + " (" + dr["EmpCode"].ToString() + ")" });
                                }
                            }
                        }
                        break;
                    case "foreman":
                        using (DbDataReader dr = db.GetDataReader(DBProperty.GetFormanForAutoComp, param, CommandType.StoredProcedure))
                        {
                            if (dr != null && dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    // Only foreman entries have a third element, so callers can
                                    // read index 2 only for this kind.
                                    lstAutoComList.Add(new List<string> {
                                        dr["ForemanCode"].ToString(),
                                        dr["ForemanName"].ToString() + " (" + dr["ForemanCode"].ToString() + ")",
                                        dr["ForemanSC"].ToString() });
                                }
                            }
                        }
                        break;
                    case "workaddr":
                        using (DbDataReader dr = db.GetDataReader(DBProperty.GetWorkSiteAddrForAutoComp, param, CommandType.StoredProcedure))
                        {
                            if (dr != null && dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    // Addresses are composed the same way as on the staging path,
                                    // with one repository call per row.
                                    string address = repo.GetAddress(req["TenantCode"], dr["AddressM"].ToString(), dr["ApartNo"].ToString(),
                                        dr["City"].ToString(), dr["State"].ToString(), dr["Country"].ToString(), dr["County"].ToString(),
                                        dr["CountyDesc"].ToString(), dr["Area"].ToString(), dr["Zipcode"].ToString(), req["CurrentUser"]);
                                    lstAutoComList.Add(new List<string> { dr["AddressM"].ToString(), address });
                                }
                            }
                        }
                        break;
                    case "sc":
                        using (DbDataReader dr = db.GetDataReader(DBProperty.GetSCForAutoComp, param, CommandType.StoredProcedure))
                        {
                            if (dr != null && dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    // Service centers here show the description directly followed
                                    // by the bracketed code with no space, unlike the staging
                                    // path's "Main (01)".
                                    lstAutoComList.Add(new List<string> { dr["SC"].ToString(), dr["SCDesc"].ToString() + "(" + dr["SC"].ToString() + ")" });
                                }
                            }
                        }
                        break;
                    case "segdesc":
                        using (DbDataReader dr = db.GetDataReader(DBProperty.GetSegDescForAutoComp, param, CommandType.StoredProcedure))
                        {
                            if (dr != null && dr.HasRows)
                            {
                                while (dr.Read())
                                {
                                    lstAutoComList.Add(new List<string> { dr["SegDesc"].ToString(), dr["SegDesc"].ToString() });
                                }
                            }
                        }
                        break;
                }

                if (enableLog)
                {
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }

                return lstAutoComList;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(req["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { req });
                    }
                    var serilizeData = NLogger.GetSerializedData(ex, req["CurrentUser"]);
                    NLogger.AddLogDetails(req["TenantCode"], req["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod()
                        .Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serilizeData);
                }
                throw;
            }
        }

        /// <summary>
        /// Returns the Value of the first TrnUserDefaultSetup matching UserName, Company and Type,
        /// or an empty string when none matches. Logging here is keyed by UserName rather than
        /// CurrentUser and uses a different caller constant from the autocomplete methods.
        /// </summary>
        public string GetDefAdvSetUp(Dictionary<string, string> dictionary)
        {
            try
            {
                var enableLog = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], dictionary["UserName"]
                    , LoggingConstants.CALL_FROM_ESCHTR);
                if (enableLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary });
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                string value = string.Empty;

                List<TrnUserDefaultSetup> lstUserDefaultSetup;
                System.Linq.Expressions.Expression<Func<TrnUserDefaultSetup, Boolean>> filter = c => true;

                // All three fields must match exactly. The dictionary lookups sit inside the
                // lambda, so a missing key only surfaces when the repository evaluates the filter.
                filter = PredicateBuilder.True<TrnUserDefaultSetup>().And(x => x.UserName == dictionary["UserName"] && x.Company == dictionary["Company"] && x.Type == dictionary["Type"]);

                // ToList materializes the query, so the following check really only guards against
                // an empty result.
                lstUserDefaultSetup = _repoUserDefaultSetup.GetWithFilter(dictionary["TenantCode"], dictionary["UserName"], filter).ToList();
                if (lstUserDefaultSetup != null && lstUserDefaultSetup.Count > 0)
                {
                    // If several rows match, the first one in the repository's returned order
                    // wins.
                    value = lstUserDefaultSetup.FirstOrDefault().Value;
                }

                if (enableLog)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }

                return value;
            }
            catch (Exception ex)
            {
                // Same exception pattern as above: log when the tenant's exception switch is on,
                // then rethrow.
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary });
                    }
                    var serilizeData = NLogger.GetSerializedData(ex, dictionary["UserName"]);
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod()
                        .Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serilizeData);
                }
                throw;
            }
        }

        /// <summary>
        /// Upserts the user's default for one company and type. It updates the first matching row,
        /// or inserts a new one when none exists, and returns the stored Value. It needs
        /// TenantCode, UserName, Company, Type and DefaultAdvSetUp.
        /// </summary>
        public string InsertDefAdvSetUp(Dictionary<string, string> dictionary)
        {
            try
            {
                var enableLog = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], dictionary["UserName"]
                    , LoggingConstants.CALL_FROM_ESCHTR);
                if (enableLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary });
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                TrnUserDefaultSetup userdefaultSetup = new TrnUserDefaultSetup();

                System.Linq.Expressions.Expression<Func<TrnUserDefaultSetup, Boolean>> filter = c => true;
                // Uses the same three-field match as GetDefAdvSetUp, so whatever this method saves
                // is what that method later returns.
                filter = PredicateBuilder.True<TrnUserDefaultSetup>().And(x => x.UserName == dictionary["UserName"].ToString() && x.Type == dictionary["Type"].ToString() && x.Company == dictionary["Company"].ToString());

                List<TrnUserDefaultSetup> lstUserDefaultSetup = _repoUserDefaultSetup.GetWithFilter(dictionary["TenantCode"], dictionary["UserName"], filter).ToList();
                // The null-conditional handles a null list, and FirstOrDefault gives null for an
                // empty one. Both cases lead to the insert branch.
                userdefaultSetup = lstUserDefaultSetup?.FirstOrDefault();

                if (userdefaultSetup != null)
                {
                    // An update only overwrites Value and the modification fields, leaving the
                    // creation fields and key fields as they were. Timestamps are stored in UTC.
                    userdefaultSetup.Value = dictionary["DefaultAdvSetUp"];
                    userdefaultSetup.ModifiedBy = dictionary["UserName"];
                    userdefaultSetup.ModifiedOn = DateTime.UtcNow;

                    // The row's DefaultSetupId is passed explicitly to the repository's Update
                    // along with tenant and user.
                    _repoUserDefaultSetup.Update(userdefaultSetup, userdefaultSetup.DefaultSetupId, dictionary["TenantCode"], dictionary["UserName"]);
                }
                else
                {
                    // A new row copies all three match fields from the request, so the next lookup
                    // with the same user, company and type finds it.
                    userdefaultSetup = new TrnUserDefaultSetup();

                    userdefaultSetup.Company = dictionary["Company"];
                    userdefaultSetup.UserName = dictionary["UserName"];
                    userdefaultSetup.Type = dictionary["Type"].ToString();
                    userdefaultSetup.Value = dictionary["DefaultAdvSetUp"];
                    userdefaultSetup.CreatedBy = dictionary["UserName"];
                    userdefaultSetup.CreatedOn = DateTime.UtcNow;

                    // A new row gets its Created fields from the request user and the current UTC
                    // time. No modification fields are set.
                    _repoUserDefaultSetup.Insert(userdefaultSetup, dictionary["TenantCode"], dictionary["UserName"]);
                }

                if (enableLog)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }

                // Both branches leave userdefaultSetup holding the DefaultAdvSetUp value just
                // written, so the caller receives the saved text.
                return userdefaultSetup.Value;
            }
            catch (Exception ex)
            {
                // Failures from the lookup, Update or Insert are logged when enabled and then
                // rethrown unchanged.
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), new object[] { dictionary });
                    }
                    var serilizeData = NLogger.GetSerializedData(ex, dictionary["UserName"]);
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["UserName"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod()
                        .Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serilizeData);
                }
                throw;
            }
        }
    }
}
