/*
 * Builds each user's view of the grid columns by merging the column master rows with that user's
 * customisation rows, and writes or deletes those customisation rows. GetUserColumnCustomize reads
 * both tables and the user's culture texts (through GetCultureTexts) and lays the user's order and
 * visibility over each master column. InsertUpdateCustGridConfig turns the dialog's id lists into
 * inserted or updated customisation rows, and ResetToDefault deletes them all, after which the
 * read falls back to the master values. All three public methods follow one pattern: read
 * TenantCode and UserName, trace start and end when tracing is on, and on any exception log it
 * when exception logging is enabled and rethrow.
 */
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace eService.Master
{
    /// <summary>
    /// The grid columns (MstColumnMaster) as each user has arranged them (MstColumnUserCustomize):
    /// a column the user has not arranged keeps its default order and shows when its DefaultFlag is
    /// set. Column names come in the user's culture from the localization texts (key: the column
    /// name), or as they are where there is no text.
    /// </summary>
    public class ColumnMasterManager
    {
        /// <summary>
        /// Source of every column: a column absent here is neither returned by the read nor
        /// accepted when saving.
        /// </summary>
        private readonly GenericRepository<MstColumnMaster> _repoColumnMaster;
        /// <summary>
        /// Per-user overrides matched to master columns by ColumnId; every query in this class
        /// filters them on UserName.
        /// </summary>
        private readonly GenericRepository<MstColumnUserCustomize> _repoColumnUserCustomize;
        /// <summary>
        /// Read only by GetCultureTexts, to find the user's culture.
        /// </summary>
        private readonly GenericRepository<MstUser> _repoUser;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Set when tracing builds the serialized call parameters; each catch block builds them
        /// only while this is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Passed with every log entry as the layer that wrote it.
        /// </summary>
        private string source = "BAL";

        public ColumnMasterManager(GenericRepository<MstColumnMaster> repoColumnMaster, GenericRepository<MstColumnUserCustomize> repoColumnUserCustomize,
            GenericRepository<MstUser> repoUser, IDistributedCache distributedCache)
        {
            _repoColumnMaster = repoColumnMaster;
            _repoColumnUserCustomize = repoColumnUserCustomize;
            _repoUser = repoUser;
            _distributedCache = distributedCache;
            // The created NLogger is not kept; every logging call in this class goes through
            // NLogger's static members.
            new NLogger(_distributedCache);
        }

        /// <summary>
        /// Every grid column as the user sees it, by module, type, sub type and order. Keys:
        /// TenantCode, UserName.
        /// </summary>
        public List<ColumnUserCustomize> GetUserColumnCustomize(Dictionary<string, string> reqDictionary)
        {
            // Both keys are read before the try, so a missing key throws KeyNotFoundException
            // without reaching the exception log below.
            string tenantCode = reqDictionary["TenantCode"];
            string userName = reqDictionary["UserName"];
            try
            {
                // The && short-circuits, so the per-user trace check runs only when logging is
                // enabled for the tenant's api.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, userName, LoggingConstants.CALL_FROM_ESCHTR);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, userName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Loaded once into a list, so each column's lookup below searches this list in
                // memory.
                List<MstColumnUserCustomize> userColumns = _repoColumnUserCustomize.GetWithFilter(tenantCode, userName, c => c.UserName == userName).ToList();
                // Empty when the user has no culture, in which case every column keeps its own
                // name.
                Dictionary<string, string> texts = GetCultureTexts(tenantCode, userName);
                // Each master column yields one entry whether or not the user arranged it; the
                // user's row, when there is one, supplies the id, order, visibility and dates.
                // E.g. a column with master order 3, DefaultFlag true and no user row comes out
                // with order 3, visible, ColumnCustomizeId 0 and CreatedOn DateTime.MinValue; with
                // a user row of order 1 and IsVisible false it comes out with order 1 and hidden.
                // The final sort puts user orders, which start at 1 in each dialog list, beside
                // the master orders of unarranged columns in the same module, type and sub type.
                List<ColumnUserCustomize> columns = _repoColumnMaster.GetWithFilter(tenantCode, userName).ToList().Select(m =>
                {
                    // If the user had several rows for one column, only the first one found is
                    // used.
                    MstColumnUserCustomize userColumn = userColumns.FirstOrDefault(c => c.ColumnId == m.ColumnId);
                    return new ColumnUserCustomize
                    {
                        ColumnCustomizeId = userColumn?.ColumnCustomizeId ?? 0,
                        ColumnId = m.ColumnId,
                        ColumnName = m.ColumnName,
                        CultSpecColName = texts.TryGetValue(m.ColumnName, out string text) && !string.IsNullOrEmpty(text) ? text : m.ColumnName,
                        UserName = userName,
                        ColumnOrder = userColumn?.ColumnOrder ?? m.ColumnOrder,
                        IsVisible = userColumn?.IsVisible ?? m.DefaultFlag,
                        DefaultFlag = m.DefaultFlag,
                        IsMandate = m.IsMandate,
                        Module = m.Module,
                        Type = m.Type,
                        SubType = m.SubType,
                        CreatedOn = userColumn?.CreatedOn ?? DateTime.MinValue,
                        ModifiedOn = userColumn?.ModifiedOn
                    };
                }).OrderBy(c => c.Module).ThenBy(c => c.Type).ThenBy(c => c.SubType).ThenBy(c => c.ColumnOrder).ToList();

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, userName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return columns;
            }
            catch (Exception ex)
            {
                // Exception logging is checked on its own, so a failure is logged even when
                // tracing was off.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // Parameters are serialized here only when tracing had not already done so.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, userName);
                    NLogger.AddLogDetails(tenantCode, userName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // throw; rethrows the same exception with its original stack trace, so the caller
                // still sees the failure after it is logged.
                throw;
            }
        }

        /// <summary>
        /// Keeps the user's arrangement of the grid. Keys: TenantCode, UserName, and the lists of
        /// the customise-grid dialog (ColumnCustomizeGridRequest: lstSegmentShow, lstSegmentHidden,
        /// lstOrderHeadShow ...), each the comma-separated column ids of one list in the order
        /// shown: a "...Show" list's columns are visible in that order, a "...Hidden" list's are
        /// not. Ids of no column are passed over. Returns the number of columns kept.
        /// </summary>
        public int InsertUpdateCustGridConfig(Dictionary<string, string> reqDictionary)
        {
            string tenantCode = reqDictionary["TenantCode"];
            string userName = reqDictionary["UserName"];
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, userName, LoggingConstants.CALL_FROM_ESCHTR);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, userName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Ids of all master columns; an id in the request that is not among them is
                // ignored.
                List<int> columnIds = _repoColumnMaster.GetWithFilter(tenantCode, userName).Select(m => m.ColumnId).ToList();
                // The user's existing rows. New rows are appended to this list as they are made,
                // so an id met again in a later list updates that same new row instead of creating
                // a second one.
                List<MstColumnUserCustomize> userColumns = _repoColumnUserCustomize.GetWithFilter(tenantCode, userName, c => c.UserName == userName).ToList();
                // changed collects existing rows to update and added collects new rows to insert;
                // no row is in both, since a new row keeps ColumnCustomizeId 0 and so never enters
                // changed.
                List<MstColumnUserCustomize> changed = new List<MstColumnUserCustomize>();
                List<MstColumnUserCustomize> added = new List<MstColumnUserCustomize>();
                // Only keys that start with lst and end with Show or Hidden are lists; TenantCode,
                // UserName and any other key are skipped. An id found in two lists keeps the order
                // and visibility of whichever list is enumerated later.
                foreach (KeyValuePair<string, string> list in reqDictionary.Where(x => x.Key.StartsWith("lst") && (x.Key.EndsWith("Show") || x.Key.EndsWith("Hidden"))))
                {
                    bool isVisible = list.Key.EndsWith("Show");
                    // A null value counts as an empty list. Empty pieces are dropped and the rest
                    // trimmed, e.g. "12, 7,,x" gives 12, 7 and x.
                    string[] ids = (list.Value ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                    for (int i = 0; i < ids.Length; i++)
                    {
                        // Unparsable ids and ids of no column are skipped but still use up their
                        // position: in "x,12" column 12 gets order 2, because the order comes from
                        // the index i, not from a count of kept ids.
                        if (!int.TryParse(ids[i], out int columnId) || !columnIds.Contains(columnId))
                        {
                            continue;
                        }
                        MstColumnUserCustomize userColumn = userColumns.FirstOrDefault(c => c.ColumnId == columnId);
                        if (userColumn == null)
                        {
                            // ColumnCustomizeId is left at its default of 0 and CreatedOn is taken
                            // in UTC.
                            userColumn = new MstColumnUserCustomize { ColumnId = columnId, UserName = userName, CreatedBy = userName, CreatedOn = DateTime.UtcNow };
                            userColumns.Add(userColumn);
                            added.Add(userColumn);
                        }
                        else if (userColumn.ColumnCustomizeId != 0 && !changed.Contains(userColumn))
                        {
                            // The changed.Contains test keeps each existing row in the update set
                            // once, so its modified stamp is set only the first time it is met in
                            // this call.
                            userColumn.ModifiedBy = userName;
                            userColumn.ModifiedOn = DateTime.UtcNow;
                            changed.Add(userColumn);
                        }
                        // Order restarts at 1 in each list, so orders compare only among the
                        // columns of one list.
                        userColumn.ColumnOrder = i + 1;
                        userColumn.IsVisible = isVisible;
                    }
                }
                // Updates are written before inserts; both calls are made even when their list is
                // empty.
                _repoColumnUserCustomize.UpdateRange(changed, tenantCode, userName);
                _repoColumnUserCustomize.InsertRange(added, tenantCode);

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, userName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                // The number of distinct rows touched: a row is in changed or added at most once,
                // so a column named in two lists counts once.
                return changed.Count + added.Count;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, userName);
                    NLogger.AddLogDetails(tenantCode, userName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// Drops the user's arrangement, so every column is back to its default. Keys: TenantCode,
        /// UserName. Returns the number of columns the user had arranged.
        /// </summary>
        public int ResetToDefault(Dictionary<string, string> reqDictionary)
        {
            string tenantCode = reqDictionary["TenantCode"];
            string userName = reqDictionary["UserName"];
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, userName, LoggingConstants.CALL_FROM_ESCHTR);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, userName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Only this user's rows are loaded, so other users' arrangements stay untouched.
                List<MstColumnUserCustomize> userColumns = _repoColumnUserCustomize.GetWithFilter(tenantCode, userName, c => c.UserName == userName).ToList();
                // With no rows this is called with an empty list, and the method then returns 0.
                _repoColumnUserCustomize.DeleteRange(userColumns, tenantCode);

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, userName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                // The count is of the rows loaded before the delete.
                return userColumns.Count;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, userName);
                    NLogger.AddLogDetails(tenantCode, userName, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // Rethrown after logging, so a failed delete still reaches the caller.
                throw;
            }
        }

        /// <summary>The localization texts of the user's culture, by key.</summary>
        private Dictionary<string, string> GetCultureTexts(string tenantCode, string userName)
        {
            Dictionary<string, string> texts = new Dictionary<string, string>();
            // Culture of the first not-deleted user with this name; when no user is found, or the
            // culture is empty, the dictionary stays empty.
            string culture = _repoUser.GetWithFilter(tenantCode, userName, u => u.UserName == userName && !u.IsDelete).Select(u => u.Culture).FirstOrDefault();
            if (!string.IsNullOrEmpty(culture))
            {
                foreach (Localization text in LocalizationManager.ReadLocalizationList(tenantCode, culture))
                {
                    // The indexer is used, not Add, so a repeated key keeps its last value instead
                    // of throwing.
                    texts[text.ResourceKey] = text.ResourceValue;
                }
            }
            return texts;
        }
    }
}
