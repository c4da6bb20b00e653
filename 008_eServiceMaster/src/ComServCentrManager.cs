/*
 * Serves a user's company and service-centre mappings from the local database and fills in
 * service-centre descriptions from the ERP. GetCompanyByUser and GetDefaultCompSerCenterUser both
 * read the user's rows through GetUserRows, whose order by company and then service centre decides
 * which row each group's First() picks. GetServiceCentersByUser reads its centres through a
 * LocalRepository built for the tenant, then asks CommonManager for their ERP descriptions with
 * the same request shape that GetServiceCenterList passes straight through. Each public method
 * reads TenantCode and CurrentUser, traces start and end when tracing is on, and on any exception
 * logs it when exception logging is enabled and rethrows.
 */
using eService.Core;
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using eService.Model.Master;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace eService.Master
{
    /// <summary>
    /// The companies and service centres each user is mapped to (MstCompanyAndServiceCenterDetail,
    /// rows not deleted; user 0 holds the tenant's own list), with the descriptions of the centres
    /// from the ERP.
    /// </summary>
    public class ComServCentrManager
    {
        /// <summary>
        /// Mapping rows, read only through GetUserRows.
        /// </summary>
        private readonly GenericRepository<MstCompanyAndServiceCenterDetail> _repoCompSC;
        /// <summary>
        /// Kept to build NLogger and each CommonManager this class creates.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Set when tracing serializes the call parameters; a catch block serializes them only
        /// while this is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Layer name written with each log entry.
        /// </summary>
        private string source = "BAL";

        public ComServCentrManager(GenericRepository<MstCompanyAndServiceCenterDetail> repoCompSC, IDistributedCache distributedCache)
        {
            _repoCompSC = repoCompSC;
            _distributedCache = distributedCache;
            // The instance is not kept; logging goes through NLogger's static members.
            new NLogger(_distributedCache);
        }

        /// <summary>
        /// The companies the user is mapped to, once each, with the user's default company. Keys:
        /// TenantCode, CurrentUser, UserId.
        /// </summary>
        public List<Company> GetCompanyByUser(Dictionary<string, string> reqDictionary)
        {
            // Read before the try, so a missing TenantCode or CurrentUser key throws without an
            // exception log entry.
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                // The user trace check runs only when the tenant's api logging is on; this class
                // traces under CALL_FROM_COMMON.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Convert.ToInt32 turns a null value into 0 and throws FormatException on text
                // that is not a number; since this is inside the try, that failure is logged.
                int userId = Convert.ToInt32(reqDictionary["UserId"]);
                // One Company per distinct company code. DefaultCompany comes from the group's
                // first row, and because GetUserRows orders by service centre within a company,
                // that is the row with the lowest service centre: rows C1/SC1 with default C1 and
                // C1/SC2 with default C2 give C1 with default C1.
                List<Company> companies = GetUserRows(tenantCode, currentUser, userId)
                    .GroupBy(x => x.Company)
                    .OrderBy(x => x.Key)
                    .Select(x => new Company
                    {
                        CompanyId = x.Key,
                        DefaultCompany = x.First().DefaultCompany,
                        TenantCode = tenantCode
                    }).ToList();

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return companies;
            }
            catch (Exception ex)
            {
                // Logged only when exception logging is enabled for the tenant, whether or not
                // tracing was on.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // Rethrown unchanged after logging.
                throw;
            }
        }

        /// <summary>
        /// The service centres of the company that the user is mapped to (user 0: those of every
        /// user), with their ERP descriptions and the user's defaults. Keys: TenantCode,
        /// CurrentUser, UserId, Company.
        /// </summary>
        public List<ServiceCenter> GetServiceCentersByUser(Dictionary<string, string> reqDictionary)
        {
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // A repository bound to this tenant's context, created anew on each call.
                LocalRepository localRepository = new LocalRepository(new ConnectionSetting().SetContext(tenantCode));
                // UserId converts as in GetCompanyByUser; Company is passed on as given.
                List<ServiceCenter> serviceCenters = localRepository.GetServiceCentersByUser(Convert.ToInt32(reqDictionary["UserId"]), reqDictionary["Company"], tenantCode, currentUser);
                // With no centres the ERP is not called and the empty list is returned.
                if (serviceCenters.Count > 0)
                {
                    // The ERP request carries only these four keys. ServiceCenterList doubles each
                    // single quote inside a code and wraps each code in quotes: SC1 and O'B become
                    // 'SC1','O''B'.
                    Dictionary<string, string> erpRequest = new Dictionary<string, string>
                    {
                        { "TenantCode", tenantCode },
                        { "CurrentUser", currentUser },
                        { "Company", reqDictionary["Company"] },
                        { "ServiceCenterList", "'" + string.Join("','", serviceCenters.Select(s => s.ServCntr.Replace("'", "''"))) + "'" }
                    };
                    // A new CommonManager is made for this call with the same cache.
                    List<ServiceCenter> erpServiceCenters = new CommonManager(_distributedCache).GetServiceCenterList(erpRequest);
                    // Each centre takes the description of the first ERP centre with an equal code
                    // (exact, case-sensitive string comparison), or null when the ERP did not
                    // return that code.
                    serviceCenters.ForEach(s => s.ServCntrDesc = erpServiceCenters.Where(e => e.ServCntr == s.ServCntr).Select(e => e.ServCntrDesc).FirstOrDefault());
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                // Returned in the order LocalRepository gave.
                return serviceCenters;
            }
            catch (Exception ex)
            {
                // Failures from both the local read and the ERP call end here and are rethrown
                // after logging.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// The ERP's service centres of a company, all of them or those of the list. Keys:
        /// TenantCode, CurrentUser, Company, ServiceCenterList (quoted and comma-separated, e.g.
        /// 'SC1','SC2'; empty for all).
        /// </summary>
        public List<ServiceCenter> GetServiceCenterList(Dictionary<string, string> reqDictionary)
        {
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // The request dictionary goes through unchanged, so the caller supplies
                // ServiceCenterList in its quoted form; this method adds only the tracing and the
                // exception logging.
                List<ServiceCenter> serviceCenters = new CommonManager(_distributedCache).GetServiceCenterList(reqDictionary);

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return serviceCenters;
            }
            catch (Exception ex)
            {
                // As in the other methods, logged only when exception logging is enabled, then
                // rethrown.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// The user's company and service-centre rows (listCompServiceCenters) and the user's
        /// default company and centre, once each (listDefaultCmpanies). Keys: TenantCode,
        /// CurrentUser, UserId.
        /// </summary>
        public CompSCAppConViewModel GetDefaultCompSerCenterUser(Dictionary<string, string> reqDictionary)
        {
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // One ComServCentr per not-deleted row, copied field by field, in company and then
                // service-centre order.
                List<ComServCentr> rows = GetUserRows(tenantCode, currentUser, Convert.ToInt32(reqDictionary["UserId"])).Select(x => new ComServCentr
                {
                    ComServCentrDtlId = x.CompanyAndServiceCenterDetailId,
                    UserId = x.UserId,
                    Company = x.Company,
                    ServiceCenter = x.ServiceCenter,
                    DefaultCompany = x.DefaultCompany,
                    DefaultServiceCenter = x.DefaultServiceCenter,
                    CreatedOn = x.CreatedOn,
                    CreatedBy = x.CreatedBy,
                    ModifiedOn = x.ModifiedOn,
                    ModifiedBy = x.ModifiedBy
                }).ToList();
                // Rows with a null or empty DefaultCompany are left out of the defaults even if
                // they name a default service centre. The grouping key is the pair of defaults, so
                // rows defaulting to C1/SC1, C1/SC1 and C1/SC2 give two entries; UserId comes from
                // each group's first row, and Company and ServiceCenter repeat the default pair.
                CompSCAppConViewModel compSCAppCon = new CompSCAppConViewModel
                {
                    listCompServiceCenters = rows,
                    listDefaultCmpanies = rows.Where(x => !string.IsNullOrEmpty(x.DefaultCompany))
                        .GroupBy(x => new { x.DefaultCompany, x.DefaultServiceCenter })
                        .Select(x => new ComServCentr
                        {
                            UserId = x.First().UserId,
                            Company = x.Key.DefaultCompany,
                            ServiceCenter = x.Key.DefaultServiceCenter,
                            DefaultCompany = x.Key.DefaultCompany,
                            DefaultServiceCenter = x.Key.DefaultServiceCenter
                        }).ToList()
                };

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return compSCAppCon;
            }
            catch (Exception ex)
            {
                // Logged when exception logging is enabled, then rethrown to the caller.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>The user's rows that are not deleted, by company and service centre.</summary>
        private List<MstCompanyAndServiceCenterDetail> GetUserRows(string tenantCode, string currentUser, int userId)
        {
            // The rows are loaded before they are sorted, so the ordering runs in memory. Both
            // public callers depend on this company-then-service-centre order for the rows their
            // First() calls pick.
            return _repoCompSC.GetWithFilter(tenantCode, currentUser, x => x.UserId == userId && !x.IsDelete).ToList()
                .OrderBy(x => x.Company).ThenBy(x => x.ServiceCenter).ToList();
        }
    }
}
