/*
 * Settings for the database connection, JWT, logging, environment, product, key vault and site
 * name. Every field is a string, including JwtExpireHours, LogToTextFile and EnableKeyVault, so
 * any number or flag must be parsed from text.
 */
using eService.Model.IDM;
using System;

namespace eService.Model.Common
{
    public class DefaultSetting
    {
        public string DefaultConnectionString { get; set; }
        public string DBProvider { get; set; }
        public string DBOwner { get; set; }
        public string JwtKey { get; set; }
        public string JwtIssuer { get; set; }        
        public string JwtExpireHours { get; set; }
        public string LogToTextFile { get; set; }
        public string Environment { get; set; }
        public string Product { get; set; }
        public string EnableKeyVault { get; set; }
        public string SiteName { get; set; }
    }
}
