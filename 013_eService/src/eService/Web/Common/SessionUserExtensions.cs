using eService.Model.Master;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace eService.Web.Common
{
    /// <summary>What the web front end reads from the session.</summary>
    public static class SessionUserExtensions
    {
        /// <summary>The signed-in user of the session ("User", kept there by the login).</summary>
        public static User GetUser(this ISession session)
        {
            return JsonConvert.DeserializeObject<User>(session.GetString("User"));
        }
    }
}
