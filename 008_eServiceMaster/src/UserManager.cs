/*
 * Reads master user data for a tenant and shapes it into UserDetails objects for a paged user
 * list, a single-user view and a forgot-link check. Every public method follows the same frame: it
 * asks NLogger whether tracing is on, logs a start entry, builds a LocalRepository over the tenant
 * context from cs, and queries through it and through the injected repositories. It then logs an
 * end entry, or on any exception logs the inputs and rethrows. GetAllUsers turns its sort and
 * filter strings into expressions, lets the repository page the result, and then adds role,
 * edition and module names to each row. The fields methodInput, currentUser and addNLog are shared
 * by every call made on the same instance.
 */
using eService.Core;
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model;
using eService.Model.Master;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Mail;

namespace eService.Master
{
    public partial class UserManager
    {

        #region Private Declarations
        /// <summary>
        /// Holds the text form of the current call's parameters for logging. Because it is an
        /// instance field and the exception paths rebuild it only when it is empty, a value stored
        /// by an earlier call on the same instance is what gets logged.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Set only by GetAllUsers from its logInUser argument. GetCultureForUser passes this field
        /// to _repoUser.GetbyId, so there it holds whatever the last GetAllUsers call on this
        /// instance stored, or an empty string.
        /// </summary>
        private string currentUser = string.Empty;
        /// <summary>
        /// Layer tag passed with every log entry these methods write.
        /// </summary>
        private string source = "BAL";
        /// <summary>
        /// Set by GetAllUsers; GetUserById and GetCultureForUser use their own locals instead.
        /// </summary>
        private bool addNLog;
        /// <summary>
        /// Each method passes the tenant code to SetContext and wraps the result in a new
        /// LocalRepository, so those repositories live for one call and one tenant.
        /// </summary>
        private ConnectionSetting cs = new ConnectionSetting();

        private GenericRepository<MstUser> _repoUser;
        private GenericRepository<MstEmployee> _repoEmployee;
        private GenericRepository<MstUserRole> _repoUserRole;
        private GenericRepository<MstOTPUserDetails> _repoOTPUser;
        private GenericRepository<TrnOTPHistory> _repoTrnHistOTPUser;
        private GenericRepository<MstUserWiseModuleTracing> _repoUserWiseModuleTracing;
        /// <summary>
        /// The cache is handed to NLogger in the constructor.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        private GenericRepository<MstCompanyAndServiceCenterDetail> _repoCompSC;
        private GenericRepository<MstEmployeeImage> _repoEmployeeImage;
        private GenericRepository<TrnUserDefaultSetup> _repoTrnUserDefSetup;
        private GenericRepository<TrnUserToken> _repoTrnUserToken;
        private GenericRepository<MstCssixberiaDistributor> _repoIxberiaDist;
        private GenericRepository<TrnSessionLog> _repoTrnSessionLog;
        private GenericRepository<MstMenu> _repoMenu;
        private GenericRepository<MstEdition> _repoEdition;
        private GenericRepository<MstRole> _repoRole;
        private readonly GenericRepository<MstModule> _repoModule;

        #endregion

        #region constructor
        /// <summary>
        /// Dependency-injection constructor that copies the supplied repositories and the cache
        /// into their fields.
        /// </summary>
        public UserManager(GenericRepository<MstUser> repoUser, GenericRepository<MstRoleAuthorization> repoRoleAuth, GenericRepository<MstRoleMenu> repoRoleMenu, GenericRepository<MstEnumData> repoEnumData, GenericRepository<MstEmployee> repoEmployee, GenericRepository<MstUserWiseModuleTracing> repoUserWiseModuleTracing, IDistributedCache distributedCache, GenericRepository<MstUserRole> repoUserRole, GenericRepository<MstOTPUserDetails> repoOTPUser, GenericRepository<TrnOTPHistory> repoTrnHistOTPUser, GenericRepository<MstCompanyAndServiceCenterDetail> repoCompSC, GenericRepository<MstEmployeeImage> repoEmployeeImage, GenericRepository<TrnUserDefaultSetup> repoTrnUserDefSetup, GenericRepository<TrnUserToken> repoTrnUserToken, GenericRepository<MstCssixberiaDistributor> repoIxberiaDist, GenericRepository<TrnSessionLog> repoTrnSessionLog, GenericRepository<MstMenu> repoMenu, GenericRepository<MstEdition> repoEdition, GenericRepository<MstRole> repoRole, GenericRepository<MstModule> repoModule)
        {
            try
            {
                _repoUser = repoUser;
                _repoEmployee = repoEmployee;
                _repoUserWiseModuleTracing = repoUserWiseModuleTracing;
                _repoUserRole = repoUserRole;
                _repoOTPUser = repoOTPUser;
                _repoTrnHistOTPUser = repoTrnHistOTPUser;
                _distributedCache = distributedCache;
                // Constructs an NLogger over the distributed cache; the logging calls below go
                // through NLogger's static members.
                NLogger nLogger = new(_distributedCache);
                _repoCompSC = repoCompSC;
                _repoEmployeeImage = repoEmployeeImage;
                _repoTrnUserDefSetup = repoTrnUserDefSetup;
                _repoTrnUserToken = repoTrnUserToken;
                _repoIxberiaDist = repoIxberiaDist;
                _repoTrnSessionLog = repoTrnSessionLog;
                _repoMenu = repoMenu;
                _repoEdition = repoEdition;
                _repoRole = repoRole;
                _repoModule = repoModule;
            }
            catch (System.Exception ex)
            {
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Leaves every repository field null, so only code paths that build a LocalRepository from
        /// cs work on an instance made this way. GetAllUsers reads _repoRole and GetUserById reads
        /// _repoUser and _repoEmployee, which need the injecting constructor.
        /// </summary>
        public UserManager()
        {

        }
        #endregion

        /// <summary>
        /// Returns one page of users for the tenant, each with its role list resolved to role,
        /// edition and module names and with TotalCount set to the unpaged match count. The company
        /// and roleId parameters only feed the log text, while isSuperUser and roleName go to the
        /// repository query.
        /// </summary>
        public List<UserDetails> GetAllUsers(string tenantCode, int pageNumber, int pageSize, string filter, string sortBy, string sortOrder, string company,
                                                    string roleId, bool isSuperUser, string logInUser, string roleName)
        {
            try
            {
                currentUser = logInUser;
                // Tracing requires both the tenant-level API log switch and the per-user trace
                // switch. When either is off, no start or end entry is written; the exception path
                // checks its own switch separately.
                addNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (addNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod()!, new object[] { tenantCode, pageNumber, pageSize, filter, sortBy, sortOrder, company, roleId, isSuperUser, logInUser });
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                // Per-call repository bound to the tenant's context, used below for configuration,
                // users, roles and modules.
                LocalRepository repo = new(cs.SetContext(tenantCode));

                string checkUserPrincipleName = string.Empty;
                List<MstApplicationConfiguration> appConfiguration = repo.GetAllAppConfigDetails(tenantCode);
                // A missing EnableADAuthentication key leaves checkADflag null, which is treated
                // as AD authentication being disabled.
                string checkADflag = appConfiguration?.Where(x => x.Key == "EnableADAuthentication").FirstOrDefault()?.Value;
                // When AD is enabled, the UsePrincipleName setting decides whether principal names
                // replace user names in display and sorting, and that key must then exist because
                // its value is read directly. Example: EnableADAuthentication "True" and
                // UsePrincipleName "TRUE" give checkUserPrincipleName "true".
                if (appConfiguration != null && checkADflag?.ToLower() == "true")
                {
                    checkUserPrincipleName = appConfiguration.Where(x => x.Key == "UsePrincipleName").FirstOrDefault().Value.ToLower();
                }
                List<UserDetails> lstUserDetails = new();
                List<eService.Model.Master.UserRole> lstUserRole = new();
                // The default order is employee name, lower-cased, descending. It also stays in
                // force when sortBy is not null but matches none of the cases below, for example
                // "created".
                SortExpression<UserDetails> sortExpression = new(p => p.EmployeeName.ToLower(), ListSortDirection.Descending);
                if (sortBy == null)
                {
                    sortExpression = new SortExpression<UserDetails>(p => p.EmployeeName.ToLower(), ListSortDirection.Descending);
                }
                else
                {
                    // sortBy is trimmed and lower-cased, so " Email " selects the email case.
                    // Inside each case sortOrder must be non-null because it is trimmed, and any
                    // value other than "asc" after trimming and lower-casing, such as "desc" or
                    // "", sorts descending.
                    switch (sortBy.Trim().ToLower())
                    {
                        case "username":
                            if (sortOrder.Trim().ToLower() == "asc")
                            {
                                // The lambda tests the principal-name setting each time it is
                                // evaluated. The username column therefore sorts by PrincipleName
                                // when the setting is "true" and by UserName otherwise, in step
                                // with the name shown in each row below.
                                sortExpression = new SortExpression<UserDetails>(p => (checkUserPrincipleName == "true") ? p.PrincipleName : p.UserName, ListSortDirection.Ascending);
                            }
                            else
                            {
                                sortExpression = new SortExpression<UserDetails>(p => (checkUserPrincipleName == "true") ? p.PrincipleName : p.UserName, ListSortDirection.Descending);
                            }
                            break;
                        case "status":
                            if (sortOrder.Trim().ToLower() == "asc")
                            {
                                sortExpression = new SortExpression<UserDetails>(p => p.IsActive, ListSortDirection.Ascending);
                            }
                            else
                            {
                                sortExpression = new SortExpression<UserDetails>(p => p.IsActive, ListSortDirection.Descending);
                            }
                            break;
                        case "email":
                            if (sortOrder.Trim().ToLower() == "asc")
                            {
                                sortExpression = new SortExpression<UserDetails>(p => p.Email, ListSortDirection.Ascending);
                            }
                            else
                            {
                                sortExpression = new SortExpression<UserDetails>(p => p.Email, ListSortDirection.Descending);
                            }
                            break;
                        case "tzone":
                            if (sortOrder.Trim().ToLower() == "asc")
                            {
                                sortExpression = new SortExpression<UserDetails>(p => p.TimeZone, ListSortDirection.Ascending);
                            }
                            else
                            {
                                sortExpression = new SortExpression<UserDetails>(p => p.TimeZone, ListSortDirection.Descending);
                            }
                            break;
                        case "trmode":
                            if (sortOrder.Trim().ToLower() == "asc")
                            {
                                // trmode sorts by MobileView, the same flag the "web" and "mobile"
                                // filters test.
                                sortExpression = new SortExpression<UserDetails>(p => p.MobileView, ListSortDirection.Ascending);
                            }
                            else
                            {
                                sortExpression = new SortExpression<UserDetails>(p => p.MobileView, ListSortDirection.Descending);
                            }
                            break;
                        case "empname":
                            if (sortOrder.Trim().ToLower() == "asc")
                            {
                                sortExpression = new SortExpression<UserDetails>(p => p.EmployeeName.ToLower(), ListSortDirection.Ascending);
                            }
                            else
                            {
                                sortExpression = new SortExpression<UserDetails>(p => p.EmployeeName.ToLower(), ListSortDirection.Descending);
                            }
                            break;
                    }
                }

                System.Linq.Expressions.Expression<Func<UserDetails, bool>> act = null;
                // A null or empty filter leaves act null, and it is passed to the repository
                // unchanged.
                if (!(filter == null) && !(filter == string.Empty))
                {
                    // Free text is matched against six fields with Contains. The four keyword
                    // checks below run afterwards and replace this predicate, so a filter of
                    // exactly "active", in any case, never searches text.
                    act = (u => u.UserName.Contains(filter) || u.PrincipleName.Contains(filter) || u.EmployeeName.Contains(filter) || u.EmployeeCode.Contains(filter) || u.Email.Contains(filter) || u.TimeZone.Contains(filter));
                    if (filter.ToLower() == "active")
                    {
                        // Inside this branch the comparison is always true, so the predicate
                        // selects active users; a filter of "Active" keeps only rows with IsActive
                        // true.
                        act = (u => u.IsActive == (filter.ToLower() == "active"));
                    }
                    if (filter.ToLower() == "inactive")
                    {
                        act = (u => u.IsActive == false);
                    }
                    if (filter.ToLower() == "web")
                    {
                        // "web" keeps rows with MobileView false, and "mobile" below keeps those
                        // with MobileView true.
                        act = (u => u.MobileView == false);
                    }
                    if (filter.ToLower() == "mobile")
                    {
                        act = (u => u.MobileView == true);
                    }
                }
                // The repository applies the sort, the filter and the paging. It reports the total
                // number of matching users, independent of pageSize, through
                // userpatternTotalCount.
                IEnumerable<UserDetails> lstAllUsers = repo.GetAllUsers(tenantCode, currentUser, sortExpression, out int userpatternTotalCount, act, pageNumber, pageSize, isSuperUser, roleName);

                UserDetails userDetails = new();
                EmployeeManager empMgr = new();
                foreach (UserDetails item in lstAllUsers)
                {
                    var userRole = new List<eService.Model.Master.UserRole>();
                    // Roles are fetched for each listed user. A page of n users costs n role
                    // queries, plus for each role a role-name lookup, a role record, a module list
                    // and, when an edition is set, an edition list.
                    List<MstUserRole>? userRoles = repo.GetUserRole(tenantCode, currentUser, item.UserId);
                    if (userRoles != null && userRoles.Count > 0)
                    {
                        foreach (var items in userRoles)
                        {
                            eService.Model.Master.UserRole newUserRole = new()
                            {
                                RoleName = repo.GetRoleName(items.RoleId, tenantCode, currentUser),
                            };
                            // The module comes from the role record, not from the user-role row,
                            // and that role must exist because ModuleId is read directly.
                            var moduleId = _repoRole.GetbyId(items.RoleId, tenantCode, currentUser).ModuleId;
                            // EditionId 0 means no edition and yields an empty EditionName. Any
                            // other id must be present in GetEditions, whose first match is read
                            // without a null check.
                            if (items.EditionId != 0)
                            {
                                newUserRole.EditionName = GetEditions(tenantCode, currentUser).Where(x => x.EditionId == items.EditionId).FirstOrDefault().EditionName;
                            }
                            else
                            {
                                newUserRole.EditionName = string.Empty;
                            }
                            // The module list must contain the role's module id, since the first
                            // match is read without a null check.
                            newUserRole.ModuleName = repo.GetModules(tenantCode, currentUser).Where(x => x.ModuleId == moduleId).FirstOrDefault().ModuleName;
                            userRole.Add(newUserRole);
                        }
                    }
                    // Builds a fresh UserDetails for each row. UserName shows the principal name
                    // only when the setting is "true" and PrincipleName is non-empty; for example,
                    // setting "true", UserName "user01" and PrincipleName "" give "user01".
                    userDetails = new()
                    {
                        UserId = item.UserId,
                        UserName = (checkUserPrincipleName == "true") ? (item.PrincipleName == null || item.PrincipleName == string.Empty) ? item.UserName : item.PrincipleName : item.UserName,
                        EmployeeCode = item.EmployeeCode,
                        RoleId = item.RoleId,
                        IsSysRole = item.IsSysRole,
                        Culture = item.Culture,
                        TimeZone = item.TimeZone,
                        TechnicianType = item.TechnicianType,
                        Email = item.Email,
                        IsActive = item.IsActive,
                        IxberiaDistributerId = item.IxberiaDistributerId,
                        IxberiaUserId = item.IxberiaUserId,
                        MobileView = item.MobileView,
                        MobileDeviceToken = item.MobileDeviceToken,
                        MobileDeviceType = item.MobileDeviceType,
                        LastActivityDate = item.LastActivityDate,
                        CreatedOn = item.CreatedOn,
                        CreatedBy = item.CreatedBy,
                        ModifiedOn = item.ModifiedOn,
                        ModifiedBy = item.ModifiedBy,
                        IsADUser = item.IsADUser,
                        IsAzureADUser = item.IsAzureADUser,
                        Shift = item.Shift,
                        EmployeeName = item.EmployeeName,
                        IsSuperAdmin = item.IsSuperAdmin,
                        UserRoles = userRole,
                    };
                    // Every row carries the same total, so a caller can compute page counts from
                    // any row; an empty page returns an empty list and therefore no total.
                    userDetails.TotalCount = userpatternTotalCount;
                    lstUserDetails.Add(userDetails);
                }
                if (addNLog)
                {
                    NLogger.AddLogDetails(tenantCode, Convert.ToString(currentUser), System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return lstUserDetails;
            }
            catch (Exception ex)
            {
                // Exception entries depend on a separate switch that ignores the user trace
                // setting. The original exception is rethrown whether or not it is logged.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // Built only when the start log has not already filled methodInput, for
                    // example when tracing was off; roleName is not included.
                    if (methodInput == string.Empty)
                    {
                        methodInput = "Parameters - TenantCode: " + tenantCode + System.Environment.NewLine +
                            "PageIndex: " + pageNumber + System.Environment.NewLine +
                            "PageSize: " + pageSize + System.Environment.NewLine +
                            "SearchCriteria: " + filter + System.Environment.NewLine +
                            "Sorting: " + sortBy + System.Environment.NewLine +
                            "SortOrder: " + sortOrder + System.Environment.NewLine +
                            "Company: " + company + System.Environment.NewLine +
                            "RoleId: " + roleId + System.Environment.NewLine +
                            "IsSuperAdmin: " + isSuperUser + System.Environment.NewLine;
                    }
                    // company goes into the serialized exception data together with the user.
                    string exceptionDetails = NLogger.GetSerializedData(ex, currentUser, company);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// Get selected user details
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="tenantCode"></param>
        /// <param name="currentUser"></param>
        /// <returns></returns>
        public UserDetails GetUserById(int userId, string tenantCode, string currentUser, string checkUserPrincipleFlag)
        {
            // Loads one user by id and returns an empty UserDetails, not null, when no user
            // matches. checkUserPrincipleFlag plays the role that checkUserPrincipleName plays in
            // GetAllUsers, and the currentUser parameter shadows the field.
            try
            {
                // A local addNLog is used here, so the field set by GetAllUsers is left unchanged.
                bool addNLog = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (addNLog)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod()!, new object[] { userId, tenantCode, currentUser });
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                var userDetails = new UserDetails();
                MstUser mstUser = new();
                mstUser = _repoUser.GetbyId(userId, tenantCode, currentUser);
                User user = new();

                if (mstUser != null)
                {
                    userDetails.UserId = mstUser.UserId;
                    // The display name follows the principal-name flag, while LoginName below
                    // always keeps the raw UserName, so both values stay available.
                    userDetails.UserName = (checkUserPrincipleFlag == "true") ? (mstUser.PrincipleName == null || mstUser.PrincipleName == string.Empty) ? mstUser.UserName : mstUser.PrincipleName : mstUser.UserName;
                    userDetails.LoginName = mstUser.UserName;
                    userDetails.EmployeeCode = mstUser.EmployeeCode;
                    userDetails.Culture = mstUser.Culture;
                    userDetails.TimeZone = mstUser.TimeZone;
                    userDetails.TechnicianType = mstUser.TechnicianType;
                    userDetails.Email = mstUser.Email;
                    userDetails.IsActive = mstUser.IsActive;
                    userDetails.IxberiaDistributerId = mstUser.IxberiaDistributerId;
                    userDetails.IxberiaUserId = mstUser.IxberiaUserId;
                    userDetails.MobileView = mstUser.MobileView;
                    userDetails.MobileDeviceToken = mstUser.MobileDeviceToken;
                    userDetails.MobileDeviceType = mstUser.MobileDeviceType;
                    userDetails.LastActivityDate = mstUser.LastActivityDate;
                    userDetails.CreatedOn = mstUser.CreatedOn;
                    userDetails.CreatedBy = mstUser.CreatedBy;
                    userDetails.ModifiedOn = mstUser.ModifiedOn;
                    userDetails.ModifiedBy = mstUser.ModifiedBy;
                    userDetails.Shift = mstUser.Shift;
                    userDetails.DefaultMenu = mstUser.DefaultMenu;
                    userDetails.ErpDataLang = mstUser.ErpDataLang;
                    userDetails.IsSuperAdmin = mstUser.IsSuperAdmin;
                    userDetails.IsADUser = mstUser.IsADUser;
                    userDetails.IsAzureADUser = mstUser.IsAzureADuser;

                    List<eService.Model.Master.ComServCentr> listComServ = new();
                    LocalRepository repo = new(cs.SetContext(tenantCode));
                    // Company and service center rows are copied in repository order. The first
                    // row matters below, because its DefaultCompany picks the employee.
                    IEnumerable<MstCompanyAndServiceCenterDetail> lstComSerSC = repo.GetComServByUser(mstUser.UserId, tenantCode, currentUser);
                    if (lstComSerSC != null && lstComSerSC.Count() > 0)
                    {
                        foreach (MstCompanyAndServiceCenterDetail item in lstComSerSC)
                        {
                            var comser = new eService.Model.Master.ComServCentr()
                            {
                                Company = item.Company,
                                ServiceCenter = item.ServiceCenter,
                                DefaultCompany = item.DefaultCompany,
                                DefaultServiceCenter = item.DefaultServiceCenter
                            };
                            listComServ.Add(comser);
                        }
                    }

                    // When the user has no company and service center row, no employee is looked
                    // up and the employee name stays unset. The employee name comes from the
                    // employee whose code matches and who belongs to the first row's default company.
                    MstEmployee? emp = listComServ.Count == 0 ? null : _repoEmployee.Get(tenantCode, currentUser).Where(a => a.EmployeeCode == mstUser.EmployeeCode && a.Company == listComServ[0].DefaultCompany).FirstOrDefault();
                    if (emp != null)
                    {
                        userDetails.EmployeeName = emp.EmployeeName;
                    }

                    userDetails.listComServCentr = listComServ;
                    // GetAllModules and GetEditions take no user id, so these lists are not tied
                    // to this user's roles.
                    userDetails.Modules = GetAllModules(tenantCode, currentUser);
                    // Unlike GetAllUsers, only the user, role and edition ids are copied here, not
                    // role, edition or module names. When the user has no roles, UserRoles keeps
                    // whatever UserDetails gives it by default.
                    List<MstUserRole>? userRoles = repo.GetUserRole(tenantCode, currentUser, mstUser.UserId);
                    if (userRoles != null && userRoles.Count > 0)
                    {
                        userDetails.UserRoles = new List<eService.Model.Master.UserRole>();
                        userRoles.ForEach(x =>
                        {
                            var userRole = new eService.Model.Master.UserRole()
                            {
                                UserId = x.UserId,
                                RoleId = x.RoleId,
                                EditionId = x.EditionId
                            };
                            userDetails.UserRoles.Add(userRole);
                        });
                    }

                    userDetails.Edition = GetEditions(tenantCode, currentUser);
                }
                if (addNLog)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return userDetails;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod()!, new object[] { userId, tenantCode, currentUser });
                    }
                    string exceptionDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// Get Culture for user
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="tenantCode"></param>
        /// <returns></returns>
        public UserDetails GetCultureForUser(int userId, string tenantCode)
        {
            // Returns a user's id, name, email and culture together with ValidateLnk; an unknown
            // id gives an empty UserDetails whose ValidateLnk keeps its default. Tracing here
            // checks only the tenant switch, not the per-user one, and logs an empty user name.
            try
            {
                bool addNLogs = NLogger.CheckEnableNLog(tenantCode, "api");

                if (addNLogs)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod()!, new object[] { userId, tenantCode });
                    NLogger.AddLogDetails(tenantCode, string.Empty, System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                LocalRepository repo = new(cs.SetContext(tenantCode));
                MstUser mstUser = new();
                // The lookup uses the currentUser field, not a parameter.
                mstUser = _repoUser.GetbyId(userId, tenantCode, currentUser);
                // The configuration is read before the user check, so it loads even when the user
                // does not exist.
                List<MstApplicationConfiguration> AppConfig = repo.GetAllAppConfigDetails(tenantCode);
                bool isValidFlag = false;
                User user = new();
                var userDetails = new UserDetails();
                if (mstUser != null)
                {
                    // Inactive or deleted users keep isValidFlag false and so get ValidateLnk
                    // false.
                    if (mstUser.IsActive == true && mstUser.IsDelete == false)
                    {
                        if (mstUser.ForgotPwrdLinkDate != null)
                        {
                            DateTime datetime = Convert.ToDateTime(mstUser.ForgotPwrdLinkDate);
                            // ForgotLinkExpHrs must exist and convert to a number. The flag stays
                            // false while the stored date plus that many hours is still later than
                            // the current UTC time, and becomes true once that moment has passed.
                            // Example: with a date of 10:00 UTC, 24 hours and a current time of
                            // 09:00 the next day, the limit is 10:00 the next day, still later, so
                            // ValidateLnk is false; at 11:00 the next day it is true.
                            if (datetime.AddHours(Convert.ToDouble(AppConfig.Where(x => x.Key == "ForgotLinkExpHrs").FirstOrDefault().Value)) > DateTime.UtcNow)
                            {

                            }
                            else
                            {
                                isValidFlag = true;
                            }
                        }
                        else
                        {
                            // With no stored link date, an active, undeleted user is marked valid.
                            isValidFlag = true;
                        }
                    }
                    if (!isValidFlag)
                    {
                        userDetails.ValidateLnk = false;
                    }
                    else
                    {
                        userDetails.ValidateLnk = true;
                    }
                    userDetails.UserId = mstUser.UserId;
                    userDetails.UserName = mstUser.UserName;
                    userDetails.Email = mstUser.Email;
                    userDetails.Culture = mstUser.Culture;
                }
                if (addNLogs)
                {
                    NLogger.AddLogDetails(tenantCode, string.Empty, System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return userDetails;
            }
            catch (Exception ex)
            {
                // Uses the same exception pattern as the other methods, logging with an empty user
                // name and without user or company in the serialized data.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod()!, new object[] { userId, tenantCode });
                    }
                    string exceptionDetails = NLogger.GetSerializedData(ex);
                    NLogger.AddLogDetails(tenantCode, string.Empty, System.Reflection.MethodBase.GetCurrentMethod()!.DeclaringType!.Name + "." + System.Reflection.MethodBase.GetCurrentMethod()!.Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exceptionDetails);
                }
                throw;
            }
        }
    }
}
