/*
 * Reads and writes a tenant's local tables through one injected LocalDbContext, which the
 * repository owns and disposes. Reads use AsNoTracking or projections and are turned into lists
 * before returning, so each query has run by then and its results are detached from the context.
 * Each write adds or changes entities and calls SaveChanges at once, so every insert or update is
 * its own save. The tenant code filters nothing; currentUser only fills audit columns in the
 * methods that stamp them.
 */
using eService.Data.Local.Models;
using eService.Model.Common;
using eService.Model.Master;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel;
using System.Linq.Expressions;

namespace eService.Data.Local
{
    /// <summary>
    /// Exposes only GetAllAppConfigDetails; every other query needs the LocalRepository type
    /// itself.
    /// </summary>
    public interface ILocalRepository
    {
        List<MstApplicationConfiguration> GetAllAppConfigDetails(string tenantCode, string currentUser = "");
    }

    /// <summary>
    /// Named queries over a tenant's local database. The context handed in is already built for
    /// that tenant (ConnectionSetting.SetContext), so the tenant code and user of each call only
    /// identify the caller.
    /// </summary>
    public class LocalRepository : ILocalRepository, IDisposable
    {
        /// <summary>
        /// This context is the only state, shared by every method. A DbContext does not support
        /// overlapping operations, so one repository instance serves one caller at a time.
        /// </summary>
        private readonly LocalDbContext _context;

        /// <summary>
        /// Takes ownership of the context. Dispose below disposes it, so the caller should not keep
        /// using that context after disposing the repository.
        /// </summary>
        public LocalRepository(LocalDbContext context)
        {
            _context = context;
        }

        public void Dispose()
        {
            // After this, any further call on the repository fails, because Entity Framework
            // throws on a disposed context.
            _context.Dispose();
        }

        #region Application configuration
        /// <summary>The setting of that key, or null when there is none.</summary>
        public MstApplicationConfiguration GetAppConfigDetails(string key, string tenantCode, string currentUser = "")
        {
            // No ordering is applied. When several rows share the key, as UpdateAppConfig allows
            // for, the row returned is whichever the database yields first.
            return _context.Set<MstApplicationConfiguration>().AsNoTracking().FirstOrDefault(x => x.Key == key);
        }

        public List<MstApplicationConfiguration> GetAllAppConfigDetails(string tenantCode, string currentUser = "")
        {
            // Returns every row regardless of Company, ServiceCenter or IsVisible; an empty table
            // gives an empty list.
            return _context.Set<MstApplicationConfiguration>().AsNoTracking().ToList();
        }

        /// <summary>Reads the settings again after a change; every row, as stored now.</summary>
        public List<MstApplicationConfiguration> FillAppconfigsDictionary(string tenantCode, string currentUser)
        {
            return GetAllAppConfigDetails(tenantCode, currentUser);
        }

        /// <summary>Stores a new value for every row of the setting's key.</summary>
        public void UpdateAppConfig(ApplicationConfiguration appConfig, string tenantCode, string currentUser)
        {
            // This query tracks its rows (no AsNoTracking), which is what lets the changes below
            // reach SaveChanges. Company and ServiceCenter are not checked, so rows of the key
            // change in every scope. When no row matches, nothing is written.
            foreach (MstApplicationConfiguration row in _context.Set<MstApplicationConfiguration>().Where(x => x.Key == appConfig.Key))
            {
                row.Value = appConfig.Value;
                // Values set on appConfig win; a null ModifiedBy falls back to the caller, and a
                // null ModifiedOn falls back to the current UTC time.
                row.ModifiedBy = appConfig.ModifiedBy ?? currentUser;
                row.ModifiedOn = appConfig.ModifiedOn ?? DateTime.UtcNow;
            }
            // One save covers all changed rows of the key.
            _context.SaveChanges();
        }
        #endregion

        #region Notifications
        public List<TrnNotifSetup> GetNotifSetup(int functionalPointId, short moduleId, string tenantCode, string currentUser)
        {
            // Soft-deleted setups (IsDelete) are left out.
            return _context.Set<TrnNotifSetup>().AsNoTracking().Where(x => x.FunctionalPointId == functionalPointId && x.ModuleId == moduleId && !x.IsDelete).ToList();
        }

        public List<TrnNotifSetupAdvanced> GetNotifSetupAdv(int notifSetupId, string tenantCode, string currentUser)
        {
            // Advanced rows are matched on the setup id alone, and no deleted flag is tested here.
            return _context.Set<TrnNotifSetupAdvanced>().AsNoTracking().Where(x => x.NotifSetupId == notifSetupId).ToList();
        }

        public List<TrnNotifTemplateSetup> GetNotifTemplateSetupByFP(int functionalPointId, short moduleId, string tenantCode, string currentUser)
        {
            return _context.Set<TrnNotifTemplateSetup>().AsNoTracking().Where(x => x.FunctionalPointId == functionalPointId && x.ModuleId == moduleId && !x.IsDelete).ToList();
        }

        public List<MstNotifFunctionalPoint> GetFuncPtCode(short moduleId, int functionalPointId, string tenantCode, string currentUser)
        {
            // Matches on both ids without a deleted test. The result is a list, which is empty
            // when the pair is unknown.
            return _context.Set<MstNotifFunctionalPoint>().AsNoTracking().Where(x => x.ModuleId == moduleId && x.FunctionalPointId == functionalPointId).ToList();
        }

        /// <summary>Queues a delayed or fixed-time notice of an assignment for later sending.</summary>
        public void InsertPendNotifLog(string tenantCode, int assignmentId, string userId, DateTime sendDate, bool isSummarized, short sendToId, string sourceType, string currentUser)
        {
            // assignmentId is stored as AssignmentLogId, which ties the queued notice to an
            // assignment log row. CreatedOn is stamped in UTC here, while sendDate is stored as
            // given.
            _context.Add(new TrnPendingNotifLog
            {
                AssignmentLogId = assignmentId,
                UserId = userId,
                SendDate = sendDate,
                IsSummarized = isSummarized,
                SendToId = sendToId,
                SourceType = sourceType,
                CreatedBy = currentUser,
                CreatedOn = DateTime.UtcNow
            });
            _context.SaveChanges();
        }

        public void InsertPushNotifLog(PushNotificationData data, string tenantCode, string currentUser)
        {
            // Unlike InsertPendNotifLog, the audit fields come from data itself, so CreatedOn is
            // not stamped here and currentUser is not used.
            _context.Add(new TrnPushNotification
            {
                Company = data.Company,
                ServiceCenter = data.ServiceCenter,
                EmployeeCode = data.EmployeeCode,
                SegmentNo = data.SegmentNo,
                LineNo = data.LineNo,
                Payload = data.Payload,
                ResponseDetails = data.ResponseDetails,
                CreatedBy = data.CreatedBy,
                CreatedOn = data.CreatedOn
            });
            _context.SaveChanges();
        }

        public List<MstDeviceType> GetDeviceType(string tenantCode, string currentUser)
        {
            return _context.Set<MstDeviceType>().AsNoTracking().ToList();
        }
        #endregion

        #region Assignment log
        public List<TrnAssignmentLog> GetTrnAssignmentLog(string serviceOrder, int segmentNo, string tenantCode, string currentUser)
        {
            // Returns every log row of the service order and segment, with no deleted filter and
            // no ordering.
            return _context.Set<TrnAssignmentLog>().AsNoTracking().Where(x => x.ServiceOrder == serviceOrder && x.SegmentNo == segmentNo).ToList();
        }

        /// <summary>
        /// Adds the row, stamped now when the caller left its creation time unset (the move, resize
        /// and removal logs); the returned entity carries its new id.
        /// </summary>
        public TrnAssignmentLog InsertAssignmentLog(TrnAssignmentLog log, string tenantCode, string currentUser)
        {
            // default(DateTime) counts as unset; a caller that supplied a creation time keeps it.
            if (log.CreatedOn == default(DateTime))
            {
                log.CreatedOn = DateTime.UtcNow;
            }
            _context.Add(log);
            // SaveChanges fills the generated AssignmentLogId into log, and the entity stays
            // tracked by this context afterwards.
            _context.SaveChanges();
            return log;
        }
        #endregion

        #region Users, roles and modules
        public List<MstModule> GetModules(string tenantCode, string currentUser)
        {
            return _context.Set<MstModule>().AsNoTracking().ToList();
        }

        public List<MstUserRole> GetUserRole(string tenantCode, string currentUser, int userId)
        {
            // Returns only the user's role mappings that are not soft-deleted.
            return _context.Set<MstUserRole>().AsNoTracking().Where(x => x.UserId == userId && !x.IsDelete).ToList();
        }

        public string GetRoleName(int roleId, string tenantCode, string currentUser)
        {
            // Returns null when no role has that id.
            return _context.Set<MstRole>().Where(x => x.RoleId == roleId).Select(x => x.RoleName).FirstOrDefault();
        }

        public IEnumerable<MstCompanyAndServiceCenterDetail> GetComServByUser(int userId, string tenantCode, string currentUser)
        {
            return _context.Set<MstCompanyAndServiceCenterDetail>().AsNoTracking().Where(x => x.UserId == userId && !x.IsDelete).ToList();
        }

        /// <summary>
        /// One page of the users that are not deleted, with their employee name and first role.
        /// Super admins are left out unless a super user asks; a role name keeps only the users
        /// holding that role. totalCount is the count before paging.
        /// </summary>
        public IEnumerable<UserDetails> GetAllUsers(string tenantCode, string currentUser, SortExpression<UserDetails> sortExpression, out int totalCount,
            Expression<Func<UserDetails, bool>> filter, int pageNumber, int pageSize, bool isSuperUser, string roleName)
        {
            // Builds one query step by step; nothing runs against the database until Count and
            // ToList below.
            IQueryable<MstUser> users = _context.Set<MstUser>().Where(x => !x.IsDelete);
            if (!isSuperUser)
            {
                // The != true test keeps every user whose super-admin flag is not true, so only
                // flagged users are hidden from callers who are not super users.
                users = users.Where(x => x.IsSuperAdmin != true);
            }
            if (!string.IsNullOrEmpty(roleName))
            {
                // A user passes when one of their non-deleted role mappings points at a role of
                // that name. Only the role row's id and name are tested.
                users = users.Where(x => _context.Set<MstUserRole>().Any(r => r.UserId == x.UserId && !r.IsDelete
                    && _context.Set<MstRole>().Any(m => m.RoleId == r.RoleId && m.RoleName == roleName)));
            }
            // EmployeeName comes from the first employee with the same code: null when there is
            // none, and arbitrary when several share it. RoleId comes from the first non-deleted
            // role mapping, with no ordering, or is the type's default when the user has none.
            IQueryable<UserDetails> query = users.Select(x => new UserDetails
            {
                UserId = x.UserId,
                UserName = x.UserName,
                PrincipleName = x.PrincipleName,
                EmployeeCode = x.EmployeeCode,
                EmployeeName = _context.Set<MstEmployee>().Where(e => e.EmployeeCode == x.EmployeeCode).Select(e => e.EmployeeName).FirstOrDefault(),
                RoleId = _context.Set<MstUserRole>().Where(r => r.UserId == x.UserId && !r.IsDelete).Select(r => r.RoleId).FirstOrDefault(),
                Culture = x.Culture,
                TimeZone = x.TimeZone,
                TechnicianType = x.TechnicianType,
                Email = x.Email,
                IsActive = x.IsActive,
                IxberiaDistributerId = x.IxberiaDistributerId,
                IxberiaUserId = x.IxberiaUserId,
                MobileView = x.MobileView,
                MobileDeviceToken = x.MobileDeviceToken,
                MobileDeviceType = x.MobileDeviceType,
                LastActivityDate = x.LastActivityDate,
                CreatedOn = x.CreatedOn,
                CreatedBy = x.CreatedBy,
                ModifiedOn = x.ModifiedOn,
                ModifiedBy = x.ModifiedBy,
                IsADUser = x.IsADUser,
                IsAzureADUser = x.IsAzureADuser,
                Shift = x.Shift,
                IsSuperAdmin = x.IsSuperAdmin,
                DefaultMenu = x.DefaultMenu,
                ErpDataLang = x.ErpDataLang
            });
            if (filter != null)
            {
                // The filter works on UserDetails, so it can test EmployeeName and RoleId as well
                // as user columns. It is applied before counting.
                query = query.Where(filter);
            }
            // totalCount runs as its own query, after filtering and before sorting and paging, so
            // it is the size of the whole result set.
            totalCount = query.Count();
            if (sortExpression != null)
            {
                // SortDirection picks the direction. When sortExpression is null, no ordering is
                // added and paged rows follow the database's order.
                query = sortExpression.SortDirection == ListSortDirection.Ascending ? query.OrderBy(sortExpression.SortBy) : query.OrderByDescending(sortExpression.SortBy);
            }
            if (pageNumber > 0 && pageSize > 0)
            {
                // pageNumber is 1-based: page 3 with pageSize 20 skips 40 rows and takes 20. A
                // zero or negative value in either returns every matching row.
                query = query.Skip((pageNumber - 1) * pageSize).Take(pageSize);
            }
            return query.ToList();
        }

        /// <summary>
        /// The users mapped to the company (and to the service centre, when one is given), each
        /// with all of their company and service-centre mappings.
        /// </summary>
        public List<EmployeeSCDetails> GetAllUsersForCompSC(string company, string serviceCenter, string tenantCode, string currentUser)
        {
            // Loads every non-deleted mapping of every user into memory, because each selected
            // user's full mapping list is needed below, not only the requested company's.
            List<MstCompanyAndServiceCenterDetail> mappings = _context.Set<MstCompanyAndServiceCenterDetail>().AsNoTracking().Where(x => !x.IsDelete).ToList();
            // A null serviceCenter matches any centre of the company, but an empty string is
            // compared as a value.
            List<int> userIds = mappings.Where(x => x.Company == company && (serviceCenter == null || x.ServiceCenter == serviceCenter)).Select(x => x.UserId).Distinct().ToList();
            // Groups all loaded mappings by user, so MappedDetails lists every company and centre
            // the user has, not only the requested one.
            ILookup<int, MstCompanyAndServiceCenterDetail> mappingsByUser = mappings.ToLookup(x => x.UserId);
            // Contains on the id list becomes part of the database query, and a user whose own row
            // is deleted is dropped even when their mappings are not. The query runs at the first
            // ToList; the rest of the mapping happens in memory. Company and ServiceCenter on each
            // result echo the arguments, so a null serviceCenter stays null.
            return _context.Set<MstUser>().AsNoTracking().Where(x => userIds.Contains(x.UserId) && !x.IsDelete)
                .Select(x => new { User = x, EmployeeName = _context.Set<MstEmployee>().Where(e => e.EmployeeCode == x.EmployeeCode).Select(e => e.EmployeeName).FirstOrDefault() })
                .ToList().Select(x => new EmployeeSCDetails
            {
                UserId = x.User.UserId,
                UserName = x.User.UserName,
                EmployeeCode = x.User.EmployeeCode,
                EmployeeName = x.EmployeeName,
                EmailId = x.User.Email,
                IsSuperAdmin = x.User.IsSuperAdmin,
                Company = company,
                ServiceCenter = serviceCenter,
                MappedDetails = mappingsByUser[x.User.UserId].Select(m => new ServiceCenter
                {
                    Company = m.Company,
                    ServCntr = m.ServiceCenter,
                    DefaultCompany = m.DefaultCompany,
                    DefaultServiceCenter = m.DefaultServiceCenter
                }).ToList()
            }).ToList();
        }

        /// <summary>Users whose name starts with the prefix.</summary>
        public IEnumerable<MstUser> GetUserNameByPrefix(string prefix)
        {
            // StartsWith is translated into the database query, so its case handling follows the
            // database's collation. Deleted users are excluded.
            return _context.Set<MstUser>().AsNoTracking().Where(x => !x.IsDelete && x.UserName.StartsWith(prefix)).ToList();
        }
        #endregion

        #region Lookups
        public IEnumerable<MstEmployee> GetOne(string tenantCode, string currentUser, Expression<Func<MstEmployee, bool>> filter)
        {
            // The caller's predicate runs in the database query. The results are untracked and may
            // hold any number of employees.
            return _context.Set<MstEmployee>().AsNoTracking().Where(filter).ToList();
        }

        public List<EmployeeDetails> GetEmployeeDetails(string tenantCode, string employeeCode, string company, string currentUser)
        {
            return _context.Set<MstEmployee>().AsNoTracking().Where(x => x.EmployeeCode == employeeCode && x.Company == company)
                .Select(x => new EmployeeDetails { EmployeeCode = x.EmployeeCode, EmployeeName = x.EmployeeName, Company = x.Company }).ToList();
        }

        /// <summary>
        /// The service centres of the company that the user is mapped to; user 0 stands for every
        /// user, so all mapped centres of the company come back once each.
        /// </summary>
        public List<ServiceCenter> GetServiceCentersByUser(int userId, string company, string tenantCode, string currentUser)
        {
            // Filtering runs in the database, then ToList brings the rows into memory, where they
            // are grouped by centre. Defaults come from the first row of each group. For user 0
            // with rows (u1, SC1), (u2, SC1), (u2, SC2), two centres come back, and SC1's defaults
            // come from whichever of its rows arrived first.
            return _context.Set<MstCompanyAndServiceCenterDetail>().AsNoTracking()
                .Where(x => !x.IsDelete && x.Company == company && (userId == 0 || x.UserId == userId)).ToList()
                .GroupBy(x => x.ServiceCenter)
                .Select(x => new ServiceCenter
                {
                    Company = company,
                    ServCntr = x.Key,
                    DefaultCompany = x.First().DefaultCompany,
                    DefaultServiceCenter = x.First().DefaultServiceCenter
                }).ToList();
        }

        /// <summary>The address parts that are not empty, joined with ", "; the county by its description where there is one.</summary>
        public string GetAddress(string tenantCode, string address, string apartmentNo, string city, string state, string country, string county, string countyDesc, string area, string zipCode, string currentUser)
        {
            // The parts go in a fixed order: address, apartment, area, city, county, state, zip
            // code, country. A blank countyDesc falls back to county.
            string[] parts = { address, apartmentNo, area, city, string.IsNullOrWhiteSpace(countyDesc) ? county : countyDesc, state, zipCode, country };
            // Blank and null parts are dropped and the rest trimmed: address " A ", city "B",
            // country "C" with the others empty gives "A, B, C". If every part is blank, the
            // result is an empty string.
            return string.Join(", ", parts.Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()));
        }

        /// <summary>The Azure AD application set up for the named service, or null.</summary>
        public AzureADConfiguration GetAzureServiceSetup(string tenantCode, string currentUser, string serviceName)
        {
            // Inner join on ServiceId: a service with no MstAzureConfiguration row gives null.
            // With several such rows, the first the database returns is used, with no ordering.
            return (from s in _context.Set<MstAzureServiceConfiguration>()
                    join a in _context.Set<MstAzureConfiguration>() on s.ServiceId equals a.ServiceId
                    where s.ServiceName == serviceName
                    select new AzureADConfiguration
                    {
                        // Service fields come from the service row, and application fields come
                        // from the configuration row.
                        ServiceID = s.ServiceId,
                        ServiceName = s.ServiceName,
                        TenantName = s.TenantName,
                        TenantID = s.TenantId,
                        PrimaryDomain = s.PrimaryDomain,
                        AzureADID = a.AzureAdid,
                        InstanceURL = a.InstanceUrl,
                        DomainName = a.DomainName,
                        ApplicationName = a.ApplicationName,
                        ClientID = a.ClientId,
                        ClientSecretID = a.ClientSecretId,
                        ClientSecretValue = a.ClientSecreatValue,
                        CallbackPath = a.CallbackPath,
                        SignedOutCallbackPath = a.SignedOutCallbackPath,
                        CreatedOn = a.CreatedOn,
                        CreatedBy = a.CreatedBy,
                        ModifiedOn = a.ModifiedOn,
                        ModifiedBy = a.ModifiedBy
                    }).FirstOrDefault();
        }

        /// <summary>
        /// The company's holidays that overlap the days from fromDate on, one row per service
        /// centre they apply to (all centres when serviceCenter is empty).
        /// </summary>
        public List<OrgHoliday> GetOrgHolidays(string company, DateTime fromDate, int days, string serviceCenter, string tenantCode, string currentUser)
        {
            // toDate is inclusive at both ends: with days 7 and fromDate on day 10 of a month,
            // holidays touching any of days 10 through 17 match.
            DateTime toDate = fromDate.AddDays(days);
            // Inner join with the mapping table, so a holiday without a non-deleted mapping of the
            // same company never appears. One row comes back per matching mapping, so a holiday
            // mapped to three centres gives three rows.
            return (from h in _context.Set<MstOrgHoliday>()
                    join m in _context.Set<MstOrgHolidayMapping>() on h.OrgHolidayId equals m.OrgHolidayId
                    where h.Company == company && !h.IsDelete && !m.IsDelete && m.Company == company
                        && (string.IsNullOrEmpty(serviceCenter) || m.ServiceCenter == serviceCenter)
                        && h.FromDate <= toDate && h.ToDate >= fromDate
                    select new OrgHoliday
                    {
                        // CacheFromDate carries the fromDate of this request back on each row.
                        OrgHolidayId = h.OrgHolidayId,
                        Company = h.Company,
                        ServiceCenter = m.ServiceCenter,
                        HolidayName = h.HolidayName,
                        HolidayType = h.HolidayType,
                        FromDate = h.FromDate,
                        ToDate = h.ToDate,
                        CreatedOn = h.CreatedOn,
                        CreatedBy = h.CreatedBy,
                        CacheFromDate = fromDate
                    }).ToList();
        }
        #endregion
    }
}
