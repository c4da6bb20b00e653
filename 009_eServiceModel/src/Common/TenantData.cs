/*
 * Groups one tenant's code, description, connection strings, database owner names, provider names
 * and licence key as plain strings. There is no logic, so every value is null until assigned.
 */
namespace eService.Model.Common
{
    public class TenantData
    {
        public string TenantCode { get; set; }
        public string TenantDesc { get; set; }
        /// <summary>
        /// Each connection string is stored as given; nothing here checks or parses it.
        /// </summary>
        public string eServicePlusConnString { get; set; }
        public string eServicePlusNLogConnString { get; set; }
        public string ERPConnString { get; set; }
        public string eServiceTechConnString { get; set; }
        public string eSchedulerConnString { get; set; }
        public string eServiceJobConnString { get; set; }
        public string XIConnString { get; set; }
        public string ExtendDbOwner { get; set; }
        public string LocalDbOwner { get; set; }
        public string IDMDbOwner { get; set; }
        public string LicenseKey { get; set; }
        public string LocalDbProvider { get; set; }
        public string ExtendDbProvider { get; set; }
    }
}
