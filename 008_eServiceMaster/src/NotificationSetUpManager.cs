/*
 * Keeps notification rules for a tenant: lists them page by page, prepares add and edit forms,
 * stores new and changed rules, soft-deletes them and copies them to another company and service
 * centre. A rule is a TrnNotifSetup header plus TrnNotifSetupAdvanced rows joined by NotifSetupId,
 * one per enabled recipient type. ToModel and CopyToEntity convert the header, while
 * RecipientEntries and SaveRecipients convert the recipient rows. Save, Update and
 * CopyNotification first ask IsDuplicate, and the form choices come from FillLists through
 * NotificationChoices. Each public method wraps its work in the same trace logging and
 * log-then-rethrow handling.
 */
using eService.Common;
using eService.Core;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Common;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace eService.Master
{
    /// <summary>
    /// The notification rules (TrnNotifSetup with one TrnNotifSetupAdvanced row per recipient): for
    /// a company and service centre ("all" for the default rule), a module and an action (its
    /// functional point), who is told by mail, SMS or push, and when. A deleted rule is only marked
    /// IsDelete, as the notices read live rules only.
    /// </summary>
    public class NotificationSetUpManager
    {
        /// <summary>
        /// Rule headers; since deletion only sets IsDelete, each query here meant for live rules
        /// adds !IsDelete to its own filter.
        /// </summary>
        private readonly GenericRepository<TrnNotifSetup> _repoNotifSetup;
        /// <summary>
        /// Recipient rows linked to a header by NotifSetupId; Delete leaves them in place and only
        /// flags the header.
        /// </summary>
        private readonly GenericRepository<TrnNotifSetupAdvanced> _repoNotifSetupAdv;
        /// <summary>
        /// Actions per module: ModuleId ties each to a module, and a rule stores the chosen one's
        /// FunctionalPointId as its action.
        /// </summary>
        private readonly GenericRepository<MstNotifFunctionalPoint> _repoFunctionalPoint;
        private readonly GenericRepository<MstModule> _repoModule;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Serialized arguments of the call, set by the tracing branch of each public method; a
        /// catch block builds it only when it is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Passed as the source argument of every AddLogDetails call in this class.
        /// </summary>
        private string source = "BAL";

        public NotificationSetUpManager(GenericRepository<TrnNotifSetup> repoNotifSetup, GenericRepository<TrnNotifSetupAdvanced> repoNotifSetupAdv,
            GenericRepository<MstNotifFunctionalPoint> repoFunctionalPoint, GenericRepository<MstModule> repoModule, IDistributedCache distributedCache)
        {
            _repoNotifSetup = repoNotifSetup;
            _repoNotifSetupAdv = repoNotifSetupAdv;
            _repoFunctionalPoint = repoFunctionalPoint;
            _repoModule = repoModule;
            _distributedCache = distributedCache;
            // The created NLogger is not kept; every later logging call in this class goes through
            // static NLogger members.
            new NLogger(_distributedCache);
        }

        /// <summary>
        /// One page (PageIndex, PageSize) of the live rules whose company or service centre contains
        /// SearchCriteria, ordered by Sorting ("company" or "servicecenter", SortOrder "asc" or
        /// else descending; the newest first when none); every row carries the total count.
        /// </summary>
        public List<NotificationSetUp> GetNotifList(Dictionary<string, string> reqDictionary)
        {
            // Read outside the try so the catch block can use them; a missing key therefore throws
            // before any logging happens.
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                // Start and end entries need both the tenant's API logging switch and the user's
                // trace switch, here under the CALL_FROM_AD category.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // A missing or null SearchCriteria becomes an empty string, which the filter below
                // treats as matching every live rule.
                string search = reqDictionary.GetValueOrDefault("SearchCriteria") ?? string.Empty;
                // PredicateBuilder.True ANDed with the condition leaves just the condition. The
                // match is a substring test on Company or ServiceCenter; for example, search "NY"
                // matches company "NY01" and service centre "SNY".
                Expression<Func<TrnNotifSetup, bool>> filter = PredicateBuilder.And(PredicateBuilder.True<TrnNotifSetup>(),
                    n => !n.IsDelete && (search == string.Empty || n.Company.Contains(search) || n.ServiceCenter.Contains(search)));
                // Anything but "asc" after trimming and lower-casing sorts descending; this
                // includes a missing key.
                ListSortDirection direction = (reqDictionary.GetValueOrDefault("SortOrder") ?? string.Empty).Trim().ToLower() == "asc" ? ListSortDirection.Ascending : ListSortDirection.Descending;
                // An unknown or missing Sorting falls back to NotifSetupId descending, and that
                // fallback ignores SortOrder.
                SortExpression<TrnNotifSetup> sortExpression = (reqDictionary.GetValueOrDefault("Sorting") ?? string.Empty).Trim().ToLower() switch
                {
                    "company" => new SortExpression<TrnNotifSetup>(n => n.Company, direction),
                    "servicecenter" => new SortExpression<TrnNotifSetup>(n => n.ServiceCenter, direction),
                    _ => new SortExpression<TrnNotifSetup>(n => n.NotifSetupId, ListSortDirection.Descending)
                };

                // PageIndex and PageSize are required keys here. The repository returns one page
                // and reports the count of all matching rules through the out parameter.
                List<TrnNotifSetup> setups = _repoNotifSetup.Get(tenantCode, currentUser, sortExpression, out int totalCount, filter,
                    Convert.ToInt32(reqDictionary["PageIndex"]), Convert.ToInt32(reqDictionary["PageSize"])).ToList();
                // Modules and functional points are read once for the whole page and then looked
                // up in memory by ToModel for each rule.
                List<MstModule> modules = _repoModule.GetAll(tenantCode, currentUser).ToList();
                List<MstNotifFunctionalPoint> functionalPoints = _repoFunctionalPoint.GetAll(tenantCode, currentUser).ToList();
                List<NotificationSetUp> notifications = setups.Select(n =>
                {
                    NotificationSetUp notification = ToModel(n, modules, functionalPoints);
                    notification.TotalCount = totalCount;
                    return notification;
                }).ToList();

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return notifications;
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant switch, separate from tracing, so a failure
                // can be recorded even when start and end entries were not.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // A bare throw passes the original exception and stack trace on to the caller.
                throw;
            }
        }

        /// <summary>
        /// A new rule: the choices of company (with "all"), service centre of the company given
        /// (with "all"), module and recipient, and one disabled entry per recipient.
        /// </summary>
        public NotificationSetUp Add(Dictionary<string, string> reqDictionary)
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

                // Only Company is taken from the request, so the service-centre choices can be
                // filled for it. ModuleId stays 0, so the action list holds the functional points
                // of module 0, if there are any.
                NotificationSetUp notification = new NotificationSetUp { Company = reqDictionary.GetValueOrDefault("Company"), TenantCode = tenantCode };
                FillLists(notification, tenantCode, currentUser);
                // With no stored rows, every recipient entry comes back with IsEnable false and
                // empty channel values.
                notification.ListNotifAdv = RecipientEntries(new List<TrnNotifSetupAdvanced>());

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return notification;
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
        /// The rule NotifSetUpId with its choices and one entry per recipient (enabled where the
        /// rule has a row for him); null when there is no such rule.
        /// </summary>
        public NotificationSetUp Edit(Dictionary<string, string> reqDictionary)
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

                // Convert.ToInt32 throws FormatException for a non-numeric id, while a null value
                // gives 0.
                int notifSetupId = Convert.ToInt32(reqDictionary["NotifSetUpId"]);
                // The !IsDelete test makes a soft-deleted id look missing, so the method returns
                // null for it.
                TrnNotifSetup setup = _repoNotifSetup.GetWithFilter(tenantCode, currentUser, n => n.NotifSetupId == notifSetupId && !n.IsDelete).FirstOrDefault();
                NotificationSetUp notification = null;
                if (setup != null)
                {
                    // Read only when the rule exists; both lists serve ToModel for names and
                    // FillLists for choices.
                    List<MstModule> modules = _repoModule.GetAll(tenantCode, currentUser).ToList();
                    List<MstNotifFunctionalPoint> functionalPoints = _repoFunctionalPoint.GetAll(tenantCode, currentUser).ToList();
                    notification = ToModel(setup, modules, functionalPoints);
                    // The lists read above are passed on so FillLists does not read modules and
                    // functional points a second time.
                    FillLists(notification, tenantCode, currentUser, modules, functionalPoints);
                    // The rule's stored recipient rows go to RecipientEntries, which marks a
                    // recipient type enabled exactly when a row for it exists.
                    notification.ListNotifAdv = RecipientEntries(_repoNotifSetupAdv.GetWithFilter(tenantCode, currentUser, a => a.NotifSetupId == notifSetupId).ToList());
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return notification;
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

        /// <summary>The actions (functional points) of the module ModuleId.</summary>
        public NotificationSetUp GetAction(Dictionary<string, string> reqDictionary)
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

                // A missing key throws from the indexer, and a value outside the short range, such
                // as "40000", throws OverflowException.
                NotificationSetUp notification = new NotificationSetUp { ModuleId = Convert.ToInt16(reqDictionary["ModuleId"]) };
                notification.Actions = NotificationChoices.Actions(_repoFunctionalPoint, notification.ModuleId, tenantCode, currentUser);

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return notification;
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
        /// Stores a new rule with a row for each enabled recipient. When a live rule of the same
        /// company, service centre, module and action exists, nothing is stored and the rule comes
        /// back with ChkDuplicateRecord set and its choices filled.
        /// </summary>
        public NotificationSetUp Save(NotificationSetUp notifSetUp)
        {
            // Tenant and acting user come from the model itself; CreatedBy is used both for
            // logging and as the creator of the new header.
            string tenantCode = notifSetUp.TenantCode;
            string currentUser = notifSetUp.CreatedBy;
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    // There is no request dictionary here, so the whole model is serialized for
                    // the log.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), notifSetUp);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // The duplicate check runs before any write, so a clash leaves the store
                // untouched.
                if (IsDuplicate(notifSetUp, tenantCode, currentUser))
                {
                    notifSetUp.ChkDuplicateRecord = true;
                    // The choices are refilled so the form can be shown again with the entered
                    // values and the duplicate flag.
                    FillLists(notifSetUp, tenantCode, currentUser);
                }
                else
                {
                    // New rules are always stored with IsSystem false; CreatedOn is in UTC.
                    TrnNotifSetup setup = new TrnNotifSetup { IsSystem = false, CreatedBy = currentUser, CreatedOn = DateTime.UtcNow };
                    CopyToEntity(notifSetUp, setup);
                    _repoNotifSetup.Insert(setup, tenantCode, currentUser);
                    // Read back after Insert so the recipient rows get the new header's key;
                    // SaveRecipients depends on Insert having filled NotifSetupId on the entity.
                    notifSetUp.NotifSetUpId = setup.NotifSetupId;
                    SaveRecipients(notifSetUp, tenantCode, currentUser);
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return notifSetUp;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), notifSetUp);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// Stores the changed rule NotifSetUpId and replaces its recipients' rows by those of the
        /// enabled recipients; a clash with another live rule is refused as in Save.
        /// </summary>
        public NotificationSetUp Update(NotificationSetUp notifSetUp)
        {
            string tenantCode = notifSetUp.TenantCode;
            // ModifiedBy falls back to CreatedBy when the form did not set it.
            string currentUser = notifSetUp.ModifiedBy ?? notifSetUp.CreatedBy;
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), notifSetUp);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // IsDuplicate skips this rule's own id, so saving it without changing company,
                // service centre, module or action is not a clash.
                if (IsDuplicate(notifSetUp, tenantCode, currentUser))
                {
                    notifSetUp.ChkDuplicateRecord = true;
                    FillLists(notifSetUp, tenantCode, currentUser);
                }
                else
                {
                    // The stored header is loaded and overwritten by CopyToEntity, which keeps
                    // IsSystem, IsDelete and the creation fields as they were stored.
                    TrnNotifSetup setup = _repoNotifSetup.GetbyId(notifSetUp.NotifSetUpId, tenantCode, currentUser);
                    CopyToEntity(notifSetUp, setup);
                    setup.ModifiedBy = currentUser;
                    setup.ModifiedOn = DateTime.UtcNow;
                    // The header is written before its recipient rows are replaced.
                    _repoNotifSetup.Update(setup, setup.NotifSetupId, tenantCode, currentUser);
                    // Recipients are replaced rather than merged: every existing row of the rule
                    // is deleted, then SaveRecipients inserts the enabled entries. Example: a rule
                    // with rows for two recipient types, saved with only a third type enabled,
                    // ends with that one row.
                    _repoNotifSetupAdv.DeleteRange(_repoNotifSetupAdv.GetWithFilter(tenantCode, currentUser, a => a.NotifSetupId == setup.NotifSetupId).ToList(), tenantCode);
                    SaveRecipients(notifSetUp, tenantCode, currentUser);
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return notifSetUp;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), notifSetUp);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>Marks the rule NotifSetUpId deleted.</summary>
        public void Delete(Dictionary<string, string> reqDictionary)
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

                // Only the header is flagged and re-stamped; its recipient rows stay as they are.
                TrnNotifSetup setup = _repoNotifSetup.GetbyId(Convert.ToInt32(reqDictionary["NotifSetUpId"]), tenantCode, currentUser);
                setup.IsDelete = true;
                setup.ModifiedBy = currentUser;
                setup.ModifiedOn = DateTime.UtcNow;
                _repoNotifSetup.Update(setup, setup.NotifSetupId, tenantCode, currentUser);

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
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
        /// Copies the rule NotifSetUpId with its recipients to the company and service centre
        /// given, unless that centre has a live rule of the same module and action already.
        /// </summary>
        public void CopyNotification(Dictionary<string, string> reqDictionary)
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

                TrnNotifSetup setup = _repoNotifSetup.GetbyId(Convert.ToInt32(reqDictionary["NotifSetUpId"]), tenantCode, currentUser);
                // Empty module and functional-point lists are enough, because only ids and rule
                // fields are carried over; the names ToModel would look up stay null.
                NotificationSetUp copy = ToModel(setup, new List<MstModule>(), new List<MstNotifFunctionalPoint>());
                // Reset so the copy is checked by IsDuplicate and written by CopyToEntity as a new
                // rule, not as the source.
                copy.NotifSetUpId = 0;
                copy.Company = reqDictionary["Company"];
                copy.ServiceCenter = reqDictionary["ServiceCenter"];
                // On a clash nothing is copied, and no exception or flag tells the caller.
                if (!IsDuplicate(copy, tenantCode, currentUser))
                {
                    TrnNotifSetup copied = new TrnNotifSetup { IsSystem = false, CreatedBy = currentUser, CreatedOn = DateTime.UtcNow };
                    CopyToEntity(copy, copied);
                    _repoNotifSetup.Insert(copied, tenantCode, currentUser);
                    // Every recipient row of the source gets the new header's id, a zeroed own id
                    // and fresh creation stamps before InsertRange. copied.NotifSetupId is only
                    // read after the header Insert above has run.
                    _repoNotifSetupAdv.InsertRange(_repoNotifSetupAdv.GetWithFilter(tenantCode, currentUser, a => a.NotifSetupId == setup.NotifSetupId).ToList()
                        .Select(a =>
                        {
                            a.NotifSetupAdvId = 0;
                            a.NotifSetupId = copied.NotifSetupId;
                            a.CreatedBy = currentUser;
                            a.CreatedOn = DateTime.UtcNow;
                            a.ModifiedBy = null;
                            a.ModifiedOn = null;
                            return a;
                        }).ToList(), tenantCode);
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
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

        /// <summary>Whether another live rule has the company, service centre, module and action of this one.</summary>
        private bool IsDuplicate(NotificationSetUp notifSetUp, string tenantCode, string currentUser)
        {
            // The rule's own id is skipped so Update does not clash with itself, and company and
            // service centre must match exactly, so "all" and a named centre never clash. Example:
            // live rule 5 for company C1, centre S1, module 2, action 7 makes a new rule with
            // those four values a duplicate, but not an update of rule 5 itself.
            return _repoNotifSetup.GetWithFilter(tenantCode, currentUser, n => !n.IsDelete && n.NotifSetupId != notifSetUp.NotifSetUpId
                && n.Company == notifSetUp.Company && n.ServiceCenter == notifSetUp.ServiceCenter
                && n.ModuleId == notifSetUp.ModuleId && n.FunctionalPointId == notifSetUp.ActionId).Any();
        }

        /// <summary>
        /// Writes only the editable fields, mapping the model's ActionId to FunctionalPointId. The
        /// rule's own id, IsSystem, IsDelete and the created and modified fields are left for the
        /// caller to set.
        /// </summary>
        private static void CopyToEntity(NotificationSetUp notifSetUp, TrnNotifSetup setup)
        {
            setup.ModuleId = notifSetUp.ModuleId;
            setup.FunctionalPointId = notifSetUp.ActionId;
            setup.Company = notifSetUp.Company;
            setup.ServiceCenter = notifSetUp.ServiceCenter;
            setup.EmailGenTo = notifSetUp.EmailGenTo;
            setup.EmailGenCc = notifSetUp.EmailGenCc;
            setup.SmsgenTo = notifSetUp.SMSGenTo;
            setup.SmsgenCc = notifSetUp.SMSGenCc;
            setup.IsDefault = notifSetUp.IsDefault;
        }

        /// <summary>
        /// Names are looked up in the lists passed in; an id missing from them leaves ModuleName,
        /// ActionName and FunctionalPointMapping null instead of failing.
        /// </summary>
        private static NotificationSetUp ToModel(TrnNotifSetup setup, List<MstModule> modules, List<MstNotifFunctionalPoint> functionalPoints)
        {
            MstNotifFunctionalPoint functionalPoint = functionalPoints.FirstOrDefault(f => f.FunctionalPointId == setup.FunctionalPointId);
            return new NotificationSetUp
            {
                NotifSetUpId = setup.NotifSetupId,
                Company = setup.Company,
                ServiceCenter = setup.ServiceCenter,
                ModuleId = setup.ModuleId,
                ModuleName = modules.FirstOrDefault(m => m.ModuleId == setup.ModuleId)?.ModuleName,
                ActionId = setup.FunctionalPointId,
                ActionName = functionalPoint?.FunctionalPointDesc,
                FunctionalPointMapping = functionalPoint?.FunctionalPointCode,
                EmailGenTo = setup.EmailGenTo,
                EmailGenCc = setup.EmailGenCc,
                SMSGenTo = setup.SmsgenTo,
                SMSGenCc = setup.SmsgenCc,
                IsDefault = setup.IsDefault,
                IsDelete = setup.IsDelete,
                IsSystem = setup.IsSystem,
                CreatedBy = setup.CreatedBy,
                CreatedOn = setup.CreatedOn,
                ModifiedBy = setup.ModifiedBy,
                ModifiedOn = setup.ModifiedOn
            };
        }

        /// <summary>Stores a row for each enabled recipient of the rule.</summary>
        private void SaveRecipients(NotificationSetUp notifSetUp, string tenantCode, string currentUser)
        {
            // A null ListNotifAdv stores nothing, and disabled entries are dropped. Null channel
            // and time values become empty strings, so an enabled entry with Email null is stored
            // with Email "".
            List<TrnNotifSetupAdvanced> recipients = (notifSetUp.ListNotifAdv ?? new List<NotifAdvSetUp>()).Where(a => a.IsEnable).Select(a => new TrnNotifSetupAdvanced
            {
                NotifSetupId = notifSetUp.NotifSetUpId,
                SendToId = a.SendToId,
                Email = a.Email ?? string.Empty,
                EmailTime = a.EmailTime ?? string.Empty,
                EmailIsSum = a.EmailIsSum,
                Sms = a.SMS ?? string.Empty,
                Smstime = a.SMSTime ?? string.Empty,
                SmsisSum = a.SMSIsSum,
                Push = a.Push ?? string.Empty,
                PushTime = a.PushTime ?? string.Empty,
                PushIsSum = a.PushIsSum,
                CreatedBy = currentUser,
                CreatedOn = DateTime.UtcNow
            }).ToList();
            // InsertRange is skipped entirely when no recipient is enabled.
            if (recipients.Count > 0)
            {
                _repoNotifSetupAdv.InsertRange(recipients, tenantCode);
            }
        }

        /// <summary>One entry per recipient (customer, employee, foreman), from the rule's row for him where it has one.</summary>
        private static List<NotifAdvSetUp> RecipientEntries(List<TrnNotifSetupAdvanced> rows)
        {
            // Entries follow the enum's declared order and leave out GENERICMAIL, so it never
            // shows as a recipient entry even if a stored row has that SendToId.
            return Enum.GetValues<AppEnums.NotifSendTo>().Where(s => s != AppEnums.NotifSendTo.GENERICMAIL).Select(sendTo =>
            {
                // If several rows share a SendToId, only the first one found is shown.
                TrnNotifSetupAdvanced row = rows.FirstOrDefault(r => r.SendToId == (short)sendTo);
                // A recipient type without a row gets ids 0, null channel values, false summary
                // flags, a default CreatedOn and IsEnable false. With a row, every value comes
                // from that row and IsEnable is true.
                return new NotifAdvSetUp
                {
                    NotifSetupAdvId = row?.NotifSetupAdvId ?? 0,
                    NotifSetupId = row?.NotifSetupId ?? 0,
                    SendToId = (short)sendTo,
                    SendToName = sendTo.ToString(),
                    Email = row?.Email,
                    EmailTime = row?.EmailTime,
                    EmailIsSum = row?.EmailIsSum ?? false,
                    SMS = row?.Sms,
                    SMSTime = row?.Smstime,
                    SMSIsSum = row?.SmsisSum ?? false,
                    Push = row?.Push,
                    PushTime = row?.PushTime,
                    PushIsSum = row?.PushIsSum ?? false,
                    CreatedBy = row?.CreatedBy,
                    CreatedOn = row?.CreatedOn ?? default,
                    ModifiedBy = row?.ModifiedBy,
                    ModifiedOn = row?.ModifiedOn,
                    IsEnable = row != null
                };
            }).ToList();
        }

        /// <summary>
        /// The choices of the form: companies and the service centres of the rule's company (each
        /// with "all"), modules, the module's actions and the recipients. The modules and
        /// functional points are read here unless the caller has read them already.
        /// </summary>
        private void FillLists(NotificationSetUp notification, string tenantCode, string currentUser, List<MstModule> modules = null, List<MstNotifFunctionalPoint> functionalPoints = null)
        {
            (notification.Companies, notification.ServiceCenters) = NotificationChoices.CompaniesAndServiceCenters(notification.Company, notification.ServiceCenter, tenantCode, currentUser);
            // Selected marks the rule's module; for a new rule ModuleId is 0, so nothing is
            // selected unless a module has id 0.
            notification.Modules = (modules ?? _repoModule.GetAll(tenantCode, currentUser).ToList())
                .Select(m => new SelectListItem { Text = m.ModuleName, Value = m.ModuleId.ToString(), Selected = m.ModuleId == notification.ModuleId }).ToList();
            // The repository is read only when the caller passed no functional points; both
            // overloads give the module's actions ordered by id.
            notification.Actions = functionalPoints == null
                ? NotificationChoices.Actions(_repoFunctionalPoint, notification.ModuleId, tenantCode, currentUser)
                : NotificationChoices.Actions(functionalPoints, notification.ModuleId);
            // Unlike RecipientEntries, this list keeps every enum value, GENERICMAIL included, and
            // uses the numeric value as the option value.
            notification.SendToList = Enum.GetValues<AppEnums.NotifSendTo>().Select(s => new SelectListItem { Text = s.ToString(), Value = ((short)s).ToString() }).ToList();
        }

    }
}
