/*
 * Returns company configuration rows, ordered by company code, paged and optionally narrowed to
 * codes containing a substring, mapped to CompanyConfig models. The one method hands the sort, the
 * filter and the paging to the repository's Get in a single call and wraps it in the same
 * trace-and-rethrow logging used by the other managers.
 */
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Master;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace eService.Master
{
    /// <summary>
    /// Reads the shift settings of each company (MstCompanyConfig).
    /// </summary>
    public class CompanyConfigManager
    {
        /// <summary>
        /// Only Get is called on this repository.
        /// </summary>
        private readonly GenericRepository<MstCompanyConfig> _repoCompanyConfig;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Set when tracing serializes the parameters; the catch block serializes them only while
        /// this is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        private string source = "BAL";

        public CompanyConfigManager(GenericRepository<MstCompanyConfig> repoCompanyConfig, IDistributedCache distributedCache)
        {
            _repoCompanyConfig = repoCompanyConfig;
            _distributedCache = distributedCache;
            // The instance is not kept; logging goes through NLogger's static members.
            new NLogger(_distributedCache);
        }

        /// <summary>
        /// One page of the companies, ordered by company, whose code contains the filter (all when
        /// it is empty); a page number or size of 0 gives every row.
        /// </summary>
        public List<CompanyConfig> GetAllCompConfig(string tenantCode, int pageNumber, int pageSize, string filter, string currentUser)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (isTrace)
                {
                    // The parameters arrive one by one rather than in a dictionary, so they are
                    // passed one by one to be serialized.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, pageNumber, pageSize, filter, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // The sort goes to the repository together with the paging, so each page is cut
                // from the rows in company order.
                SortExpression<MstCompanyConfig> sortExpression = new SortExpression<MstCompanyConfig>(c => c.Company, ListSortDirection.Ascending);
                // A null predicate stands for no filter; a non-empty filter keeps companies whose
                // code contains it as a substring, e.g. filter 10 keeps codes 100 and A10.
                List<CompanyConfig> companyConfigs = _repoCompanyConfig.Get(tenantCode, currentUser, sortExpression, out int totalCount,
                        string.IsNullOrEmpty(filter) ? null : c => c.Company.Contains(filter), pageNumber, pageSize)
                    .Select(c => new CompanyConfig
                    {
                        CompanyId = c.CompanyId,
                        Company = c.Company,
                        EmployeeShiftType = c.EmployeeShiftType,
                        EmployeeShiftHrs = c.EmployeeShiftHrs,
                        CreatedOn = c.CreatedOn,
                        CreatedBy = c.CreatedBy,
                        ModifiedOn = c.ModifiedOn,
                        ModifiedBy = c.ModifiedBy
                    }).ToList();

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return companyConfigs;
            }
            catch (Exception ex)
            {
                // Exception logging is checked apart from tracing, and the exception is rethrown
                // after it is written.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, pageNumber, pageSize, filter, currentUser);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }
    }
}
