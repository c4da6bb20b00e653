/*
 * Serves the notice-template screens. Each public method takes the tenant and user from its
 * request, which is either a string dictionary or the TemplateSetUp model, and then reads or
 * writes TrnNotifTemplateSetup rows through the generic repositories. ToModel turns rows into form
 * models and CopyToEntity turns models back into rows. FillLists and Attributes add the drop-down
 * choices and placeholders the form shows. Save and Update ask IsDuplicate first and, on a clash,
 * return the model with its choices instead of writing. Every public method wraps its work in the
 * same NLogger start, end and exception logging and rethrows any exception.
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
    /// The message templates of the notices (TrnNotifTemplateSetup): for a company and service
    /// centre ("all" for every one), a module, an action (its functional point), a channel (email,
    /// sms or push, push per device), a culture and a recipient, the subject and body with their
    /// placeholders (MstTemplateAttribute). A deleted template is only marked IsDelete, as the
    /// notices read live templates only.
    /// </summary>
    public class TemplateSetUpManager
    {
        /// <summary>The channels of a template, as the notices compare them.</summary>
        private static readonly string[] TemplateTypes = { "email", "sms", "push" };

        /// <summary>
        /// One repository per table; every call on them is given the tenant code and current user
        /// of the request being served.
        /// </summary>
        private readonly GenericRepository<TrnNotifTemplateSetup> _repoTemplate;
        private readonly GenericRepository<MstTemplateAttribute> _repoTemplateAttribute;
        private readonly GenericRepository<MstNotifFunctionalPoint> _repoFunctionalPoint;
        private readonly GenericRepository<MstModule> _repoModule;
        private readonly GenericRepository<MstCulture> _repoCulture;
        private readonly GenericRepository<MstDeviceType> _repoDeviceType;
        /// <summary>
        /// Kept only to hand to the NLogger constructor below.
        /// </summary>
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Parameters of the running call as NLogger renders them. It is set when tracing so the
        /// exception log can reuse it, and it is built in the catch only while still empty. Being a
        /// field, it is shared by all calls on the same instance.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Source tag passed with every log entry this class writes.
        /// </summary>
        private string source = "BAL";

        public TemplateSetUpManager(GenericRepository<TrnNotifTemplateSetup> repoTemplate, GenericRepository<MstTemplateAttribute> repoTemplateAttribute,
            GenericRepository<MstNotifFunctionalPoint> repoFunctionalPoint, GenericRepository<MstModule> repoModule, GenericRepository<MstCulture> repoCulture,
            GenericRepository<MstDeviceType> repoDeviceType, IDistributedCache distributedCache)
        {
            _repoTemplate = repoTemplate;
            _repoTemplateAttribute = repoTemplateAttribute;
            _repoFunctionalPoint = repoFunctionalPoint;
            _repoModule = repoModule;
            _repoCulture = repoCulture;
            _repoDeviceType = repoDeviceType;
            _distributedCache = distributedCache;
            // The NLogger instance is not kept; the methods below call only NLogger's static
            // members.
            new NLogger(_distributedCache);
        }

        /// <summary>
        /// One page (PageIndex, PageSize) of the live templates whose company, service centre or
        /// subject contains SearchCriteria, ordered by Sorting ("company", "servicecenter", "type"
        /// or "culture", SortOrder "asc" or else descending; the newest first when none); every row
        /// carries the total count.
        /// </summary>
        public List<TemplateSetUp> GetTemplatesList(Dictionary<string, string> reqDictionary)
        {
            // TenantCode and CurrentUser are read with the indexer before the try. A request
            // without either throws KeyNotFoundException, and that failure is not logged here.
            string tenantCode = reqDictionary["TenantCode"];
            string currentUser = reqDictionary["CurrentUser"];
            try
            {
                // Start and end entries are written only when NLog is enabled for the tenant's api
                // and tracing is on for this user. The flag is kept so the end entry follows the
                // same decision.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // A missing SearchCriteria becomes empty, which the filter treats as no search, so
                // every live template is counted.
                string search = reqDictionary.GetValueOrDefault("SearchCriteria") ?? string.Empty;
                // And-ing onto PredicateBuilder.True leaves just the second condition. Deleted
                // rows are excluded whatever the search. Example: search "North" keeps a live row
                // whose Company, ServiceCenter or Subject contains "North".
                Expression<Func<TrnNotifTemplateSetup, bool>> filter = PredicateBuilder.And(PredicateBuilder.True<TrnNotifTemplateSetup>(),
                    t => !t.IsDelete && (search == string.Empty || t.Company.Contains(search) || t.ServiceCenter.Contains(search) || t.Subject.Contains(search)));
                // Only a SortOrder that trims and lowercases to "asc" sorts ascending. " ASC "
                // does, while a missing or other value sorts descending.
                ListSortDirection direction = (reqDictionary.GetValueOrDefault("SortOrder") ?? string.Empty).Trim().ToLower() == "asc" ? ListSortDirection.Ascending : ListSortDirection.Descending;
                // Sorting is trimmed and lowercased too. An unknown or missing key falls back to
                // TemplateSetupId descending and ignores SortOrder: Sorting "subject" with
                // SortOrder "asc" still lists the highest id first.
                SortExpression<TrnNotifTemplateSetup> sortExpression = (reqDictionary.GetValueOrDefault("Sorting") ?? string.Empty).Trim().ToLower() switch
                {
                    "company" => new SortExpression<TrnNotifTemplateSetup>(t => t.Company, direction),
                    "servicecenter" => new SortExpression<TrnNotifTemplateSetup>(t => t.ServiceCenter, direction),
                    "type" => new SortExpression<TrnNotifTemplateSetup>(t => t.Type, direction),
                    "culture" => new SortExpression<TrnNotifTemplateSetup>(t => t.Culture, direction),
                    _ => new SortExpression<TrnNotifTemplateSetup>(t => t.TemplateSetupId, ListSortDirection.Descending)
                };

                // PageIndex and PageSize must be present and numeric, otherwise the indexer or
                // Convert.ToInt32 throws into the catch. The repository returns the page and,
                // through totalCount, the number of rows the filter matches across all pages.
                List<TrnNotifTemplateSetup> rows = _repoTemplate.Get(tenantCode, currentUser, sortExpression, out int totalCount, filter,
                    Convert.ToInt32(reqDictionary["PageIndex"]), Convert.ToInt32(reqDictionary["PageSize"])).ToList();
                // The three master tables are read once per call and shared by every row's
                // ToModel, so names are resolved in memory rather than with a query per row.
                List<MstModule> modules = _repoModule.GetAll(tenantCode, currentUser).ToList();
                List<MstNotifFunctionalPoint> functionalPoints = _repoFunctionalPoint.GetAll(tenantCode, currentUser).ToList();
                List<MstDeviceType> deviceTypes = _repoDeviceType.GetAll(tenantCode, currentUser).ToList();
                List<TemplateSetUp> templates = rows.Select(t =>
                {
                    TemplateSetUp template = ToModel(t, modules, functionalPoints, deviceTypes);
                    // The same total is set on each row so the grid can page from any one of them;
                    // an empty page gives an empty list and so carries no total.
                    template.TotalCount = totalCount;
                    return template;
                }).ToList();

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return templates;
            }
            catch (Exception ex)
            {
                // Exceptions are logged only when exception logging is on for the tenant's api.
                // The input is rendered here only if tracing has not filled it. The bare throw
                // that follows rethrows the original exception with its stack.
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
        /// A new template: the choices of company (with "all"), service centre of the company given
        /// (with "all"), module, channel, culture, recipient and device.
        /// </summary>
        public TemplateSetUp Add(Dictionary<string, string> reqDictionary)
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

                // Only Company comes from the request and is null when absent. TenantCode and
                // CurrentUser are set because Save reads them from the model, not from a
                // dictionary.
                TemplateSetUp template = new TemplateSetUp { Company = reqDictionary.GetValueOrDefault("Company"), TenantCode = tenantCode, CurrentUser = currentUser };
                // No master lists are passed, so FillLists reads modules, functional points and
                // devices itself, and builds the service centres of the given company.
                FillLists(template, tenantCode, currentUser);

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return template;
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
        /// The template TemplateSetUpId with its choices and placeholders; a push template's body
        /// is its device's (AndroidTemplate or IOSTemplate). Null when there is no such template.
        /// </summary>
        public TemplateSetUp Edit(Dictionary<string, string> reqDictionary)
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

                // A missing or non-numeric TemplateSetUpId throws into the catch. A number with no
                // live row gives null rather than an error.
                int templateSetupId = Convert.ToInt32(reqDictionary["TemplateSetUpId"]);
                // The !IsDelete test makes a deleted template look absent, so it cannot be opened
                // for editing.
                TrnNotifTemplateSetup row = _repoTemplate.GetWithFilter(tenantCode, currentUser, t => t.TemplateSetupId == templateSetupId && !t.IsDelete).FirstOrDefault();
                TemplateSetUp template = null;
                if (row != null)
                {
                    // These lists are read once and passed to both ToModel and FillLists, so
                    // FillLists skips its own reads of these tables.
                    List<MstModule> modules = _repoModule.GetAll(tenantCode, currentUser).ToList();
                    List<MstNotifFunctionalPoint> functionalPoints = _repoFunctionalPoint.GetAll(tenantCode, currentUser).ToList();
                    List<MstDeviceType> deviceTypes = _repoDeviceType.GetAll(tenantCode, currentUser).ToList();
                    template = ToModel(row, modules, functionalPoints, deviceTypes);
                    // ToModel sets no tenant or user; they are copied from the request so a later
                    // Update can read them from the model.
                    template.TenantCode = tenantCode;
                    template.CurrentUser = currentUser;
                    FillLists(template, tenantCode, currentUser, modules, functionalPoints, deviceTypes);
                    // Placeholders follow the stored action, channel and summary flag, the same
                    // three keys GetTemplateAttributes takes from the request.
                    template.TempAttrib = Attributes(template.ActionId, template.Type, template.IsSummarized, tenantCode, currentUser);
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return template;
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
        public TemplateSetUp GetAction(Dictionary<string, string> reqDictionary)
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

                // Convert.ToInt16 throws OverflowException for a ModuleId outside the range of
                // short and FormatException for non-numeric text. Only ModuleId and Actions are
                // filled in the returned model.
                TemplateSetUp template = new TemplateSetUp { ModuleId = Convert.ToInt16(reqDictionary["ModuleId"]) };
                template.Actions = NotificationChoices.Actions(_repoFunctionalPoint, template.ModuleId, tenantCode, currentUser);

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return template;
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

        /// <summary>The placeholders a template of the action ActionId, channel Type and summary flag IsSummarized offers.</summary>
        public TemplateSetUp GetTemplateAttributes(Dictionary<string, string> reqDictionary)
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

                // ActionId and Type are required keys. IsSummarized defaults to "false" when
                // absent. Convert.ToBoolean accepts "true" or "false" in any letter case and
                // throws FormatException for other text.
                TemplateSetUp template = new TemplateSetUp
                {
                    ActionId = Convert.ToInt32(reqDictionary["ActionId"]),
                    Type = reqDictionary["Type"],
                    IsSummarized = Convert.ToBoolean(reqDictionary.GetValueOrDefault("IsSummarized") ?? "false")
                };
                // The returned model carries no tenant or user, only the three keys and their
                // placeholders.
                template.TempAttrib = Attributes(template.ActionId, template.Type, template.IsSummarized, tenantCode, currentUser);

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return template;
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
        /// Stores a new template. When a live template of the same company, service centre, module,
        /// action, channel, device, culture, recipient and summary flag exists, nothing is stored
        /// and the template comes back with ChkDuplicateRecord set and its choices filled.
        /// </summary>
        public TemplateSetUp Save(TemplateSetUp templateSetUp)
        {
            // Tenant and user are read from the posted model, so the form must carry the values
            // Add or Edit set on it.
            string tenantCode = templateSetUp.TenantCode;
            string currentUser = templateSetUp.CurrentUser;
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), templateSetUp);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // IsDuplicate skips only the row whose id equals the model's TemplateSetUpId. For
                // a model whose id matches no row, every live template is compared.
                if (IsDuplicate(templateSetUp, tenantCode, currentUser))
                {
                    // The flag tells the caller that nothing was written. The choices are rebuilt
                    // so the model can be shown again with the user's selections marked.
                    templateSetUp.ChkDuplicateRecord = true;
                    FillLists(templateSetUp, tenantCode, currentUser);
                }
                else
                {
                    // IsSystem false and the creation stamps are set only on insert. CopyToEntity
                    // never touches them, so a later Update keeps them as stored.
                    TrnNotifTemplateSetup row = new TrnNotifTemplateSetup { IsSystem = false, CreatedBy = currentUser, CreatedOn = DateTime.UtcNow };
                    CopyToEntity(templateSetUp, row);
                    _repoTemplate.Insert(row, tenantCode, currentUser);
                    // The id is read back from the row after Insert, so the caller gets whatever
                    // key the insert left on it.
                    templateSetUp.TemplateSetUpId = row.TemplateSetupId;
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return templateSetUp;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), templateSetUp);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>Stores the changed template TemplateSetUpId; a clash with another live template is refused as in Save.</summary>
        public TemplateSetUp Update(TemplateSetUp templateSetUp)
        {
            string tenantCode = templateSetUp.TenantCode;
            string currentUser = templateSetUp.CurrentUser;
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), templateSetUp);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Because IsDuplicate skips the row with this model's id, saving a template with
                // its keys unchanged is not reported as a clash with itself.
                if (IsDuplicate(templateSetUp, tenantCode, currentUser))
                {
                    templateSetUp.ChkDuplicateRecord = true;
                    FillLists(templateSetUp, tenantCode, currentUser);
                }
                else
                {
                    // The stored row is loaded and overwritten field by field. IsSystem, IsDelete
                    // and the creation stamps stay as stored.
                    TrnNotifTemplateSetup row = _repoTemplate.GetbyId(templateSetUp.TemplateSetUpId, tenantCode, currentUser);
                    CopyToEntity(templateSetUp, row);
                    // Only the modification stamps are new, and they are in UTC like the creation
                    // stamp.
                    row.ModifiedBy = currentUser;
                    row.ModifiedOn = DateTime.UtcNow;
                    _repoTemplate.Update(row, row.TemplateSetupId, tenantCode, currentUser);
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return templateSetUp;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), templateSetUp);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>Marks the template TemplateSetUpId deleted.</summary>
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

                // Soft delete: the row stays with IsDelete set. That hides it from the list, Edit
                // and the duplicate check, so a new template with the same keys can be saved
                // afterwards. Deleting an already deleted row only rewrites the flag and stamps.
                TrnNotifTemplateSetup row = _repoTemplate.GetbyId(Convert.ToInt32(reqDictionary["TemplateSetUpId"]), tenantCode, currentUser);
                row.IsDelete = true;
                row.ModifiedBy = currentUser;
                row.ModifiedOn = DateTime.UtcNow;
                _repoTemplate.Update(row, row.TemplateSetupId, tenantCode, currentUser);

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

        /// <summary>Whether another live template has the keys of this one.</summary>
        private bool IsDuplicate(TemplateSetUp template, string tenantCode, string currentUser)
        {
            // All nine keys must match: company, service centre, module, action, channel, device,
            // culture, recipient and summary flag. Subject and body are not compared, so two
            // templates that differ only in text still clash. Example: a live email template for
            // module 3, action 12, culture en-US with every other key equal collides unless both
            // have the same id.
            return _repoTemplate.GetWithFilter(tenantCode, currentUser, t => !t.IsDelete && t.TemplateSetupId != template.TemplateSetUpId
                && t.Company == template.Company && t.ServiceCenter == template.ServiceCenter && t.ModuleId == template.ModuleId
                && t.FunctionalPointId == template.ActionId && t.Type == template.Type && t.DeviceId == template.DeviceId
                && t.Culture == template.LanguageCode && t.SendToId == template.SendToId && t.IsSummarized == template.IsSummarized).Any();
        }

        /// <summary>A push template keeps the body of its device: AndroidTemplate for android (1), IOSTemplate for ios (2).</summary>
        private static void CopyToEntity(TemplateSetUp template, TrnNotifTemplateSetup row)
        {
            // The model's names differ from the row's: ActionId is stored as FunctionalPointId and
            // LanguageCode as Culture.
            row.ModuleId = template.ModuleId;
            row.FunctionalPointId = template.ActionId;
            row.Company = template.Company;
            row.ServiceCenter = template.ServiceCenter;
            row.Type = template.Type;
            row.DeviceId = template.DeviceId;
            row.Culture = template.LanguageCode;
            row.SendToId = template.SendToId;
            row.Subject = template.Subject;
            // ?? binds tighter than ?:, so a push row takes its device's text and falls back to
            // TemplateBody only when that text is null. Example: Type "push", DeviceId 2,
            // IOSTemplate null stores TemplateBody; DeviceId 1, or any id but 2, takes
            // AndroidTemplate. The test is case-sensitive, so "Push" stores TemplateBody.
            row.Body = template.Type == "push" ? (template.DeviceId == 2 ? template.IOSTemplate : template.AndroidTemplate) ?? template.TemplateBody : template.TemplateBody;
            row.IsDefault = template.IsDefault;
            row.IsSummarized = template.IsSummarized;
        }

        /// <summary>
        /// Builds the form model from a stored row, taking module, action and device names from the
        /// lists passed in. An id with no match in those lists gives a null name instead of an
        /// error.
        /// </summary>
        private static TemplateSetUp ToModel(TrnNotifTemplateSetup row, List<MstModule> modules, List<MstNotifFunctionalPoint> functionalPoints, List<MstDeviceType> deviceTypes)
        {
            // The functional point is looked up once because both the action name and its code
            // come from it; when it is missing, both stay null.
            MstNotifFunctionalPoint functionalPoint = functionalPoints.FirstOrDefault(f => f.FunctionalPointId == row.FunctionalPointId);
            // AndroidTemplate and IOSTemplate mirror Body for push rows of device 1 and 2, the
            // inverse of CopyToEntity, so an edited push template shows its text in the matching
            // box. SendToName is null for a SendToId that NotifSendTo does not define. IsActive is
            // the opposite of IsDelete.
            return new TemplateSetUp
            {
                TemplateSetUpId = row.TemplateSetupId,
                Company = row.Company,
                ServiceCenter = row.ServiceCenter,
                ModuleId = row.ModuleId,
                ModuleName = modules.FirstOrDefault(m => m.ModuleId == row.ModuleId)?.ModuleName,
                ActionId = row.FunctionalPointId,
                ActionName = functionalPoint?.FunctionalPointDesc,
                FunctionalPointMapping = functionalPoint?.FunctionalPointCode,
                Type = row.Type,
                DeviceId = row.DeviceId,
                DeviceText = deviceTypes.FirstOrDefault(d => d.DeviceId == row.DeviceId)?.DeviceType,
                LanguageCode = row.Culture,
                SendToId = row.SendToId,
                SendToName = Enum.IsDefined(typeof(AppEnums.NotifSendTo), (int)row.SendToId) ? ((AppEnums.NotifSendTo)row.SendToId).ToString() : null,
                Subject = row.Subject,
                TemplateBody = row.Body,
                AndroidTemplate = row.Type == "push" && row.DeviceId == 1 ? row.Body : null,
                IOSTemplate = row.Type == "push" && row.DeviceId == 2 ? row.Body : null,
                IsDefault = row.IsDefault,
                IsSummarized = row.IsSummarized,
                IsDelete = row.IsDelete,
                IsActive = !row.IsDelete,
                IsSystem = row.IsSystem,
                CreatedBy = row.CreatedBy,
                CreatedOn = row.CreatedOn,
                ModifiedBy = row.ModifiedBy,
                ModifiedOn = row.ModifiedOn
            };
        }

        /// <summary>
        /// The choices of the form: companies and the service centres of the template's company
        /// (each with "all"), modules, the module's actions, channels, active cultures, recipients
        /// and devices. The modules, functional points and devices are read here unless the
        /// caller has read them already.
        /// </summary>
        private void FillLists(TemplateSetUp template, string tenantCode, string currentUser, List<MstModule> modules = null, List<MstNotifFunctionalPoint> functionalPoints = null,
            List<MstDeviceType> deviceTypes = null)
        {
            (template.Companies, template.ServiceCenters) = NotificationChoices.CompaniesAndServiceCenters(template.Company, template.ServiceCenter, tenantCode, currentUser);
            // Each list marks as Selected the item equal to the model's value, so the form reopens
            // with the user's choices; Value holds the id as text.
            template.Modules = (modules ?? _repoModule.GetAll(tenantCode, currentUser).ToList())
                .Select(m => new SelectListItem { Text = m.ModuleName, Value = m.ModuleId.ToString(), Selected = m.ModuleId == template.ModuleId }).ToList();
            // With no lists given, the actions are read through the repository. Otherwise they are
            // taken from the functional points already loaded, for the same module.
            template.Actions = functionalPoints == null
                ? NotificationChoices.Actions(_repoFunctionalPoint, template.ModuleId, tenantCode, currentUser)
                : NotificationChoices.Actions(functionalPoints, template.ModuleId);
            // The channels come from the fixed TemplateTypes array, not from a table. A Type that
            // is not one of the three, compared exactly, leaves none selected.
            template.Types = TemplateTypes.Select(t => new SelectListItem { Text = t, Value = t, Selected = t == template.Type }).ToList();
            // Only cultures with IsActive false are left out. The culture code is the value,
            // matching the LanguageCode stored as Culture.
            template.Languages = _repoCulture.GetWithFilter(tenantCode, currentUser, c => c.IsActive != false).ToList()
                .Select(c => new SelectListItem { Text = c.CultureDesc, Value = c.CultureCode, Selected = c.CultureCode == template.LanguageCode }).ToList();
            // Every NotifSendTo value is offered, with its name as text and its number as value,
            // compared as short with SendToId.
            template.SendToList = Enum.GetValues<AppEnums.NotifSendTo>().Select(s => new SelectListItem { Text = s.ToString(), Value = ((short)s).ToString(), Selected = (short)s == template.SendToId }).ToList();
            // Devices reuse the caller's list when one is given, as modules do.
            template.DeviceTypes = (deviceTypes ?? _repoDeviceType.GetAll(tenantCode, currentUser).ToList())
                .Select(d => new SelectListItem { Text = d.DeviceType, Value = d.DeviceId.ToString(), Selected = d.DeviceId == template.DeviceId }).ToList();
        }

        /// <summary>
        /// Loads the placeholders stored for one action, channel and summary flag, ordered by
        /// TemplateAttributeId so they keep a fixed order; the list is empty when none match. The
        /// first ToList runs the query, so the copy into TemplateAttribute happens in memory.
        /// </summary>
        private List<TemplateAttribute> Attributes(int functionalPointId, string type, bool isSummarized, string tenantCode, string currentUser)
        {
            return _repoTemplateAttribute.GetWithFilter(tenantCode, currentUser, a => a.FunctionalPointId == functionalPointId && a.Type == type && a.IsSummarized == isSummarized)
                .OrderBy(a => a.TemplateAttributeId).ToList()
                .Select(a => new TemplateAttribute
                {
                    TemplateAttributeId = a.TemplateAttributeId,
                    FunctionalPointId = a.FunctionalPointId,
                    Type = a.Type,
                    IsSummarized = a.IsSummarized,
                    AttributeValue = a.AttributeValue,
                    AttributeText = a.AttributeText,
                    CreatedBy = a.CreatedBy,
                    CreatedOn = a.CreatedOn,
                    ModifiedBy = a.ModifiedBy,
                    ModifiedOn = a.ModifiedOn
                }).ToList();
        }
    }
}
