/*
 * Builds bracketed, owner-qualified database object names for the configured provider. The
 * constructor writes owner, provider and suffix into static fields that every static getter reads.
 * An instance must therefore be created before any getter is used, and the most recent instance
 * sets the names for the whole process. Each getter returns "[owner].[name]", appends the suffix
 * to every name except GetTenantData, and uppercases the whole text when the provider is
 * IBM.Data.DB2.
 */
using System;

namespace eService.Data.Local
{
    public class DBPropertyLocal
    {
        /// <summary>
        /// These static auto-properties are set only through the instance constructor, so all
        /// instances share one set of values.
        /// </summary>
        static private string dBOwner { get; set; }
        static private string dBProvider { get; set; }
        static private string sPSuffix { get; set; }

        /// <summary>
        /// Each construction overwrites the shared values, changing the names every getter returns
        /// from then on for all callers.
        /// </summary>
        public DBPropertyLocal(string owner, string provider, string suffix)
        {
            dBOwner = owner;
            dBProvider = provider;
            sPSuffix = suffix;
        }

        public static string GetTenantData
        {
            get
            {
                // string.Equals makes the provider match exact and case-sensitive. Any provider
                // text other than the two listed gets the same unchanged name as
                // System.Data.SqlClient.
                if (dBProvider.Equals("System.Data.SqlClient"))
                    return "[" + dBOwner + "].[" + "eService_GetTenantData" + "]";
                else if (dBProvider.Equals("IBM.Data.DB2"))
                    return (("[" + dBOwner + "].[" + "eService_GetTenantData" + "]").ToUpper());
                else
                    return ("[" + dBOwner + "].[" + "eService_GetTenantData" + "]");
            }
        }


        public static string GetLocalizationList
        {
            get
            {
                // The suffix follows the trailing underscore directly: owner "dbo", suffix "v2"
                // and provider System.Data.SqlClient give
                // "[dbo].[eServicePlus_GetLocalizationList_v2]". Under IBM.Data.DB2 the same
                // inputs give "[DBO].[ESERVICEPLUS_GETLOCALIZATIONLIST_V2]".
                if (dBProvider.Equals("System.Data.SqlClient"))
                    return "[" + dBOwner + "].[" + "eServicePlus_GetLocalizationList_" + sPSuffix + "]";
                else if (dBProvider.Equals("IBM.Data.DB2"))
                    return (("[" + dBOwner + "].[" + "eServicePlus_GetLocalizationList_" + sPSuffix + "]").ToUpper());
                else
                    return ("[" + dBOwner + "].[" + "eServicePlus_GetLocalizationList_" + sPSuffix + "]");
            }
        }


        public static string GetLocalizationAllData
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                    return "[" + dBOwner + "].[" + "eServicePlus_GetLocalizationAllData_" + sPSuffix + "]";
                else if (dBProvider.Equals("IBM.Data.DB2"))
                    return (("[" + dBOwner + "].[" + "eServicePlus_GetLocalizationAllData_" + sPSuffix + "]").ToUpper());
                else
                    return ("[" + dBOwner + "].[" + "eServicePlus_GetLocalizationAllData_" + sPSuffix + "]");
            }
        }


        public static string GetLocalizationColumns
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                    return "[" + dBOwner + "].[" + "eServicePlus_GetLocalizationColumns_" + sPSuffix + "]";
                else if (dBProvider.Equals("IBM.Data.DB2"))
                    return (("[" + dBOwner + "].[" + "eServicePlus_GetLocalizationColumns_" + sPSuffix + "]").ToUpper());
                else
                    return ("[" + dBOwner + "].[" + "eServicePlus_GetLocalizationColumns_" + sPSuffix + "]");
            }
        }


        public static string SetNewLangauge
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                    return "[" + dBOwner + "].[" + "eServicePlus_SetNewLanguage_" + sPSuffix + "]";
                else if (dBProvider.Equals("IBM.Data.DB2"))
                    return (("[" + dBOwner + "].[" + "eServicePlus_SetNewLanguage_" + sPSuffix + "]").ToUpper());
                else
                    return ("[" + dBOwner + "].[" + "eServicePlus_SetNewLanguage_" + sPSuffix + "]");
            }
        }

        public static string SetLocalizationList
        {
            get
            {
                if (dBProvider.Equals("System.Data.SqlClient"))
                    return "[" + dBOwner + "].[" + "eServicePlus_SetLocalizationList_" + sPSuffix + "]";
                else if (dBProvider.Equals("IBM.Data.DB2"))
                    return (("[" + dBOwner + "].[" + "eServicePlus_SetLocalizationList_" + sPSuffix + "]").ToUpper());
                else
                    return ("[" + dBOwner + "].[" + "eServicePlus_SetLocalizationList_" + sPSuffix + "]");
            }
        }
    }
}
