/*
 * Builds Entity Framework contexts for a tenant's local MariaDB database. The connection string
 * comes from the tenant lookup by code, and the server version is the shared MariaDbVersion.
 * SetContext also reads the command timeout from the tenant's application configuration, through a
 * repository built on the new context.
 */
using System;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Model.Common;
using Microsoft.EntityFrameworkCore;

namespace eService.Data.Common
{
    public class ConnectionSetting
    {
        /// <summary>The MariaDB version the EF contexts of the local and staging tables are built for.</summary>
        internal static readonly ServerVersion MariaDbVersion = new MariaDbServerVersion(new Version(10, 11));

        public void SetConnection(string tenantCode)
        {
            TenantData tenant = new TenantData();
            string connStr = TenantHelper.Instance.GetTenantData(tenantCode).eServicePlusConnString;
            DbContextOptionsBuilder<LocalDbContext> optionsBuilder = new DbContextOptionsBuilder<LocalDbContext>();
            optionsBuilder.UseMySql(connStr, MariaDbVersion);
            LocalDbContext appDbContext = new LocalDbContext(optionsBuilder.Options);
        }
        /// <summary>
        /// The caller owns the returned context and must dispose it.
        /// </summary>
        public LocalDbContext SetContext(string tenantCode)
        {
            TenantData tenant = new TenantData();
            string connStr = TenantHelper.Instance.GetTenantData(tenantCode).eServicePlusConnString;
            DbContextOptionsBuilder<LocalDbContext> optionsBuilder = new DbContextOptionsBuilder<LocalDbContext>();
            optionsBuilder.UseMySql(connStr, MariaDbVersion);
            LocalDbContext appDbContext = new LocalDbContext(optionsBuilder.Options);
            try
            {
                LocalRepository localRepository = new LocalRepository(appDbContext);
                // Any failure here falls back to 3000 seconds, so a context is still returned.
                // Examples are a missing configuration row or a value that is not a whole number.
                appDbContext.Database.SetCommandTimeout(Convert.ToInt32(localRepository.GetAppConfigDetails("ConnectionTimeOut", tenantCode).Value));
            }      
            catch
            {
                appDbContext.Database.SetCommandTimeout(3000);
            }
            return appDbContext;
        }
    }
}
