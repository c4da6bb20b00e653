using eService.Model.Master;
using eService.Web.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace eService.Web.Common
{
    /// <summary>
    /// The texts of the pages: for a key, its text in the user's culture (session "UserCulture",
    /// before a login "en-US") as api/Localization/GetLocalization gives them for the tenant
    /// (session "TenantCode", before a login the configured one). The texts of a tenant and
    /// culture are kept in the distributed cache once the API has given them. A key the API gives
    /// no text for shows as the key itself.
    /// </summary>
    public class GlobalLocalization
    {
        private const string DefaultCulture = "en-US";
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly IDistributedCache _distributedCache;
        private readonly IOptions<MyConfiguration> _config;
        /// <summary>The texts already read during this request, by cache key.</summary>
        private readonly Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>();

        public GlobalLocalization(IHttpContextAccessor httpContextAccessor, IDistributedCache distributedCache, IOptions<MyConfiguration> config)
        {
            _httpContextAccessor = httpContextAccessor;
            _distributedCache = distributedCache;
            _config = config;
        }

        public string GetCultureValue(string key)
        {
            return GetCultureValue(key, _httpContextAccessor.HttpContext.Session.GetString("UserCulture") ?? DefaultCulture);
        }

        public string GetCultureValue(string key, string culture)
        {
            return GetTexts(culture).TryGetValue(key, out string value) && !string.IsNullOrEmpty(value) ? value : key;
        }

        private Dictionary<string, string> GetTexts(string culture)
        {
            ISession session = _httpContextAccessor.HttpContext.Session;
            string tenantCode = session.GetString("TenantCode") ?? _config.Value.TenantCode;
            string cacheKey = "Localization" + tenantCode + culture.ToLower();
            if (texts.TryGetValue(cacheKey, out Dictionary<string, string> known))
            {
                return known;
            }
            Dictionary<string, string> cultureTexts;
            string cached = _distributedCache.GetString(cacheKey);
            if (cached != null)
            {
                cultureTexts = new Dictionary<string, string>(JsonConvert.DeserializeObject<Dictionary<string, string>>(cached), StringComparer.OrdinalIgnoreCase);
            }
            else
            {
                string userDetail = session.GetString("User");
                Dictionary<string, string> request = new Dictionary<string, string>
                {
                    { "TenantCode", tenantCode },
                    { "CurrentUser", userDetail == null ? string.Empty : JsonConvert.DeserializeObject<User>(userDetail).UserName },
                    { "Culture", culture }
                };
                try
                {
                    string reply = new RestClient(_httpContextAccessor).MakeRequestPost(JsonConvert.SerializeObject(request), "api/Localization/GetLocalization", "", "", "");
                    cultureTexts = JsonConvert.DeserializeObject<List<Model.Common.Localization>>(reply)
                        .Where(x => x.ResourceKey != null)
                        .GroupBy(x => x.ResourceKey, StringComparer.OrdinalIgnoreCase)
                        .ToDictionary(x => x.Key, x => x.First().ResourceValue, StringComparer.OrdinalIgnoreCase);
                    _distributedCache.SetString(cacheKey, JsonConvert.SerializeObject(cultureTexts));
                }
                catch (HttpRequestException)
                {
                    // The API gives no texts (it may not serve the route yet): the keys show as
                    // themselves, and the next request asks again.
                    cultureTexts = new Dictionary<string, string>();
                }
            }
            texts[cacheKey] = cultureTexts;
            return cultureTexts;
        }
    }
}
