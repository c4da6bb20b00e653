/*
 * Builds Entity Framework Core contexts for a tenant's staging database by looking up the tenant's
 * connection string through the tenant helper and configuring the MySQL provider with the shared
 * MariaDB version; only SetContext returns the context it builds.
 */
using eService.Data.Common;
using eService.Data.Staging.Models;
using eService.Model.Common;
using Microsoft.EntityFrameworkCore;
namespace eService.Data.Staging
{
    public class ConnectionSettingStaging
    {
        public void SetConnection(string tenantCode)
        {
            TenantData tenantDB = new TenantData();
            // If this lookup returns null, reading the connection string below throws a
            // NullReferenceException.
            tenantDB = TenantHelper.Instance.GetTenantData(tenantCode);

            var connString = tenantDB.eServicePlusConnString;

            var optionsBuilder = new DbContextOptionsBuilder<eServiceStagingContext>();
            optionsBuilder.UseMySql(connString, ConnectionSetting.MariaDbVersion);
            var context = new eServiceStagingContext(optionsBuilder.Options);
        }

        /// <summary>
        /// Each call creates a fresh context that the caller owns and disposes.
        /// </summary>
        public eServiceStagingContext SetContext(string tenantCode)
        {
            TenantData tenantDB = new TenantData();
            tenantDB = TenantHelper.Instance.GetTenantData(tenantCode);

            var connString = tenantDB.eServicePlusConnString;

            var optionsBuilder = new DbContextOptionsBuilder<eServiceStagingContext>();
            optionsBuilder.UseMySql(connString, ConnectionSetting.MariaDbVersion);
            return new eServiceStagingContext(optionsBuilder.Options);
        }
    }
}
