using eService.Common;
using Microsoft.AspNetCore.Routing;
using System.Collections.Specialized;
using System.Linq;
using System.Web;

namespace eService.Web.Common
{
    /// <summary>
    /// The encrypted query string of the list pages' links (their q parameter): the route values
    /// as "name=value&amp;..." (values URL-encoded), encrypted with eService.Common.Cryptography.
    /// The cipher text is Base64 with '+' written as '-' and '/' as '_', so that it passes through
    /// a URL unchanged whether or not the link encodes it.
    /// </summary>
    public class EncryptQueryStringHelper
    {
        /// <summary>The q value of the route values (an anonymous object or a RouteValueDictionary).</summary>
        public string CreateQueryString(object routeValues)
        {
            RouteValueDictionary values = new RouteValueDictionary(routeValues);
            string queryString = string.Join("&", values.Select(value => value.Key + "=" + HttpUtility.UrlEncode(System.Convert.ToString(value.Value))));
            return new Cryptography().Encrypt(queryString).Replace('+', '-').Replace('/', '_');
        }

        /// <summary>
        /// The route values a q value of CreateQueryString carries (a list page's search, sort and
        /// page); none for an empty q.
        /// </summary>
        public RouteValueDictionary ReadQueryString(string q)
        {
            if (string.IsNullOrEmpty(q))
            {
                return new RouteValueDictionary();
            }
            string queryString = new Cryptography().Decrypt(q.Replace('-', '+').Replace('_', '/'));
            return ToRouteValueDictionary(HttpUtility.ParseQueryString(queryString));
        }

        /// <summary>
        /// The named values of a parsed query string as route values; a part without a name (text
        /// without '=') has no place in them and is left out.
        /// </summary>
        public RouteValueDictionary ToRouteValueDictionary(NameValueCollection queryString)
        {
            RouteValueDictionary values = new RouteValueDictionary();
            foreach (string key in queryString.AllKeys.Where(key => key != null))
            {
                values[key] = queryString[key];
            }
            return values;
        }
    }
}
