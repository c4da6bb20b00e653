using System.DirectoryServices;
using System.Net;

namespace eService.Common
{
    /// <summary>Opens the directory (Active Directory over LDAP) and other protected resources.</summary>
    public class CodeSecurity
    {
        /// <summary>The address CallWebRequest opens.</summary>
        public string HttpUrl { get; set; }

        public HttpWebRequest CallWebRequest()
        {
            return WebRequest.CreateHttp(HttpUrl);
        }

        /// <summary>The entry at the path, bound with the given account.</summary>
        public DirectoryEntry GetDirectoryEntry(LDAPParam ldapParam)
        {
            return new DirectoryEntry(ldapParam.LdapPath, ldapParam.AdUserName, ldapParam.AdPassword, ldapParam.Auth);
        }
    }

    /// <summary>Where and as whom to bind to the directory.</summary>
    public class LDAPParam
    {
        public string LdapPath { get; set; }
        public string AdUserName { get; set; }
        public string AdPassword { get; set; }
        public AuthenticationTypes Auth { get; set; }
    }
}
