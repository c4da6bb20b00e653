using eService.Model.Master;
using eService.Web.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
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

        public UserCacheManager(IHttpContextAccessor httpContextAccessor, IDistributedCache distributedCache, IOptions<MyConfiguration> config)
        {
            _httpContextAccessor = httpContextAccessor;
            _distributedCache = distributedCache;
            _config = config;
        }

        /// <summary>The tenant's settings; the API is asked once, then the cache answers.</summary>
        public List<ApplicationConfiguration> GetAppSettingsFromCache()
        {
            ISession session = _httpContextAccessor.HttpContext.Session;
            string tenantCode = session.GetString("TenantCode") ?? _config.Value.TenantCode;
            string settings = _distributedCache.GetString("AppSettings" + tenantCode);
            if (settings == null)
            {
                string userDetail = session.GetString("User");
                Dictionary<string, string> request = new Dictionary<string, string>
                {
                    { "TenantCode", tenantCode },
                    { "CurrentUser", userDetail == null ? string.Empty : JsonConvert.DeserializeObject<User>(userDetail).UserName }
                };
                settings = new RestClient(_httpContextAccessor).MakeRequestPost(JsonConvert.SerializeObject(request), "api/AppConfig/GetAppConfig", "", "", "");
                _distributedCache.SetString("AppSettings" + tenantCode, settings);
            }
            return JsonConvert.DeserializeObject<List<ApplicationConfiguration>>(settings);
        }

        /// <summary>
        /// What the signed-in user may do on the page of the role menu (RoleMenuCode): the rights
        /// that any of his roles grants there (api/Role/RoleAuthorization); none when no role
        /// grants the menu.
        /// </summary>
        public RoleAuthorization GetUserMenuRights(string roleMenuCode)
        {
            ISession session = _httpContextAccessor.HttpContext.Session;
            User user = JsonConvert.DeserializeObject<User>(session.GetString("User"));
            Dictionary<string, string> request = new Dictionary<string, string>
            {
                { "TenantCode", session.GetString("TenantCode") ?? _config.Value.TenantCode },
                { "CurrentUser", user.UserName },
                { "UserId", user.UserId.ToString() }
            };
            List<RoleAuthorization> grants = JsonConvert.DeserializeObject<List<RoleAuthorization>>(new RestClient(_httpContextAccessor).MakeRequestPost(JsonConvert.SerializeObject(request), "api/Role/RoleAuthorization", "", "", ""))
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
    }
}
