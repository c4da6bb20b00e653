/*
 * Reads and soft-deletes a company's service-center data for one tenant, with every input taken
 * from a string dictionary keyed by TenantCode, CurrentUser, Company and ServiceCenter.
 * GetMappedEmployeeList loads the employees mapped to the company and narrows each employee's
 * mappings to the chosen centers. It then adds center descriptions fetched through CommonManager
 * and returns employees whose default location is among their mappings ahead of the rest.
 * DeactivateServiceCenter marks the company's rows as deleted or inactive across six repositories,
 * then deletes holidays left with no active mapping. Both methods share the methodInput field and
 * the same start, end and exception logging pattern, and rethrow any exception after logging it.
 */
using eService.Data;
using eService.Model.Master;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using eService.Logging;
using eService.Data.Common;
using eService.Common;
using eService.Core;
using System.Net.Http;
using Microsoft.Extensions.Options;
using eService.Model.Common;
using Azure.Core;
using eService.Data.Local;
using eService.Data.Local.Models;
using Microsoft.Extensions.Caching.Distributed;

namespace eService.Master
{
    /// <summary>
    /// Each repository call receives TenantCode and CurrentUser from the request dictionary, so the
    /// tenant is chosen per call rather than per instance.
    /// </summary>
    public class DeactivateServiceCenterManager
    {
        /// <summary>
        /// Builds the tenant-specific context handed to the LocalRepository created in
        /// GetMappedEmployeeList.
        /// </summary>
        ConnectionSetting cs = new ConnectionSetting();
        private readonly Data.Local.GenericRepository<Data.Local.Models.MstUser> _repoUser;
        private readonly Data.Local.GenericRepository<Data.Local.Models.MstCompanyAndServiceCenterDetail> _repoCompanyAndServiceCenterDetail;
        private readonly Data.Local.GenericRepository<Data.Local.Models.MstEmployeeImage> _repoEmployeeImage;
        private readonly Data.Local.GenericRepository<Data.Local.Models.MstEmployeeCalendar> _repoEmployeeCalendar;
        private readonly Data.Local.GenericRepository<Data.Local.Models.TrnNotifSetup> _repoNotificationSetup;
        private readonly Data.Local.GenericRepository<Data.Local.Models.TrnNotifTemplateSetup> _repoTemplateSetup;
        private readonly Data.Local.GenericRepository<Data.Local.Models.MstOrgHoliday> _repoOrgHoliday;
        private readonly Data.Local.GenericRepository<Data.Local.Models.MstOrgHolidayMapping> _repoOrgHolidayMapping;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Holds the serialized request for logging. As an instance field it keeps its value
        /// between calls on the same instance, and the catch blocks rebuild it only while it is
        /// still empty.
        /// </summary>
        string methodInput = string.Empty;
        /// <summary>
        /// Source tag written into every log entry from this class.
        /// </summary>
        string source = "BAL";
        /// <summary>
        /// Only stores the injected repositories and cache. The catch rethrows unchanged, so any
        /// exception reaches the caller as it was raised. The methods below use NLogger only
        /// through its static members.
        /// </summary>
        public DeactivateServiceCenterManager(Data.Local.GenericRepository<Data.Local.Models.MstUser> repoUser, Data.Local.GenericRepository<Data.Local.Models.MstCompanyAndServiceCenterDetail> repoCompanyAndServiceCenterDetail, GenericRepository<MstEmployeeImage> repoEmployeeImage, GenericRepository<MstEmployeeCalendar> repoEmployeeCalendar, GenericRepository<TrnNotifSetup> repoNotificationSetup, GenericRepository<TrnNotifTemplateSetup> repoTemplateSetup, GenericRepository<MstOrgHoliday> repoOrgHoliday, GenericRepository<MstOrgHolidayMapping> repoOrgHolidayMapping, IDistributedCache distributedCache)
        {
            try
            {


                _repoUser = repoUser;

                _repoCompanyAndServiceCenterDetail = repoCompanyAndServiceCenterDetail;
                _repoEmployeeImage = repoEmployeeImage;
                _repoEmployeeCalendar = repoEmployeeCalendar;
                _repoNotificationSetup = repoNotificationSetup;
                _repoTemplateSetup = repoTemplateSetup;
                _repoOrgHoliday = repoOrgHoliday;
                _repoOrgHolidayMapping = repoOrgHolidayMapping;
                _distributedCache = distributedCache;

                // Create instance of NLogger
                NLogger logger = new NLogger(_distributedCache);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Needs the keys TenantCode, CurrentUser, Company and ServiceCenter. A missing key throws,
        /// and the exception goes through the catch below.
        /// </summary>
        public List<EmployeeSCDetails> GetMappedEmployeeList(Dictionary<string, string> reqDictionary)
        {
            try
            {
                // Start and end entries are written only when logging is on for the tenant and
                // tracing is on for the current user. Both checks run once per call.
                bool isNLogEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (isNLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Any value containing selectallsc, in any letter case, becomes null and is passed
                // to GetAllUsersForCompSC in place of a center code. Any other value is passed as
                // it is.
                string sc = (Convert.ToString(reqDictionary["ServiceCenter"]).ToLower().Contains("selectallsc")) ? null : Convert.ToString(reqDictionary["ServiceCenter"]);
                List<string> scMainList = new List<string>();
                List<EmployeeSCDetails> employeeSCCompanyList = new List<EmployeeSCDetails>();
                employeeSCCompanyList = new Data.Local.LocalRepository(cs.SetContext(reqDictionary["TenantCode"].ToString())).GetAllUsersForCompSC(Convert.ToString(reqDictionary["Company"]), sc, Convert.ToString(reqDictionary["TenantCode"]), reqDictionary["CurrentUser"]);

                // Only the first employee is checked. If it carries a ServiceCenter, the requested
                // center alone is kept. Otherwise every center of the company found in any
                // employee's mappings is kept, and duplicates are harmless because the list is
                // only used with Contains.
                if (employeeSCCompanyList != null && employeeSCCompanyList.Count() > 0 && employeeSCCompanyList[0].ServiceCenter != null)
                {
                    scMainList.Add(Convert.ToString(reqDictionary["ServiceCenter"]));
                }
                else
                {
                    employeeSCCompanyList.ForEach(x => scMainList.AddRange(x.MappedDetails.Where(a => a.Company == Convert.ToString(reqDictionary["Company"])).Select(a => a.ServCntr).ToList()));
                }               

                // Drops mappings to other companies or to centers outside scMainList, changing the
                // employees in place. Example: with Company C1 and scMainList [S1], the mappings
                // (C1,S1), (C1,S2) and (C2,S1) reduce to (C1,S1).
                employeeSCCompanyList.ForEach(a => {
                    a.MappedDetails = a.MappedDetails.Where(b => b.Company == Convert.ToString(reqDictionary["Company"]) && scMainList.Contains(b.ServCntr)).ToList();
                });

                // Comma-joined codes of the company's non-deleted center rows. This lists every
                // center of the company, not just the selected ones.
                var compMappedSC = string.Join(",", _repoCompanyAndServiceCenterDetail.GetAll(Convert.ToString(reqDictionary["TenantCode"]), reqDictionary["CurrentUser"]).Where(a => a.Company == Convert.ToString(reqDictionary["Company"]) && a.IsDelete == false).Select(a => a.ServiceCenter).ToList());
                Dictionary<string, string> quickFilterParams = new Dictionary<string, string>();
                quickFilterParams.Add("TenantCode", Convert.ToString(reqDictionary["TenantCode"]));
                quickFilterParams.Add("Company", Convert.ToString(reqDictionary["Company"]));
                quickFilterParams.Add("CurrentUser", Convert.ToString(reqDictionary["CurrentUser"]));
                // Doubles any embedded single quote, then wraps each code in quotes: A,B becomes
                // 'A','B', and an empty list becomes ''.
                quickFilterParams.Add("ServiceCenterList", "'" + compMappedSC.Replace("'", "''").Replace(",", "','") + "'");
                CommonManager commonManager = new CommonManager();
                // Descriptions are fetched once for all of the company's centers and then looked
                // up per mapping.
                List<ServiceCenter> erpSC = commonManager.GetServiceCenterList(quickFilterParams);
                employeeSCCompanyList.ForEach(a => {
                    a.MappedDetails.ForEach(m => {
                        // Takes the description of the matching center, or null when the returned
                        // list has no such code.
                        m.ServCntrDesc = erpSC.Where(x => x.ServCntr == m.ServCntr).Select(x => x.ServCntrDesc).FirstOrDefault();
                    });
                });
                //STEP-6: set default if default is ont he location
                List<EmployeeSCDetails> employeeSCdList = new List<EmployeeSCDetails>();
                // Employees with at least one mapping whose DefaultCompany and
                // DefaultServiceCenter equal that mapping's own company and center come first. The
                // second AddRange takes the exact complement, so each employee appears once and
                // keeps its original order within its group. The FirstOrDefault and Count tests in
                // each condition are equivalent.
                employeeSCdList.AddRange(employeeSCCompanyList.Where(a => a.MappedDetails.Where(x => x.DefaultCompany == x.Company && x.DefaultServiceCenter == x.ServCntr).FirstOrDefault() != null && a.MappedDetails.Where(x => x.DefaultCompany == x.Company && x.DefaultServiceCenter == x.ServCntr).Count() > 0).ToList());
                employeeSCdList.AddRange(employeeSCCompanyList.Where(a => a.MappedDetails.Where(x => x.DefaultCompany == x.Company && x.DefaultServiceCenter == x.ServCntr).FirstOrDefault() == null || a.MappedDetails.Where(x => x.DefaultCompany == x.Company && x.DefaultServiceCenter == x.ServCntr).Count() == 0).ToList());
                if (isNLogEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }

                return employeeSCdList;
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant switch, so errors can be logged even when
                // start and end tracing is off.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {

                    // Rebuilds the parameters only when the start log did not set them. A value
                    // left by an earlier call on this instance is reused as it is.
                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary); }
                    string errorInput = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorInput);
                }
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Soft-deletes a company's data for the chosen centers and returns how many of the six
        /// steps ran. The result is 6 when Company is non-empty and no step throws, because ToList
        /// never yields null and so every null check passes even with no rows. The result is 0 when
        /// Company is empty.
        /// </summary>
        public int DeactivateServiceCenter(Dictionary<string, string> reqDictionary)
        {
            try
            {
                bool isNLogEnabled = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (isNLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                string company = Convert.ToString(reqDictionary["Company"]);
                // For a select-all request, an empty FailedServiceCenters gives null, meaning
                // every center of the company; otherwise only SuccessServiceCenters are processed.
                // Example: ServiceCenter SelectAllSC, FailedServiceCenters S3 and
                // SuccessServiceCenters S1,S2 give S1,S2. Any other ServiceCenter value is used
                // directly.
                string serviceCenter = (Convert.ToString(reqDictionary["ServiceCenter"]).ToLower().Contains("selectallsc")) ? ((String.IsNullOrEmpty(Convert.ToString(reqDictionary["FailedServiceCenters"]))) ? null : Convert.ToString(reqDictionary["SuccessServiceCenters"])) : Convert.ToString(reqDictionary["ServiceCenter"]);
                List<string> scList = new List<string>();
                if (!String.IsNullOrEmpty(serviceCenter))
                {
                    // Split on "," without trimming, so "SC1, SC2" gives " SC2", which matches no
                    // stored code. An empty string leaves scList empty, and the filters below then
                    // match no center.
                    scList = serviceCenter.Split(",").ToList();
                }
                // Counts completed steps, not changed rows.
                int totalResponse = 0;
                // With an empty or null company nothing is read or changed, and 0 is returned.
                if (!String.IsNullOrEmpty(company))
                {
                    //1. MstCompanyAndServiceCenterDetail
                    var scQueryResult = _repoCompanyAndServiceCenterDetail.GetWithFilter(Convert.ToString(reqDictionary["TenantCode"]), reqDictionary["CurrentUser"], (a => a.IsDelete == false && a.Company == company && (serviceCenter != null ? scList.Contains(a.ServiceCenter) : true))).ToList();
                    var userIdList = (scQueryResult.Select(a => a.UserId).ToList()).Distinct();
                    if (scQueryResult != null)
                    {
                        // The step-1 query keeps the company's non-deleted rows and checks scList
                        // only when serviceCenter is not null. All matches are flagged deleted and
                        // saved in one UpdateRange call.
                        scQueryResult.ForEach(a => a.IsDelete = true);
                        _repoCompanyAndServiceCenterDetail.UpdateRange(scQueryResult, Convert.ToString(reqDictionary["TenantCode"]), reqDictionary["CurrentUser"]);
                        totalResponse = totalResponse + 1;
                    }

                    //2. MstEmployeeImage
                    Expression<Func<MstEmployeeImage, bool>> empImageFinalWhere;
                    // Steps 2 to 6 build the same filter with PredicateBuilder. Each starts from
                    // true, ANDs the active or not-deleted flag and the company, then ANDs the
                    // center list only when serviceCenter is not null. The lambdas capture company
                    // and scList, which are not changed afterwards.
                    Expression<Func<MstEmployeeImage, bool>> empImageWhere3 = PredicateBuilder.True<MstEmployeeImage>();
                    empImageWhere3 = PredicateBuilder.And(empImageWhere3, d => d.IsActive == true);
                    empImageWhere3 = PredicateBuilder.And(empImageWhere3, d => d.Company == company);
                    if (serviceCenter != null)
                    {
                        empImageWhere3 = PredicateBuilder.And(empImageWhere3, d => scList.Contains(d.ServiceCenter));
                    }
                    empImageFinalWhere = empImageWhere3;
                    var empImageQueryResult = _repoEmployeeImage.GetWithFilter(Convert.ToString(reqDictionary["TenantCode"]), reqDictionary["CurrentUser"], empImageFinalWhere).ToList();

                    if (empImageQueryResult != null)
                    {
                        // Employee images are switched off through IsActive rather than IsDelete,
                        // which is why the step-2 filter selects rows with IsActive set.
                        empImageQueryResult.ForEach(a => a.IsActive = false);
                        _repoEmployeeImage.UpdateRange(empImageQueryResult, Convert.ToString(reqDictionary["TenantCode"]), reqDictionary["CurrentUser"]);
                        totalResponse = totalResponse + 1;
                    }

                    //3. MstEmployeeCalendar
                    Expression<Func<MstEmployeeCalendar, bool>> empCalFinalWhere;
                    Expression<Func<MstEmployeeCalendar, bool>> empCalWhere3 = PredicateBuilder.True<MstEmployeeCalendar>();
                    empCalWhere3 = PredicateBuilder.And(empCalWhere3, d => d.IsDelete == false);
                    empCalWhere3 = PredicateBuilder.And(empCalWhere3, d => d.Company == company);
                    if (serviceCenter != null)
                    {
                        empCalWhere3 = PredicateBuilder.And(empCalWhere3, d => scList.Contains(d.ServiceCenter));
                    }
                    empCalFinalWhere = empCalWhere3;
                    var empCalendarQueryResult = _repoEmployeeCalendar.GetWithFilter(Convert.ToString(reqDictionary["TenantCode"]), reqDictionary["CurrentUser"], empCalFinalWhere).ToList();

                    if (empCalendarQueryResult != null)
                    {
                        empCalendarQueryResult.ForEach(a => a.IsDelete = true);
                        _repoEmployeeCalendar.UpdateRange(empCalendarQueryResult, Convert.ToString(reqDictionary["TenantCode"]), reqDictionary["CurrentUser"]);
                        totalResponse = totalResponse + 1;
                    }

                    //4. TrnNotifSetup
                    Expression<Func<TrnNotifSetup, bool>> notifSetFinalWhere;
                    Expression<Func<TrnNotifSetup, bool>> notifSetWhere3 = PredicateBuilder.True<TrnNotifSetup>();
                    notifSetWhere3 = PredicateBuilder.And(notifSetWhere3, d => d.IsDelete == false);
                    notifSetWhere3 = PredicateBuilder.And(notifSetWhere3, d => d.Company == company);
                    if (serviceCenter != null)
                    {
                        notifSetWhere3 = PredicateBuilder.And(notifSetWhere3, d => scList.Contains(d.ServiceCenter));
                    }
                    notifSetFinalWhere = notifSetWhere3;
                    var notifySetupQueryResult = _repoNotificationSetup.GetWithFilter(Convert.ToString(reqDictionary["TenantCode"]), reqDictionary["CurrentUser"], notifSetFinalWhere).ToList();

                    if (notifySetupQueryResult != null)
                    {
                        notifySetupQueryResult.ForEach(a => a.IsDelete = true);
                        _repoNotificationSetup.UpdateRange(notifySetupQueryResult, Convert.ToString(reqDictionary["TenantCode"]), reqDictionary["CurrentUser"]);
                        totalResponse = totalResponse + 1;
                    }

                    //5. TrnNotifTemplateSetup
                    Expression<Func<TrnNotifTemplateSetup, bool>> templateSetFinalWhere;
                    Expression<Func<TrnNotifTemplateSetup, bool>> templateSetWhere3 = PredicateBuilder.True<TrnNotifTemplateSetup>();
                    templateSetWhere3 = PredicateBuilder.And(templateSetWhere3, d => d.IsDelete == false);
                    templateSetWhere3 = PredicateBuilder.And(templateSetWhere3, d => d.Company == company);
                    if (serviceCenter != null)
                    {
                        templateSetWhere3 = PredicateBuilder.And(templateSetWhere3, d => scList.Contains(d.ServiceCenter));
                    }
                    templateSetFinalWhere = templateSetWhere3;
                    var templateSetupQueryResult = _repoTemplateSetup.GetWithFilter(Convert.ToString(reqDictionary["TenantCode"]), reqDictionary["CurrentUser"], templateSetFinalWhere).ToList();

                    if (templateSetupQueryResult != null)
                    {
                        templateSetupQueryResult.ForEach(a => a.IsDelete = true);
                        _repoTemplateSetup.UpdateRange(templateSetupQueryResult, Convert.ToString(reqDictionary["TenantCode"]), reqDictionary["CurrentUser"]);
                        totalResponse = totalResponse + 1;
                    }

                    //6. MstOrgHolidayMapping
                    Expression<Func<MstOrgHolidayMapping, bool>> orgHolMapFinalWhere;
                    Expression<Func<MstOrgHolidayMapping, bool>> orgHolMapWhere3 = PredicateBuilder.True<MstOrgHolidayMapping>();
                    orgHolMapWhere3 = PredicateBuilder.And(orgHolMapWhere3, d => d.IsDelete == false);
                    orgHolMapWhere3 = PredicateBuilder.And(orgHolMapWhere3, d => d.Company == company);
                    if (serviceCenter != null)
                    {
                        orgHolMapWhere3 = PredicateBuilder.And(orgHolMapWhere3, d => scList.Contains(d.ServiceCenter));
                    }
                    orgHolMapFinalWhere = orgHolMapWhere3;
                    var orgHolidayMapQueryResult = _repoOrgHolidayMapping.GetWithFilter(Convert.ToString(reqDictionary["TenantCode"]), reqDictionary["CurrentUser"], orgHolMapFinalWhere).ToList();

                    if (orgHolidayMapQueryResult != null)
                    {
                        orgHolidayMapQueryResult.ForEach(a => a.IsDelete = true);
                        // UpdateRange returns the saved mappings, and their OrgHolidayIds name the
                        // holidays that may now have no live mapping.
                        var orgHolMapData = _repoOrgHolidayMapping.UpdateRange(orgHolidayMapQueryResult, Convert.ToString(reqDictionary["TenantCode"]), reqDictionary["CurrentUser"]);

                        // Distinct keeps each holiday once when several of its mappings were
                        // removed together.
                        var idList = orgHolMapData.Select(b => b.OrgHolidayId).ToList().Distinct();

                        // Re-reads every mapping of those holidays after the update and keeps the
                        // ids whose count of non-deleted mappings is zero. Example: holiday 7 is
                        // mapped to S1 and S2. Deactivating S1 leaves one live S2 mapping, so 7
                        // stays; deactivating both leaves zero, so 7 is selected. Filtering and
                        // grouping happen in memory after GetAll.
                        var orgHolidayIdList = _repoOrgHolidayMapping.GetAll(Convert.ToString(reqDictionary["TenantCode"]), reqDictionary["CurrentUser"]).ToList().Where(d => idList.Contains(d.OrgHolidayId)).GroupBy(a => a.OrgHolidayId).Select(group => new {
                            Key = group.Key,
                            Count = group.Count(x => x.IsDelete == false)
                        }).Where(a => a.Count == 0).Select(a => a.Key).ToList();

                        if (orgHolidayIdList != null && orgHolidayIdList.Count() > 0)
                        {
                            // Picks only holidays not already deleted, so repeated runs do not
                            // rewrite them.
                            var orgHolList = _repoOrgHoliday.GetAll(Convert.ToString(reqDictionary["TenantCode"]), reqDictionary["CurrentUser"]).ToList().Where(a => orgHolidayIdList.Contains(a.OrgHolidayId) && a.IsDelete == false).ToList();
                            orgHolList.ForEach(a => a.IsDelete = true);
                            _repoOrgHoliday.UpdateRange(orgHolList, Convert.ToString(reqDictionary["TenantCode"]), reqDictionary["CurrentUser"]);
                        }
                        // Counted once for the whole step, whether or not any holiday was deleted.
                        totalResponse = totalResponse + 1;
                    }
                }
                if (isNLogEnabled)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }

                return totalResponse;
            }
            catch (Exception ex)
            {
                // Same exception logging as in GetMappedEmployeeList, controlled only by the
                // tenant's exception switch.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {

                    if (methodInput == string.Empty) { methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary); }
                    string errorInput = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"]);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorInput);
                }
                throw;
            }
        }
    }
}
