/*
 * Reads one service-order segment's details from the ERP database through a stored procedure, and
 * sends labour lines to the labour-booking service as XML over HTTP. The segment lookup copies the
 * first result row into ServiceOrderSegmentDetails by matching column names to property names. It
 * writes NLog entries at start and end only when tracing is on for the tenant and user. On failure
 * it writes an exception entry and rethrows. ToXML builds the body that CallBDEService posts, so
 * callers run the two in that order.
 */
using eService.Data.Common;
using eService.Data.ERP;
using eService.Data.Local;
using eService.Logging;
using eService.Model.Common;
using eService.Model.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

namespace eService.Service
{
    /// <summary>
    /// Service-order data for the notices (segment details from the ERP) and the booking of
    /// labour lines in the labour-booking (BDE) service.
    /// </summary>
    public class ServiceManager
    {
        /// <summary>
        /// Holds the serialized call parameters for the log. As an instance field it keeps its
        /// value across calls on the same object, and the catch block recomputes it only while it
        /// is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Source label written with every log entry from this class.
        /// </summary>
        private string source = "BAL";
        /// <summary>
        /// Builds the tenant context for the local repository that holds the app settings, such as
        /// BDEServiceUrl.
        /// </summary>
        private readonly ConnectionSetting cs = new ConnectionSetting();

        /// <summary>
        /// The details of one segment. ServiceOrder holds "order|segment"; the other keys are
        /// TenantCode, Company, UserTimeZone and CurrentUser. Each column of the ERP row fills the
        /// property of the same name.
        /// </summary>
        public SegmentDetailsList GetServiceOrderSegmentDetails(Dictionary<string, string> reqDictionary)
        {
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                // Tracing needs both tenant-level API logging and the user's trace flag. It is
                // computed once so that the start and end entries are written as a pair.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // "A1|3" gives order "A1" and segment "3". A value without "|" has one part, so
                // the segment parameter is passed as null.
                string[] order = reqDictionary["ServiceOrder"].Split('|');
                DBHelper dbHelper = new DBHelper(TenantHelper.Instance.GetTenantData(tenantCode), DBHelper.DatabaseType.ERP);
                List<DbParameter> parameters = new List<DbParameter>
                {
                    dbHelper.GetParameter(DBParameter.Company, reqDictionary["Company"]),
                    dbHelper.GetParameter(DBParameter.ServiceOrder, order[0]),
                    dbHelper.GetParameter(DBParameter.ServiceSegment, order.Length > 1 ? order[1] : null)
                };
                // The object is returned even when no row comes back, so callers get a details
                // instance whose properties keep their default values.
                SegmentDetailsList details = new SegmentDetailsList { SODeatils = new ServiceOrderSegmentDetails() };
                using (DataSet ds = dbHelper.GetDataSet(DBProperty.GetServiceOrderSegmentDetails, parameters, CommandType.StoredProcedure))
                {
                    // With no table or an empty table, the mapping step is skipped.
                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow row = ds.Tables[0].Rows[0];
                        // Only the first row is read. Properties without a matching column, or
                        // whose value is DBNull, are skipped and keep their defaults.
                        foreach (PropertyInfo property in typeof(ServiceOrderSegmentDetails).GetProperties().Where(p => ds.Tables[0].Columns.Contains(p.Name) && row[p.Name] != DBNull.Value))
                        {
                            // The value is converted to the property's own type, for example a
                            // decimal column into an int property. A value that cannot be
                            // converted throws and lands in the catch below.
                            property.SetValue(details.SODeatils, Convert.ChangeType(row[property.Name], property.PropertyType));
                        }
                    }
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return details;
            }
            catch (Exception ex)
            {
                // Exception logging depends only on the tenant setting, not on the user trace
                // flag.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>The labour lines as the XML the labour-booking service reads.</summary>
        public string ToXML(AddEditDelete addEditDelete)
        {
            using StringWriter writer = new StringWriter();
            // The serializer writes the public members of AddEditDelete under its default element
            // names.
            new XmlSerializer(typeof(AddEditDelete)).Serialize(writer, addEditDelete);
            return writer.ToString();
        }

        /// <summary>
        /// Posts the labour lines to the labour-booking service at the tenant's setting
        /// BDEServiceUrl, for the company; a refusal throws.
        /// </summary>
        public void CallBDEService(string xml, string company, string tenantCode)
        {
            // The URL is read from the tenant's local settings on every call, so a changed setting
            // takes effect without a restart.
            string url = new LocalRepository(cs.SetContext(tenantCode)).GetAppConfigDetails("BDEServiceUrl", tenantCode).Value;
            using HttpClient client = new HttpClient();
            // TrimEnd drops a trailing "/" before the query string is added, and the company is
            // escaped, so "A&B" is sent as "A%26B". Result waits for the response, and
            // EnsureSuccessStatusCode throws HttpRequestException for any non-2xx status.
            client.PostAsync(url.TrimEnd('/') + "?company=" + Uri.EscapeDataString(company), new StringContent(xml, Encoding.UTF8, "application/xml")).Result.EnsureSuccessStatusCode();
        }
    }
}
