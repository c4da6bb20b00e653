/*
 * Loads a tenant's active menu rows and returns them as a flat list of Menu models sorted by
 * SortOrder. The constructor keeps the menu repository and cache and creates an NLogger around the
 * cache. GetMenus writes an optional start trace, then queries and maps the rows and writes an
 * optional end trace. On error it writes an optional exception log, then rethrows.
 */
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Linq;
namespace eService.Core
{
    // Class to manage application menus
    public class MenuManager
    {
        // Data access to menus table
        GenericRepository<MstMenu> objMenu;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Holds the parameter text built for tracing. As a field, a value from an earlier traced
        /// call stays set, and the exception handler rebuilds it only when it is empty.
        /// </summary>
        private string methodInput = string.Empty;
        private string source = "BAL";

        #region Constructor
        public MenuManager(GenericRepository<MstMenu> repoMenu, IDistributedCache distributedCache)
        {
            try
            {
                objMenu = repoMenu;
                _distributedCache = distributedCache;
                // The created NLogger is not kept, and the call matters only for its constructor's
                // effect with this cache.
                new NLogger(_distributedCache);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Method to get all menus
        /// </summary>
        /// <returns>List object with Menu type</returns>
        public List<Menu> GetMenus(string tenantCode, string currentUser)
        {
            try
            {
                // User tracing here is checked with CALL_FROM_BOTH, while the enum data lookup
                // checks CALL_FROM_COMMON.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api")
                && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_BOTH);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                            LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // Starts empty, so a query with no active menus returns an empty list rather than
                // null.
                List<Menu> menus = new List<Menu>();
                System.Linq.Expressions.Expression<Func<MstMenu, bool>> exp = u => u.IsActive;
                int count;
                IEnumerable<MstMenu> objValue = objMenu.Get(tenantCode, currentUser, null, out count, exp).AsQueryable();

                if (objValue != null)
                {
                    // Rows are sorted by SortOrder after retrieval. OrderBy is stable, so rows
                    // with equal SortOrder keep the order the repository returned.
                    foreach (var value in objValue.OrderBy(x => x.SortOrder))
                    {
                        // Each row is copied field by field. ParentId is carried over, but no
                        // nesting is built, so the result stays flat.
                        Menu mnu = new Menu()
                        {
                            MenuId = value.MenuId,
                            MenuCode = value.MenuCode,
                            MenuDescription = value.MenuDescription,
                            ParentId = value.ParentId,
                            SortOrder = value.SortOrder,
                            Url = value.Url,
                            ImageUrl = value.ImageUrl,
                            ModuleId = value.ModuleId,
                            IsActive = value.IsActive,
                            DefaultPage = value.DefaultPage
                        };
                        menus.Add(mnu);
                    }
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                            LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return menus;
            }
            catch (Exception ex)
            {
                // Exception logging has its own switch, so errors can be logged even when isTrace
                // was false.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                        methodInput = NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), tenantCode, currentUser);

                    var serializedObject = NLogger.GetSerializedData(ex, currentUser, "", "", "");
                    NLogger.AddLogDetails(tenantCode, currentUser, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name,
                                LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedObject);
                }
                // Rethrows the original exception unchanged after logging.
                throw;
            }
        }
        #endregion
    }
}
