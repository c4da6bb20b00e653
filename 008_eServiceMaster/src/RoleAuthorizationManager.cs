/*
 * Collects the permission flags of every role a user holds for one tenant, joined with menu and
 * role details. The roles come from a LocalRepository built over a connection context chosen by
 * the tenant code. For each role, the authorization, menu and role repositories are then read and
 * joined in memory. Tracing and exception logging follow the NLogger pattern, and the methodInput
 * field is shared between the start trace and the catch block.
 */
using eService.Common;
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Master;
using Microsoft.Extensions.Caching.Distributed;
using System.Reflection;

namespace eService.Master
{
    // -- Role Authorization.
    public class RoleAuthorizationManager
    {
        /// <summary>
        /// Authorization rows holding the View, New, Edit, Delete and Authorize flags for each role
        /// and menu.
        /// </summary>
        private GenericRepository<MstRoleAuthorization> _repoRoleAuth;
        private GenericRepository<MstRoleMenu> _roleMenu;
        private GenericRepository<MstRole> _role;
        /// <summary>
        /// Passed to the NLogger created in the constructor.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        private string methodInput = string.Empty;
        private string source = "API";

        public RoleAuthorizationManager(GenericRepository<MstRoleAuthorization> repoRoleAuth, GenericRepository<MstRoleMenu> roleMenu, GenericRepository<MstRole> role, IDistributedCache distributedCache)
        {
            try
            {
                _repoRoleAuth = repoRoleAuth;
                _roleMenu = roleMenu;
                _role = role;
                _distributedCache = distributedCache;
                NLogger nLogger = new NLogger(_distributedCache);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Expects the TenantCode, CurrentUser and UserId keys. UserId goes through
        /// Convert.ToInt32, so non-numeric text raises a FormatException, which is logged and
        /// rethrown. Returns an empty list when the user has no roles.
        /// </summary>
        public List<RoleAuthorization> GetRoleAuthorizations(Dictionary<string, string> reqDictionary)
        {
            try
            {
                string tenantCode = reqDictionary["TenantCode"];
                string currentUser = reqDictionary["CurrentUser"];

                bool enableTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_COMMON);
                if (enableTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, $"{MethodBase.GetCurrentMethod().DeclaringType.Name}.{MethodBase.GetCurrentMethod().Name}", LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                List<RoleAuthorization> roleAuthList = new List<RoleAuthorization>();                
                List<RoleAuthorization> retRoleAuth = new List<RoleAuthorization>();

                // -- Fetch Role details.
                ConnectionSetting connectionSetting = new ConnectionSetting();
               
                // The context is chosen by the tenant code, so user roles are read for that
                // tenant.
                LocalRepository LocalRepository = new LocalRepository(connectionSetting.SetContext(reqDictionary["TenantCode"]));

                int userId = Convert.ToInt32(reqDictionary["UserId"]);
                List<MstUserRole> userRoles = LocalRepository.GetUserRole(tenantCode, currentUser, userId);

                // Each role is queried and joined separately and its rows are appended, so a menu
                // granted through two roles yields two items with different RoleId values.
                foreach (var items in userRoles)
                {
                    // All three repository results are materialized with ToList before the join,
                    // so the join runs in memory. Authorization rows whose menu is missing or
                    // whose role is inactive drop out. Example: a role with three undeleted
                    // authorization rows, one pointing to an unknown menu, adds two items.
                    roleAuthList = (from rAuth in _repoRoleAuth.GetWithFilter(tenantCode, currentUser, x => x.RoleId == items.RoleId && x.IsDelete == false).ToList()
                                    join rMenu in _roleMenu.GetWithFilter(tenantCode, currentUser, null).ToList() on rAuth.RoleMenuId equals rMenu.RoleMenuId
                                    join r in _role.GetWithFilter(tenantCode, currentUser, x => x.IsActive == true).ToList() on rAuth.RoleId equals r.RoleId
                                    select new
                                    {
                                        rAuth,
                                        rMenu,
                                        r
                                    })
                  .Select(x => new RoleAuthorization
                  {
                      RoleAuthorizationId = x.rAuth.RoleAuthorizationId,
                      RoleId = x.rAuth.RoleId,
                      RoleMenuId = x.rAuth.RoleMenuId,
                      RoleName = x.r.RoleName,
                      RoleDescription = x.r.RoleDescription,
                      View = x.rAuth.View,
                      New = x.rAuth.New,
                      Edit = x.rAuth.Edit,
                      Delete = x.rAuth.Delete,
                      Authorize = x.rAuth.Authorize,
                      CreatedOn = x.rAuth.CreatedOn,
                      CreatedBy = x.rAuth.CreatedBy,
                      ModifiedOn = x.rAuth.ModifiedOn,
                      ModifiedBy = x.rAuth.ModifiedBy,
                      RoleMenuCode = x.rMenu.RoleMenuCode,
                      RoleMenuDescription = x.rMenu.RoleMenuDescription,
                      ParentId = x.rMenu.ParentId
                  }).ToList();
                    retRoleAuth.AddRange(roleAuthList);
                }
                if (enableTrace)
                    NLogger.AddLogDetails(tenantCode, currentUser, $"{MethodBase.GetCurrentMethod().DeclaringType.Name}.{MethodBase.GetCurrentMethod().Name}", LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                return retRoleAuth;
            }
            catch (Exception ex)
            {

                // Keys are read from the dictionary again here because the locals declared inside
                // the try are not in scope in the catch.
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    var json = NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], $"{MethodBase.GetCurrentMethod().DeclaringType.Name}.{MethodBase.GetCurrentMethod().Name}", LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), json);
                }
                throw;
            }            
        }       
    }
}
