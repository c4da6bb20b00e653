using eService.Data.Local.Models;
using Microsoft.EntityFrameworkCore;

namespace eService.Data.Local
{
    /// <summary>
    /// Entity Framework context for a tenant's local eServicePlus database; built per call by
    /// ConnectionSetting with that tenant's connection string. Each entity maps to the table of
    /// its own name.
    /// </summary>
    public class LocalDbContext : DbContext
    {
        public LocalDbContext(DbContextOptions<LocalDbContext> options) : base(options)
        {
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<MstApplicationConfiguration>().HasKey(e => e.ConfigurationId);
            modelBuilder.Entity<MstAuthorizedApps>().HasKey(e => e.Id);
            modelBuilder.Entity<MstAuthorizedAppsUser>().HasKey(e => e.AppUserId);
            modelBuilder.Entity<MstAzureConfiguration>().HasKey(e => e.AzureAdid);
            modelBuilder.Entity<MstAzureServiceConfiguration>().HasKey(e => e.ServiceId);
            modelBuilder.Entity<MstColumnMaster>().HasKey(e => e.ColumnId);
            modelBuilder.Entity<MstColumnUserCustomize>().HasKey(e => e.ColumnCustomizeId);
            modelBuilder.Entity<MstCompanyAndServiceCenterDetail>().HasKey(e => e.CompanyAndServiceCenterDetailId);
            modelBuilder.Entity<MstCompanyConfig>().HasKey(e => e.CompanyId);
            modelBuilder.Entity<MstCssixberiaDistributor>().HasKey(e => e.IxberiaDistributorId);
            modelBuilder.Entity<MstCulture>().HasKey(e => e.CultureId);
            modelBuilder.Entity<MstCustomError>().HasKey(e => e.ErrorId);
            modelBuilder.Entity<MstDeviceType>().HasKey(e => e.DeviceId);
            modelBuilder.Entity<MstEdition>().HasKey(e => e.EditionId);
            modelBuilder.Entity<MstEmployee>().HasKey(e => e.EmployeeId);
            modelBuilder.Entity<MstEmployeeCalendar>().HasKey(e => e.EmployeeCalendarId);
            modelBuilder.Entity<MstEmployeeImage>().HasKey(e => e.EmpImageId);
            modelBuilder.Entity<MstEnumData>().HasKey(e => e.EnumDataId);
            modelBuilder.Entity<MstIdmQueryMapping>().HasKey(e => e.IdmQueryMappingId);
            modelBuilder.Entity<MstLegend>().HasKey(e => e.LegendId);
            modelBuilder.Entity<MstMenu>().HasKey(e => e.MenuId);
            modelBuilder.Entity<MstModule>().HasKey(e => e.ModuleId);
            modelBuilder.Entity<MstNotifFunctionalPoint>().HasKey(e => e.FunctionalPointId);
            modelBuilder.Entity<MstOTPUserDetails>().HasKey(e => e.OTPUserDetailId);
            modelBuilder.Entity<MstOrgHoliday>().HasKey(e => e.OrgHolidayId);
            modelBuilder.Entity<MstOrgHolidayMapping>().HasKey(e => e.OrgHolidayMappingId);
            modelBuilder.Entity<MstRole>().HasKey(e => e.RoleId);
            modelBuilder.Entity<MstRoleAuthorization>().HasKey(e => e.RoleAuthorizationId);
            modelBuilder.Entity<MstRoleMenu>().HasKey(e => e.RoleMenuId);
            modelBuilder.Entity<MstTravelSetup>().HasKey(e => e.TravelSetupId);
            modelBuilder.Entity<MstUser>().HasKey(e => e.UserId);
            modelBuilder.Entity<MstUserRole>().HasKey(e => e.UserRoleId);
            modelBuilder.Entity<MstUserWiseModuleTracing>().HasKey(e => e.UserWiseModuleTracingId);
            modelBuilder.Entity<TrnAssignmentLog>().HasKey(e => e.AssignmentLogId);
            modelBuilder.Entity<TrnExceptionHandling>().HasKey(e => e.ExceptionHandlingId);
            modelBuilder.Entity<TrnFileUploadDetails>().HasKey(e => e.FileId);
            modelBuilder.Entity<TrnNotifSetup>().HasKey(e => e.NotifSetupId);
            modelBuilder.Entity<TrnNotifSetupAdvanced>().HasKey(e => e.NotifSetupAdvId);
            modelBuilder.Entity<TrnNotifTemplateSetup>().HasKey(e => e.TemplateSetupId);
            modelBuilder.Entity<TrnOTPHistory>().HasKey(e => e.OTPHistoryId);
            modelBuilder.Entity<TrnPendingNotifLog>().HasKey(e => e.PendingNotifLogId);
            modelBuilder.Entity<TrnPushNotification>().HasKey(e => e.PushNotificationId);
            modelBuilder.Entity<TrnSessionLog>().HasKey(e => e.SessionLogId);
            modelBuilder.Entity<TrnTroubleShootAudit>().HasKey(e => e.TroubleShootAuditId);
            modelBuilder.Entity<TrnUserDefaultSetup>().HasKey(e => e.DefaultSetupId);
            modelBuilder.Entity<TrnUserToken>().HasKey(e => e.UserTokenId);
        }
    }
}
