using eService.Common;
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Master;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.IdentityModel.Protocols;
using Microsoft.IdentityModel.Protocols.OpenIdConnect;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System.Data;
using System.Data.Common;
using System.DirectoryServices;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;

namespace eService.Master
{
    public partial class UserManager
    {
        /// <summary>The claims of the last login, as the catalog gives them.</summary>
        private List<Claim> list;

        /// <summary>
        /// The users the directory finds under ADRoot with ADFilter, bound with ADUserName and
        /// ADPassword at ADLDAPPath. Throws when the directory cannot be reached or refuses.
        /// </summary>
        public List<ADUsers> GetADUserList(Dictionary<string, string> reqDictionary)
        {
            string root = reqDictionary.GetValueOrDefault("ADRoot");
            LDAPParam ldapParam = new LDAPParam
            {
                LdapPath = reqDictionary["ADLDAPPath"].TrimEnd('/') + (string.IsNullOrEmpty(root) ? string.Empty : "/" + root),
                AdUserName = reqDictionary["ADUserName"],
                AdPassword = reqDictionary["ADPassword"],
                Auth = AuthenticationTypes.Secure
            };
            using DirectoryEntry directoryEntry = new CodeSecurity().GetDirectoryEntry(ldapParam);
            using DirectorySearcher searcher = new DirectorySearcher(directoryEntry, string.IsNullOrEmpty(reqDictionary.GetValueOrDefault("ADFilter")) ? "(&(objectClass=user)(objectCategory=person))" : reqDictionary["ADFilter"]);
            string Property(SearchResult result, string name) => result.Properties[name].Count > 0 ? Convert.ToString(result.Properties[name][0]) : string.Empty;
            return searcher.FindAll().Cast<SearchResult>().Select(result => new ADUsers
            {
                userName = Property(result, "samaccountname"),
                loginName = Property(result, "userprincipalname"),
                fullName = Property(result, "displayname"),
                firstName = Property(result, "givenname"),
                lastName = Property(result, "sn"),
                emailId = Property(result, "mail")
            }).ToList();
        }

        public List<Edition> GetEditions(string tenantCode, string currentUser)
        {
            return _repoEdition.GetAll(tenantCode, currentUser).Select(x => new Edition { EditionId = x.EditionId, EditionName = x.EditionName }).ToList();
        }

        /// <summary>The modules as options: the id is the value, the name the text.</summary>
        public List<SelectListItem> GetAllModules(string tenantCode, string currentUser)
        {
            return _repoModule.GetAll(tenantCode, currentUser).Select(x => new SelectListItem { Text = x.ModuleName, Value = x.ModuleId.ToString() }).ToList();
        }

        /// <summary>Fills the link, time and user name into a mail template, in their raw or HTML-encoded form.</summary>
        public string FillMailContent(string mailStructure, string link, string time, string userName)
        {
            foreach ((string name, string value) in new[] { ("Link", link.Trim()), ("Time", time), ("UserName", userName) })
            {
                mailStructure = mailStructure.Replace("<%" + name + "%>", value).Replace("&lt;%" + name + "%&gt;", value);
            }
            return mailStructure;
        }

        /// <summary>
        /// Checks the Azure AD token of the login against the signing keys that the tenant's Azure
        /// AD application publishes; null when it is not valid.
        /// </summary>
        public SecurityToken ValidateAzureJwtToken(Login login)
        {
            AzureADConfiguration azureAD = new LocalRepository(cs.SetContext(login.TenantCode)).GetAzureServiceSetup(login.TenantCode, login.UserName, AppEnums.DefaultAzureADService);
            ConfigurationManager<OpenIdConnectConfiguration> configurationManager = new ConfigurationManager<OpenIdConnectConfiguration>(
                azureAD.InstanceURL.TrimEnd('/') + "/" + azureAD.TenantID + "/v2.0/.well-known/openid-configuration", new OpenIdConnectConfigurationRetriever());
            OpenIdConnectConfiguration configuration = configurationManager.GetConfigurationAsync().Result;
            try
            {
                new JwtSecurityTokenHandler().ValidateToken(login.azureAdToken, new TokenValidationParameters
                {
                    ValidIssuer = configuration.Issuer,
                    ValidAudience = azureAD.ClientID,
                    IssuerSigningKeys = configuration.SigningKeys
                }, out SecurityToken validatedToken);
                return validatedToken;
            }
            catch (SecurityTokenException)
            {
                return null;
            }
        }

        /// <summary>The claims the catalog holds for the user, as JSON; "" when it holds none.</summary>
        public string GetAzureAdResp(string userName, string logToTextFile)
        {
            WriteLogFile(logToTextFile, "Claims requested for user " + userName);
            DBHelper dbHelper = new DBHelper(DefaultConfig.GetConnectionString());
            using DataSet claims = dbHelper.GetDataSet("[" + DefaultConfig.OwnerName + "].[eService_GetUserClaims]", new List<DbParameter> { dbHelper.GetParameter("@UserName", userName) });
            return claims.Tables[0].Rows.Count == 0 ? string.Empty : JsonConvert.SerializeObject(claims.Tables[0]);
        }

        /// <summary>Writes the note to the text log when the setting LogToTextFile is "true".</summary>
        public void WriteLogFile(string logToTextFile, string description)
        {
            if (Convert.ToString(logToTextFile).ToLower() == "true")
            {
                NLogger.WriteLogFile(description);
            }
        }

        /// <summary>
        /// 1 when the web session (user and cookie hash) has no open login any more, so the web
        /// front end signs it out; 0 while it is open.
        /// </summary>
        public int CheckLoginExist(Dictionary<string, string> reqDictionary)
        {
            int cookieHash = Convert.ToInt32(reqDictionary.GetValueOrDefault("CookieHash") ?? "0");
            string userName = reqDictionary["UserName"];
            bool isOpen = _repoTrnSessionLog.GetWithFilter(reqDictionary["TenantCode"], userName, x => x.UserName == userName && x.CookieHash == cookieHash && x.Reason == "").Any();
            return isOpen ? 0 : 1;
        }

        /// <summary>
        /// Records a web session: without a reason it opens the login of the user and cookie hash;
        /// with one (such as "sessionclosed") it closes that login for the reason.
        /// </summary>
        public void InsertUserSessionData(UserSessionDetails session)
        {
            if (string.IsNullOrEmpty(session.Reason))
            {
                _repoTrnSessionLog.Insert(new TrnSessionLog
                {
                    UserName = session.UserName,
                    CookieHash = session.CookieHash,
                    Reason = string.Empty,
                    LoginIPAddr = session.LoginIPAddr,
                    LoginHostName = session.LoginHostName,
                    BrowserDetails = session.BrowserDetails,
                    LoginOn = DateTime.UtcNow
                }, session.TenantCode, session.UserName);
                return;
            }
            foreach (TrnSessionLog open in _repoTrnSessionLog.GetWithFilter(session.TenantCode, session.UserName, x => x.UserName == session.UserName && x.CookieHash == session.CookieHash && x.Reason == "").ToList())
            {
                open.Reason = session.Reason;
                open.LogoutIPAddr = session.LogoutIPAddr;
                open.LogoutHostName = session.LogoutHostName;
                open.LogoutOn = DateTime.UtcNow;
                _repoTrnSessionLog.Update(open, open.SessionLogId, session.TenantCode, session.UserName);
            }
        }
    }
}
