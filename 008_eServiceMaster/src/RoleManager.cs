/*
 * Manages roles stored in the local database through generic repositories: paged listing, the
 * grant grids for adding and editing a role, saving, updating and soft-deleting a role, checking a
 * name for duplicates, and working out which check boxes of the role page change with a click. Add
 * and Edit both build their grid through GetRoleMenus, which joins a module's role menus with a
 * role's grants. Save, Update and CheckDuplicateRole share RoleNameExists, so names stay unique,
 * ignoring case, among roles that are not deleted. Save inserts the role before its grants because
 * each grant carries the new RoleId. GetDependantValues reads no grants and writes nothing; it
 * only computes the box changes from the actionIds table and the menu tree.
 */
using eService.Common;
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Master;
using Microsoft.Extensions.Caching.Distributed;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace eService.Master
{
    /// <summary>
    /// The roles (MstRole) and what each grants per role menu (MstRoleAuthorization over
    /// MstRoleMenu). A role menu offers some of the actions View, New, Edit, Delete and Authorize;
    /// on the rows of Add and Edit those flags say which actions the menu offers and the Is...Check
    /// flags which ones the role grants. Deleting a role only flags it and its grants deleted.
    /// </summary>
    public class RoleManager
    {
        /// <summary>
        /// Injected repositories. _repoUserRole is read only by Delete, to refuse a role still held
        /// by a user, and _repoModule only supplies module names.
        /// </summary>
        private readonly GenericRepository<MstRole> _repoRole;
        private readonly GenericRepository<MstRoleAuthorization> _repoRoleAuth;
        private readonly GenericRepository<MstRoleMenu> _repoRoleMenu;
        private readonly GenericRepository<MstUserRole> _repoUserRole;
        private readonly GenericRepository<MstModule> _repoModule;
        /// <summary>
        /// Only handed to the logger in the constructor.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Serialized arguments for the log. It is kept on the instance, so a value from an earlier
        /// traced call stays until it is overwritten; the catch blocks fill it only while it is
        /// empty.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Layer tag passed as the source of every log entry.
        /// </summary>
        private string source = "BAL";

        /// <summary>The action ids the role page gives its check boxes, by action name.</summary>
        private static readonly Dictionary<string, string> actionIds = new Dictionary<string, string>
        {
            { "view", "1" }, { "new", "2" }, { "edit", "3" }, { "delete", "4" }, { "auth", "5" }, { "authorize", "5" }, { "parent", "6" }
        };

        /// <summary>
        /// The five repositories and the cache are stored as given; none is checked for null.
        /// </summary>
        public RoleManager(GenericRepository<MstRole> repoRole, GenericRepository<MstRoleAuthorization> repoRoleAuth, GenericRepository<MstRoleMenu> repoRoleMenu,
            GenericRepository<MstUserRole> repoUserRole, GenericRepository<MstModule> repoModule, IDistributedCache distributedCache)
        {
            _repoRole = repoRole;
            _repoRoleAuth = repoRoleAuth;
            _repoRoleMenu = repoRoleMenu;
            _repoUserRole = repoUserRole;
            _repoModule = repoModule;
            _distributedCache = distributedCache;
            // The NLogger built here is not stored; every log call in this class uses NLogger's
            // static members.
            new NLogger(_distributedCache);
        }

        /// <summary>
        /// One page of the roles that are not deleted, whose name or description contains the search
        /// text. System roles are listed to a super admin only. Sorting: "rolename" or
        /// "roledescription", "asc" or descending; otherwise newest first. Every row
        /// carries the count of all matching roles.
        /// </summary>
        public List<Role> GetAllRole(string tenantCode, int pageIndex, int pageSize, string search, string sorting, string sortOrder, bool isSuperAdmin, string currentUser)
        {
            try
            {
                // Role administration traces with the CALL_FROM_AD caller value.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, pageIndex, pageSize, search, sorting, sortOrder, isSuperAdmin, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Roles flagged deleted are dropped; != true keeps roles whose IsDelete is null as
                // well as false.
                Expression<Func<MstRole, bool>> predicate = PredicateBuilder.True<MstRole>().And(r => r.IsDelete != true);
                if (!isSuperAdmin)
                {
                    // For anyone but a super admin, IsSysRole != true hides system roles, and a
                    // null flag counts as not a system role.
                    predicate = predicate.And(r => r.IsSysRole != true);
                }
                if (!string.IsNullOrEmpty(search))
                {
                    // search is captured by the expression. A null or empty search adds no filter
                    // and lists every visible role.
                    predicate = predicate.And(r => r.RoleName.Contains(search) || r.RoleDescription.Contains(search));
                }

                // Only "asc", after trimming and lowering, gives ascending; null, empty or any
                // other text gives descending. For example, " ASC " sorts ascending and
                // "ascending" sorts descending.
                ListSortDirection direction = sortOrder != null && sortOrder.Trim().ToLower() == "asc" ? ListSortDirection.Ascending : ListSortDirection.Descending;
                // Default order when sorting names neither column: RoleId descending, which
                // ignores sortOrder. For example, sorting "roleid" with "asc" still returns the
                // highest RoleId first.
                SortExpression<MstRole> sortExpression = new SortExpression<MstRole>(r => r.RoleId, ListSortDirection.Descending);
                // The ?. operator makes a null sorting match no case, so the default above stays.
                switch (sorting?.Trim().ToLower())
                {
                    case "rolename":
                        sortExpression = new SortExpression<MstRole>(r => r.RoleName, direction);
                        break;
                    case "roledescription":
                        sortExpression = new SortExpression<MstRole>(r => r.RoleDescription, direction);
                        break;
                }

                // The repository applies the filter, sort and paging, and returns in totalCount
                // the number of matching roles across all pages. pageIndex and pageSize pass
                // through unchanged, so their base and limits are the repository's.
                List<MstRole> roles = _repoRole.Get(tenantCode, currentUser, sortExpression, out int totalCount, predicate, pageIndex, pageSize).ToList();
                // All modules come in one query, and each role's module name is looked up in this
                // list in memory.
                List<MstModule> modules = _repoModule.GetWithFilter(tenantCode, currentUser).ToList();
                // A role with no ModuleId gets ModuleId 0 and a null ModuleName, because a null id
                // matches no module, and a null CreatedOn becomes DateTime.MinValue. TotalCount is
                // the same on every row: 37 matches with pageSize 10 give 10 rows, each carrying
                // 37.
                List<Role> lstRole = roles.Select(r => new Role
                {
                    RoleId = r.RoleId,
                    RoleName = r.RoleName,
                    RoleDescription = r.RoleDescription,
                    IsActive = r.IsActive,
                    IsSysRole = r.IsSysRole,
                    IsDelete = r.IsDelete,
                    ModuleId = r.ModuleId ?? 0,
                    ModuleName = modules.Where(m => m.ModuleId == r.ModuleId).Select(m => m.ModuleName).FirstOrDefault(),
                    CreatedBy = r.CreatedBy,
                    CreatedOn = r.CreatedOn ?? DateTime.MinValue,
                    ModifiedBy = r.ModifiedBy,
                    ModifiedOn = r.ModifiedOn,
                    TotalCount = totalCount
                }).ToList();

                // The end entry is written only for traced calls that did not throw.
                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return lstRole;
            }
            catch (Exception ex)
            {
                // Exception logging has its own switch, so failures are logged even when tracing
                // is off.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, pageIndex, pageSize, search, sorting, sortOrder, isSuperAdmin, currentUser);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // Rethrows the original exception with its stack after logging.
                throw;
            }
        }

        /// <summary>
        /// The role menus of the module, none of them granted, for the page that adds a role. Menus
        /// reserved to eVA show only with eVA access.
        /// </summary>
        public List<RoleAuthorization> Add(string tenantCode, bool eetEvaAccess, string currentUser, string moduleId)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, eetEvaAccess, currentUser, moduleId);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // moduleId arrives as text: Convert.ToInt32 turns null into 0 and throws
                // FormatException on anything that is not a number. The null role and empty grant
                // list make every row's RoleId 0 and every Is...Check false, while View to
                // Authorize still show what each menu offers.
                List<RoleAuthorization> lstRoleAuth = GetRoleMenus(tenantCode, currentUser, Convert.ToInt32(moduleId), eetEvaAccess, null, new List<MstRoleAuthorization>());

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return lstRoleAuth;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, eetEvaAccess, currentUser, moduleId);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// The role menus of the role's module with what the role grants, each row carrying the role's
        /// name and description. A role that does not exist or is deleted gives no rows.
        /// </summary>
        public List<RoleAuthorization> Edit(int roleId, string tenantCode, bool eetEvaAccess, string currentUser)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), roleId, tenantCode, eetEvaAccess, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                List<RoleAuthorization> lstRoleAuth = new List<RoleAuthorization>();
                // Deleted roles are excluded, so Edit on one returns the empty list created above.
                MstRole role = _repoRole.GetWithFilter(tenantCode, currentUser, r => r.RoleId == roleId && r.IsDelete != true).FirstOrDefault();
                if (role != null)
                {
                    // Only grants whose IsDelete is exactly false are matched to menus. A menu
                    // with no such grant shows every box unchecked.
                    List<MstRoleAuthorization> grants = _repoRoleAuth.GetWithFilter(tenantCode, currentUser, a => a.RoleId == roleId && a.IsDelete == false).ToList();
                    // A role with no ModuleId uses module 0.
                    lstRoleAuth = GetRoleMenus(tenantCode, currentUser, role.ModuleId ?? 0, eetEvaAccess, role, grants);
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return lstRoleAuth;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), roleId, tenantCode, eetEvaAccess, currentUser);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// Adds a role with its grants. Keys: TenantCode, CurrentUser, RoleName, RoleDescription,
        /// ModuleId and RoleAuthValues (the page's JSON list of RoleMenuId, View, New, Edit, Delete,
        /// Authorize). Returns the new role's id, or 0 when a role of that name exists already.
        /// </summary>
        public int Save(Dictionary<string, string> reqDictionary)
        {
            // Read before the try, so a missing TenantCode or CurrentUser key throws
            // KeyNotFoundException without reaching the exception log.
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Stays 0 when the name is taken, and callers read 0 as a duplicate.
                int roleId = 0;
                // The name is trimmed before both the duplicate check and the insert; the
                // description is stored exactly as sent.
                string roleName = reqDictionary["RoleName"].Trim();
                // Passing 0 as the role to skip compares the name against every role that is not
                // deleted and has a non-zero id.
                if (!RoleNameExists(tenantCode, currentUser, roleName, 0))
                {
                    // A new role starts active, not a system role and not deleted, stamped with
                    // the current user and the UTC time. The role is inserted first because the
                    // grants below need the RoleId the insert returns.
                    MstRole role = _repoRole.Insert(new MstRole
                    {
                        RoleName = roleName,
                        RoleDescription = reqDictionary["RoleDescription"],
                        ModuleId = Convert.ToInt32(reqDictionary["ModuleId"]),
                        IsActive = true,
                        IsSysRole = false,
                        IsDelete = false,
                        CreatedBy = currentUser,
                        CreatedOn = DateTime.UtcNow
                    }, tenantCode, currentUser);
                    roleId = role.RoleId;

                    // RoleAuthValues is read as a list of RoleAuthorization, of which only
                    // RoleMenuId and the five action flags are used. Each entry becomes one grant
                    // row, even an entry with every flag false.
                    List<RoleAuthorization> authValues = JsonConvert.DeserializeObject<List<RoleAuthorization>>(reqDictionary["RoleAuthValues"]);
                    // Runs after the role insert, so an exception from this batch reaches the
                    // catch after the role row has been written.
                    _repoRoleAuth.InsertRange(authValues.Select(a => new MstRoleAuthorization
                    {
                        RoleId = roleId,
                        RoleMenuId = a.RoleMenuId,
                        View = a.View,
                        New = a.New,
                        Edit = a.Edit,
                        Delete = a.Delete,
                        Authorize = a.Authorize,
                        IsDelete = false,
                        CreatedBy = currentUser,
                        CreatedOn = DateTime.UtcNow
                    }).ToList(), tenantCode);
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return roleId;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// Changes a role's name, description and grants: a grant of a menu the role has is changed,
        /// one it has not is added. Keys as for Save, with RoleId instead of ModuleId. Returns the
        /// role's id, or 0 when the role is not there (or deleted) or another role has the name.
        /// </summary>
        public int Update(Dictionary<string, string> reqDictionary)
        {
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Stays 0 unless the role is found and its new name is free.
                int result = 0;
                // RoleId is parsed from text; a value that is not a number throws FormatException
                // into the catch.
                int roleId = Convert.ToInt32(reqDictionary["RoleId"]);
                string roleName = reqDictionary["RoleName"].Trim();
                // Uses the same not-deleted filter as Edit, so a deleted role cannot be updated.
                MstRole role = _repoRole.GetWithFilter(tenantCode, currentUser, r => r.RoleId == roleId && r.IsDelete != true).FirstOrDefault();
                // Excluding roleId from the name check lets a role keep its own name, while
                // another role with the same name in any letter case blocks the update.
                if (role != null && !RoleNameExists(tenantCode, currentUser, roleName, roleId))
                {
                    // ModuleId, IsActive and IsSysRole are left as stored; only the name,
                    // description and modified stamp change.
                    role.RoleName = roleName;
                    role.RoleDescription = reqDictionary["RoleDescription"];
                    role.ModifiedBy = currentUser;
                    role.ModifiedOn = DateTime.UtcNow;
                    _repoRole.Update(role, roleId, tenantCode, currentUser);

                    List<RoleAuthorization> authValues = JsonConvert.DeserializeObject<List<RoleAuthorization>>(reqDictionary["RoleAuthValues"]);
                    // The role's grants that are not deleted, matched below to the page values by
                    // RoleMenuId.
                    List<MstRoleAuthorization> grants = _repoRoleAuth.GetWithFilter(tenantCode, currentUser, a => a.RoleId == roleId && a.IsDelete == false).ToList();
                    List<MstRoleAuthorization> changed = new List<MstRoleAuthorization>();
                    List<MstRoleAuthorization> added = new List<MstRoleAuthorization>();
                    // Example: stored grants for menus 10 and 11, with values for 11 and 12,
                    // update 11, insert 12 and leave 10 as stored, since only menus present in the
                    // list are touched.
                    foreach (RoleAuthorization value in authValues)
                    {
                        MstRoleAuthorization grant = grants.FirstOrDefault(a => a.RoleMenuId == value.RoleMenuId);
                        // A new grant gets the created stamp and an existing one the modified
                        // stamp; both then take the five flags from the page value below.
                        if (grant == null)
                        {
                            grant = new MstRoleAuthorization { RoleId = roleId, RoleMenuId = value.RoleMenuId, IsDelete = false, CreatedBy = currentUser, CreatedOn = DateTime.UtcNow };
                            added.Add(grant);
                        }
                        else
                        {
                            grant.ModifiedBy = currentUser;
                            grant.ModifiedOn = DateTime.UtcNow;
                            changed.Add(grant);
                        }
                        grant.View = value.View;
                        grant.New = value.New;
                        grant.Edit = value.Edit;
                        grant.Delete = value.Delete;
                        grant.Authorize = value.Authorize;
                    }
                    // Existing rows are updated before the new ones are inserted; either list may
                    // be empty.
                    _repoRoleAuth.UpdateRange(changed, tenantCode, currentUser);
                    _repoRoleAuth.InsertRange(added, tenantCode);
                    // The id is returned only after the role and its grants have been written.
                    result = roleId;
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return result;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// Flags the role and its grants deleted. False when the role is not there (or deleted
        /// already) or a user still holds it.
        /// </summary>
        public bool Delete(int roleId, string tenantCode, string currentUser)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), roleId, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Stays false when the role is missing, already deleted or still in use.
                bool result = false;
                MstRole role = _repoRole.GetWithFilter(tenantCode, currentUser, r => r.RoleId == roleId && r.IsDelete != true).FirstOrDefault();
                // A user-role link that is not deleted blocks the delete, so a role in use returns
                // false with nothing changed.
                if (role != null && !_repoUserRole.GetWithFilter(tenantCode, currentUser, u => u.RoleId == roleId && u.IsDelete == false).Any())
                {
                    // Nothing is removed. The role, then its grants, are only flagged IsDelete
                    // with the modified stamp, so they drop out of GetAllRole, Edit and
                    // RoleNameExists, and the name becomes free again.
                    role.IsDelete = true;
                    role.ModifiedBy = currentUser;
                    role.ModifiedOn = DateTime.UtcNow;
                    _repoRole.Update(role, roleId, tenantCode, currentUser);

                    // Only grants not yet deleted are flagged; a role with no grants still returns
                    // true.
                    List<MstRoleAuthorization> grants = _repoRoleAuth.GetWithFilter(tenantCode, currentUser, a => a.RoleId == roleId && a.IsDelete == false).ToList();
                    grants.ForEach(a =>
                    {
                        a.IsDelete = true;
                        a.ModifiedBy = currentUser;
                        a.ModifiedOn = DateTime.UtcNow;
                    });
                    _repoRoleAuth.UpdateRange(grants, tenantCode, currentUser);
                    result = true;
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return result;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), roleId, tenantCode, currentUser);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// What the role page sets when one of its check boxes changes. Keys: TenantCode,
        /// CurrentUser, Action (view, new, edit, delete, auth, parent), RoleMenuId, Chk ("true" when
        /// checked). Action ids are 1 view, 2 new, 3 edit, 4 delete, 5 authorize, 6 parent.
        /// Checking an action also checks View of its menu; unchecking View names the other actions
        /// of the menu as dependents to clear; checking a parent checks View of the menus below it
        /// (a parent below it: its own box), unchecking it clears every box below it. The first row
        /// always carries the menu's parent id and code.
        /// </summary>
        public List<RoleDependentValues> GetDependantValues(Dictionary<string, string> reqDictionary)
        {
            // Read before the try, like Save, so a missing key throws before any logging.
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Action must be a key of actionIds, where auth and authorize both give 5. Any
                // other text makes the indexer below throw KeyNotFoundException.
                string action = reqDictionary["Action"].Trim().ToLower();
                int roleMenuId = Convert.ToInt32(reqDictionary["RoleMenuId"]);
                // Only "true", in any case and with spaces around it, counts as checked; any other
                // text unchecks.
                bool check = reqDictionary["Chk"].Trim().ToLower() == "true";
                // The role menus are loaded once, and the tree walk and the parent lookup below
                // run on this list in memory.
                List<MstRoleMenu> menus = _repoRoleMenu.GetWithFilter(tenantCode, currentUser).ToList();
                // First throws InvalidOperationException when RoleMenuId names no menu. parent is
                // null for a top menu, which leaves ParentMenuCode null on every row.
                MstRoleMenu menu = menus.First(m => m.RoleMenuId == roleMenuId);
                MstRoleMenu parent = menus.FirstOrDefault(m => m.RoleMenuId == menu.ParentId);
                // actionId is the text id ("1" to "6") that the branches below compare against.
                string actionId = actionIds[action];

                List<RoleDependentValues> lstDependentValues = new List<RoleDependentValues>();
                // Local builder for one row. It captures menu and parent, so every row, even one
                // for a child menu, carries the clicked menu's ParentId and parent code.
                // DependentSetValue is "1" to set the box and "0" to clear it, and DependentEnable
                // tells the page whether the box may be used.
                RoleDependentValues Value(MstRoleMenu m, string id, bool set, bool enable) => new RoleDependentValues
                {
                    RoleMenuId = m.RoleMenuId.ToString(),
                    ActionId = id,
                    ActionName = ActionName(id),
                    ParentId = menu.ParentId,
                    ParentMenuCode = parent?.RoleMenuCode,
                    DependentSetValue = set ? "1" : "0",
                    DependentEnable = enable
                };

                // A parent box acts on its whole subtree; every other action acts only on the
                // clicked menu.
                if (actionId == "6")
                {
                    // Every menu below the parent, level by level.
                    List<MstRoleMenu> below = new List<MstRoleMenu>();
                    // Breadth-first walk: each pass takes the children of the previous level in
                    // SortOrder. For example, parent 1 with children 2 and 3, and 4 under 3, gives
                    // below = 2, 3, 4.
                    List<int> level = new List<int> { roleMenuId };
                    while (level.Count > 0)
                    {
                        // Each menu's ParentId is checked against the ids of the level above; the
                        // loop ends when a level has no children.
                        List<MstRoleMenu> next = menus.Where(m => level.Contains(m.ParentId)).OrderBy(m => m.SortOrder).ToList();
                        below.AddRange(next);
                        level = next.Select(m => m.RoleMenuId).ToList();
                    }
                    foreach (MstRoleMenu child in below)
                    {
                        // A child that has children of its own is itself a parent and gets a row
                        // for action 6.
                        bool isParent = menus.Any(m => m.ParentId == child.RoleMenuId);
                        if (check)
                        {
                            // Checking sets a sub-parent's own box and a leaf's View box; each row
                            // is enabled only when that child offers View.
                            lstDependentValues.Add(Value(child, isParent ? "6" : "1", true, child.View == true));
                        }
                        else if (isParent)
                        {
                            // Unchecking a sub-parent only clears its parent box; its leaves are
                            // already in below and are cleared in their own rows.
                            lstDependentValues.Add(Value(child, "6", false, child.View == true));
                        }
                        else
                        {
                            // A leaf is cleared in all five actions, each row enabled only if the
                            // menu offers that action, giving five rows per leaf.
                            foreach (string id in new[] { "1", "2", "3", "4", "5" })
                            {
                                lstDependentValues.Add(Value(child, id, false, Offers(child, id)));
                            }
                        }
                    }
                    // A parent with nothing below it still gets one row for its own box, so the
                    // list is never empty.
                    if (lstDependentValues.Count == 0)
                    {
                        lstDependentValues.Add(Value(menu, actionId, check, menu.View == true));
                    }
                }
                else if (check)
                {
                    // The clicked box is set and enabled. For any action but View, a second row
                    // sets View too, so checking Edit (3) gives rows for 3 and 1.
                    lstDependentValues.Add(Value(menu, actionId, true, true));
                    if (actionId != "1")
                    {
                        lstDependentValues.Add(Value(menu, "1", true, true));
                    }
                }
                else
                {
                    // Unchecking View yields one row per other action the menu offers, each with
                    // ActionId 1 and with the Dependent fields naming the action to clear. A menu
                    // offering New and Edit gives two rows, with DependentActionId 2 and 3.
                    if (actionId == "1")
                    {
                        foreach (string id in new[] { "2", "3", "4", "5" }.Where(id => Offers(menu, id)))
                        {
                            RoleDependentValues dependent = Value(menu, actionId, false, true);
                            dependent.DependentRoleMenuId = menu.RoleMenuId.ToString();
                            dependent.DependentActionId = id;
                            dependent.DependentRoleActionName = ActionName(id);
                            lstDependentValues.Add(dependent);
                        }
                    }
                    // Unchecking any other action, or View on a menu that offers none of New to
                    // Authorize, gives one row clearing the clicked box.
                    if (lstDependentValues.Count == 0)
                    {
                        lstDependentValues.Add(Value(menu, actionId, false, true));
                    }
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return lstDependentValues;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// Whether a role that is not deleted has the name (ignoring case and surrounding spaces).
        /// Keys: TenantCode, CurrentUser, RoleName.
        /// </summary>
        public bool CheckDuplicateRole(Dictionary<string, string> reqDictionary)
        {
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // The name is trimmed and checked with roleId 0, as in Save, so true means Save
                // would return 0 for this name.
                bool exists = RoleNameExists(tenantCode, currentUser, reqDictionary["RoleName"].Trim(), 0);

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return exists;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// The module's role menus in their order (eVA menus only with eVA access), with what the
        /// given grants allow; role is null when adding.
        /// </summary>
        private List<RoleAuthorization> GetRoleMenus(string tenantCode, string currentUser, int moduleId, bool eetEvaAccess, MstRole role, List<MstRoleAuthorization> grants)
        {
            // The module name shown on every row; null when no module has the id, for example
            // moduleId 0.
            string moduleName = _repoModule.GetWithFilter(tenantCode, currentUser, m => m.ModuleId == moduleId).Select(m => m.ModuleName).FirstOrDefault();
            // Without eetEvaAccess, only menus whose EETeVAAccess is not true are kept; with it,
            // every menu of the module is kept. ToList runs the query before sorting, so OrderBy
            // on SortOrder runs in memory and puts null SortOrder values first.
            return _repoRoleMenu.GetWithFilter(tenantCode, currentUser, m => m.ModuleId == moduleId && (eetEvaAccess || m.EETeVAAccess != true)).ToList()
                .OrderBy(m => m.SortOrder).Select(m =>
                {
                    // The first grant in the list given for this menu, or null when there is none,
                    // which leaves RoleAuthorizationId 0 and every Is...Check false.
                    MstRoleAuthorization grant = grants.FirstOrDefault(a => a.RoleMenuId == m.RoleMenuId);
                    // A null flag on the menu or the grant counts as false, and a null SortOrder
                    // becomes 0 on the row.
                    return new RoleAuthorization
                    {
                        RoleAuthorizationId = grant?.RoleAuthorizationId ?? 0,
                        RoleId = role?.RoleId ?? 0,
                        RoleName = role?.RoleName,
                        RoleDescription = role?.RoleDescription,
                        IsSysRole = role?.IsSysRole == true,
                        RoleMenuId = m.RoleMenuId,
                        RoleMenuCode = m.RoleMenuCode,
                        RoleMenuDescription = m.RoleMenuDescription,
                        ParentId = m.ParentId,
                        SortOrder = m.SortOrder ?? 0,
                        ModuleName = moduleName,
                        View = m.View == true,
                        New = m.New == true,
                        Edit = m.Edit == true,
                        Delete = m.Delete == true,
                        Authorize = m.Authorize == true,
                        IsViewCheck = grant?.View == true,
                        IsNewCheck = grant?.New == true,
                        IsEditCheck = grant?.Edit == true,
                        IsDeleteCheck = grant?.Delete == true,
                        IsAuthorizeCheck = grant?.Authorize == true,
                        CreatedBy = grant?.CreatedBy,
                        CreatedOn = grant?.CreatedOn ?? DateTime.MinValue,
                        ModifiedBy = grant?.ModifiedBy,
                        ModifiedOn = grant?.ModifiedOn
                    };
                }).ToList();
        }

        /// <summary>Whether a role other than the one given, not deleted, has the name.</summary>
        private bool RoleNameExists(string tenantCode, string currentUser, string roleName, int roleId)
        {
            // Only the given name is lowercased here; the callers trim it. Stored names are
            // trimmed and lowered in the query, so a stored " Admin " matches "admin".
            string name = roleName.ToLower();
            // The role with roleId is skipped so Update can keep a role's own name; callers pass 0
            // when no role should be skipped.
            return _repoRole.GetWithFilter(tenantCode, currentUser, r => r.IsDelete != true && r.RoleId != roleId && r.RoleName.Trim().ToLower() == name).Any();
        }

        /// <summary>Whether the menu offers the action of the id (1 to 5).</summary>
        private static bool Offers(MstRoleMenu menu, string actionId)
        {
            // "6" and unknown ids give false, because a parent box is not one of the menu's action
            // flags.
            switch (actionId)
            {
                case "1": return menu.View == true;
                case "2": return menu.New == true;
                case "3": return menu.Edit == true;
                case "4": return menu.Delete == true;
                case "5": return menu.Authorize == true;
                default: return false;
            }
        }

        private static string ActionName(string actionId)
        {
            // Any id other than 1 to 5, including "6", gives "Parent".
            switch (actionId)
            {
                case "1": return "View";
                case "2": return "New";
                case "3": return "Edit";
                case "4": return "Delete";
                case "5": return "Authorize";
                default: return "Parent";
            }
        }
    }
}
