using System.DirectoryServices;
using System.IO;
using System.Net;

namespace eService.Common
{
    /// <summary>Opens the directory (Active Directory over LDAP) and other protected resources.</summary>
    public class CodeSecurity
    {
        /// <summary>The file or folder of the document share the file members work on.</summary>
        public string FilePath { get; set; }

        /// <summary>The address CallWebRequest opens.</summary>
        public string HttpUrl { get; set; }

        public HttpWebRequest CallWebRequest()
        {
            return WebRequest.CreateHttp(HttpUrl);
        }

        public bool DirectoryExists()
        {
            return Directory.Exists(LocalPath);
        }

        public DirectoryInfo DirectoryInformation()
        {
            return new DirectoryInfo(LocalPath);
        }

        public bool FilePathExits()
        {
            return File.Exists(LocalPath);
        }

        public byte[] ReadFileBytes()
        {
            return File.ReadAllBytes(LocalPath);
        }

        /// <summary>
        /// FilePath with the separators of this machine: the callers join share paths with "\\"
        /// (Windows). A relative path is taken from the working directory of the program.
        /// </summary>
        private string LocalPath => FilePath.Replace('\\', Path.DirectorySeparatorChar);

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
