using eService.Model.Common;
using eService.Model.Master;
using eService.Web.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace eService.Web.Common
{
    /// <summary>
    /// The tenant's settings for the web front end, from api/AppConfig/GetAppConfig, kept in the
    /// distributed cache under "AppSettings" + tenant code (the entry NLogger's web path reads). The
    /// tenant is the session's ("TenantCode"), before a login the configured one.
    /// </summary>
    public class UserCacheManager
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IDistributedCache _distributedCache;
        private readonly IOptions<MyConfiguration> _config;
        /// <summary>The settings already read during this request, by cache key.</summary>
        private readonly Dictionary<string, List<ApplicationConfiguration>> appSettings = new Dictionary<string, List<ApplicationConfiguration>>();

        public UserCacheManager(IHttpContextAccessor httpContextAccessor, IDistributedCache distributedCache, IOptions<MyConfiguration> config)
        {
            _httpContextAccessor = httpContextAccessor;
            _distributedCache = distributedCache;
            _config = config;
        }

        /// <summary>The tenant of the session, else the one of the login page's settings.</summary>
        private string SessionTenantCode => _httpContextAccessor.HttpContext.Session.GetString("TenantCode") ?? _config.Value.TenantCode;

        /// <summary>
        /// The tenant's settings; the API is asked once, then the cache answers, and a request reads
        /// them once.
        /// </summary>
        public List<ApplicationConfiguration> GetAppSettingsFromCache()
        {
            ISession session = _httpContextAccessor.HttpContext.Session;
            string tenantCode = SessionTenantCode;
            string cacheKey = "AppSettings" + tenantCode;
            if (appSettings.TryGetValue(cacheKey, out List<ApplicationConfiguration> known))
            {
                return known;
            }
            string settings = _distributedCache.GetString(cacheKey);
            if (settings == null)
            {
                string userDetail = session.GetString("User");
                Dictionary<string, string> request = new Dictionary<string, string>
                {
                    { "TenantCode", tenantCode },
                    { "CurrentUser", userDetail == null ? string.Empty : JsonConvert.DeserializeObject<User>(userDetail).UserName }
                };
                settings = new RestClient(_httpContextAccessor).MakeRequestPost(JsonConvert.SerializeObject(request), "api/AppConfig/GetAppConfig", "", "", "");
                _distributedCache.SetString(cacheKey, settings);
            }
            List<ApplicationConfiguration> parsed = JsonConvert.DeserializeObject<List<ApplicationConfiguration>>(settings);
            appSettings[cacheKey] = parsed;
            return parsed;
        }

        /// <summary>
        /// Drops the tenant's settings from the distributed cache and from this request's copy, so
        /// that the next read asks the API again.
        /// </summary>
        public void RemoveAppSettings()
        {
            string cacheKey = "AppSettings" + SessionTenantCode;
            _distributedCache.Remove(cacheKey);
            appSettings.Remove(cacheKey);
        }

        /// <summary>
        /// What the signed-in user may do on the page of the role menu (RoleMenuCode): the rights
        /// that any of his roles grants there (api/Role/RoleAuthorization); none when no role
        /// grants the menu.
        /// </summary>
        public RoleAuthorization GetUserMenuRights(string roleMenuCode)
        {
            ISession session = _httpContextAccessor.HttpContext.Session;
            User user = session.GetUser();
            Dictionary<string, string> request = new Dictionary<string, string>
            {
                { "TenantCode", SessionTenantCode },
                { "CurrentUser", user.UserName },
                { "UserId", user.UserId.ToString() }
            };
            List<RoleAuthorization> grants = new RestClient(_httpContextAccessor).Post<List<RoleAuthorization>>(request, "api/Role/RoleAuthorization")
                .Where(x => x.RoleMenuCode == roleMenuCode).ToList();
            return new RoleAuthorization
            {
                RoleMenuCode = roleMenuCode,
                View = grants.Any(x => x.View),
                New = grants.Any(x => x.New),
                Edit = grants.Any(x => x.Edit),
                Delete = grants.Any(x => x.Delete),
                Authorize = grants.Any(x => x.Authorize)
            };
        }

        /// <summary>The value of the setting; null when the tenant has no such key.</summary>
        public string GetAppSettingByKey(string key)
        {
            return GetAppSettingByKey(key, null);
        }

        /// <summary>
        /// The value of the setting for the company: its own row when it has one, else the row that
        /// holds for all ("all"); null when the tenant has no such key. A null company takes the
        /// row for all.
        /// </summary>
        public string GetAppSettingByKey(string key, string company)
        {
            return GetAppSettingsFromCache().Where(x => x.Key == key).OrderBy(x => x.Company == company ? 0 : 1).FirstOrDefault()?.Value;
        }
        /// <summary>
        /// The service centres of the company that the session's user may work for
        /// (api/ComServCentr/GetServiceCentersByUser), with their descriptions. The other four
        /// arguments are "" at the one call and are not read.
        /// </summary>
        public List<ServiceCenter> GetUserCompanyServiceCenter(string company, string tenantCode, string userName, string userId, string callFrom)
        {
            User user = _httpContextAccessor.HttpContext.Session.GetUser();
            Dictionary<string, string> request = new Dictionary<string, string>
            {
                { "TenantCode", user.TenantCode },
                { "CurrentUser", user.UserName },
                { "UserId", user.UserId.ToString() },
                { "Company", company }
            };
            return new RestClient(_httpContextAccessor).Post<List<ServiceCenter>>(request, "api/ComServCentr/GetServiceCentersByUser");
        }

        /// <summary>
        /// The shifts of the service centres of the request (api/Employee/GetServiceCenterShiftTimings;
        /// keys TenantCode, Company, SCList, CurrentUser). company is the request's Company.
        /// </summary>
        public List<Shifts> GetServiceCenterShiftTimings(string company, Dictionary<string, string> request)
        {
            return new RestClient(_httpContextAccessor).Post<List<Shifts>>(request, "api/Employee/GetServiceCenterShiftTimings");
        }

        /// <summary>
        /// The employees of the company's service centres of scList (quoted and comma-separated:
        /// 'SC1','SC2') from api/Employee/GetAllEmployees, kept in the distributed cache under
        /// "Employees" + tenant, company and list once the API has given them.
        /// </summary>
        public List<Technician> GetEmployeeFromCache(string company, string scList, string tenantCode)
        {
            string cacheKey = "Employees" + tenantCode + company + scList;
            string employees = _distributedCache.GetString(cacheKey);
            if (employees == null)
            {
                Dictionary<string, string> request = new Dictionary<string, string>
                {
                    { "TenantCode", tenantCode },
                    { "CurrentUser", _httpContextAccessor.HttpContext.Session.GetUser().UserName },
                    { "Company", company },
                    // The API puts the list in quotes itself.
                    { "ServiceCenterList", (scList ?? string.Empty).Trim('\'') },
                    { "PageNumber", "0" },
                    { "PageSize", "0" },
                    { "Filter", string.Empty },
                    { "Sorting", string.Empty }
                };
                employees = new RestClient(_httpContextAccessor).MakeRequestPost(JsonConvert.SerializeObject(request), "api/Employee/GetAllEmployees", "", "", "");
                _distributedCache.SetString(cacheKey, employees);
            }
            return JsonConvert.DeserializeObject<List<EmployeeMain>>(employees).Select(e => new Technician
            {
                TechnicianCode = e.EmployeeCode,
                TechnicianName = e.EmployeeName,
                ServiceCenterCode = e.ServiceCenter
            }).ToList();
        }

        /// <summary>
        /// The foremen of the session user's service centres of the company
        /// (api/Scheduling/GetAutoCompleteDetailsERP for "foreman", all of them); request gives
        /// TenantCode and CurrentUser. company is the request's Company.
        /// </summary>
        public List<Technician> GetAdvForemanList(string company, Dictionary<string, string> request)
        {
            Dictionary<string, string> foremanRequest = new Dictionary<string, string>
            {
                { "TenantCode", request["TenantCode"] },
                { "CurrentUser", request["CurrentUser"] },
                { "Company", company },
                { "Prefix", string.Empty },
                { "AutoCompFor", "foreman" },
                { "FetchAll", "true" }
            };
            List<List<string>> foremen = new RestClient(_httpContextAccessor).Post<List<List<string>>>(foremanRequest, "api/Scheduling/GetAutoCompleteDetailsERP");
            // Each entry is the code, "name (code)" and the foreman's service centre.
            return foremen.Select(f => new Technician { ForemanCode = f[0], ForemanName = f[1], ServiceCenterCode = f.Count > 2 ? f[2] : null }).ToList();
        }
    }
}
