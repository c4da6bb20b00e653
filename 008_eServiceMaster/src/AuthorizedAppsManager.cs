/*
 * Manages registered client applications for a tenant: listing them with sorting and paging,
 * preparing module choices for a new entry, creating an entry with a generated client id and
 * secret, loading one for editing, issuing fresh credentials, soft-deleting, and searching app
 * users by name prefix. Each public method first reads the tenant code and current user, then logs
 * start and end entries when tenant logging and user tracing are both on. On any exception it logs
 * an exception entry and rethrows. The repositories, distributed cache and per-tenant connection
 * helper are set once in the constructor and shared by all calls on an instance.
 */
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Model.Common;
using eService.Model.Master;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Graph;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using eService.Common;
using System;
using Microsoft.Graph.Models;
using eService.Logging;
using System.Reflection;
using Microsoft.Extensions.Options;
using System.Net.Http;
using Microsoft.Graph.Users.Item.SendMail;
using System.Transactions;
using System.Diagnostics;
using System.ComponentModel;
using System.ComponentModel.Design;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace eService.Master
{
    /// <summary>
    /// Business layer for authorized apps: callers pass either a string dictionary carrying
    /// TenantCode and CurrentUser or an AuthorizedApps model carrying TenantCode and user fields,
    /// and get view-ready AuthorizedApps objects back.
    /// </summary>
    public class AuthorizedAppsManager
    {

        /// <summary>
        /// Repository for the authorized app rows; every read and write passes the tenant code and
        /// acting user.
        /// </summary>
        GenericRepository<MstAuthorizedApps> _repoAuthApps;
        /// <summary>
        /// Repository for app users; only GetUserNames reads it.
        /// </summary>
        GenericRepository<MstAuthorizedAppsUser> _repoAuthAppsUsers;
        /// <summary>
        /// Repository for modules; filtered to modules flagged IsAuthorizedApp when building module
        /// names and choices.
        /// </summary>
        GenericRepository<MstModule> _repoModule;
        readonly IDistributedCache _distributedCache;
        /// <summary>
        /// Builds a tenant-specific context for the LocalRepository instances created per call from
        /// a tenant code.
        /// </summary>
        private ConnectionSetting cs = new ConnectionSetting();
        /// <summary>
        /// Serialized method parameters for log entries. Because it is an instance field, it keeps
        /// whatever value the last logging method on this instance set, and each catch block
        /// rebuilds it only while it is still empty.
        /// </summary>
        string methodInput = String.Empty;
        /// <summary>
        /// Source label written into every log entry from this class.
        /// </summary>
        string source = "BAL";


        public AuthorizedAppsManager(GenericRepository<MstAuthorizedApps> repoAuthApps, GenericRepository<MstAuthorizedAppsUser> repoAuthAppsUsers, IDistributedCache distributedCache, GenericRepository<MstModule> repoModule)
        {
            try
            {
                _repoAuthApps = repoAuthApps;
                _repoAuthAppsUsers = repoAuthAppsUsers;
                _repoModule = repoModule;
                _distributedCache = distributedCache;
                // The logger is built with the cache and not kept, so any effect it has comes from
                // its constructor alone.
                NLogger presnloger = new NLogger(_distributedCache);
            }
            catch (Exception)
            {
                // Rethrows unchanged so the original stack trace is kept.
                throw;
            }

        }

        /// <summary>
        /// Gets the application for Authorized Apps List. 
        /// </summary>
        public List<AuthorizedApps> GetAuthorizedAppsList(Dictionary<string, object> dictionary)
        {
            // Returns one page of non-deleted apps as display rows, or a single blank row that
            // carries only the total count when the page is empty.
            try
            {
                // Start and end entries are written only when tenant-level API logging and tracing
                // for this user are both on; the exception entry further down checks only the
                // tenant-level exception setting.
                bool isLogEnabled = NLogger.CheckEnableNLog(dictionary["TenantCode"].ToString(), "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), LoggingConstants.CALL_FROM_BOTH);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString());
                    NLogger.AddLogDetails(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                // The paging, sorting and tenant values come from the JSON in "MasterRequest", not
                // from the dictionary, so the tenant used for data access can differ from the one
                // used for logging.
                MasterRequest request = JsonConvert.DeserializeObject<MasterRequest>(dictionary["MasterRequest"].ToString());

                string TenantCode = request.TenantCode;
                string sortByField = request.Sorting;
                string sortDirection = request.SortOrder;

                LocalRepository presp = new LocalRepository(cs.SetContext(request.TenantCode));
                List<AuthorizedApps> lstAuthorizedApps = new List<AuthorizedApps>();

                Expression<Func<MstAuthorizedApps, bool>> predact = c => true;
                IEnumerable<MstAuthorizedApps> authApps = new List<MstAuthorizedApps>();

                // Only rows with IsDelete false are passed to the repository query; rows with
                // IsDelete set are never returned.
                predact = PredicateBuilder.And(PredicateBuilder.True<MstAuthorizedApps>(),
                        d => (d.IsDelete == false));

                // Default order is newest Id first; it also applies when Sorting names a field
                // that none of the branches below recognize.
                var sortExp = new SortExpression<MstAuthorizedApps>(p => p.Id, ListSortDirection.Descending);


                // Field and direction names are trimmed and compared in lower case, so "
                // ClientName " with "ASC" sorts by ClientName ascending. Any direction other than
                // "asc" sorts descending, and the direction is read only when the field matches a
                // branch.
                if (sortByField == null)
                {
                    sortExp = new SortExpression<MstAuthorizedApps>(p => p.Id, ListSortDirection.Descending);
                }
                else if (sortByField.Trim().ToLower() == "clientname")
                {
                    if (sortDirection.Trim().ToLower() == "asc")
                    {
                        sortExp = new SortExpression<MstAuthorizedApps>(p => p.ClientName, ListSortDirection.Ascending);
                    }
                    else
                    {
                        sortExp = new SortExpression<MstAuthorizedApps>(p => p.ClientName, ListSortDirection.Descending);
                    }
                }
                else if (sortByField.Trim().ToLower() == "createdby")
                {
                    if (sortDirection.Trim().ToLower() == "asc")
                    {
                        sortExp = new SortExpression<MstAuthorizedApps>(p => p.CreatedOn, ListSortDirection.Ascending);
                    }
                    else
                    {
                        sortExp = new SortExpression<MstAuthorizedApps>(p => p.CreatedOn, ListSortDirection.Descending);
                    }
                }
                else if (sortByField.Trim().ToLower() == "modifiedby")
                {
                    if (sortDirection.Trim().ToLower() == "asc")
                    {
                        sortExp = new SortExpression<MstAuthorizedApps>(p => p.ModifiedOn, ListSortDirection.Ascending);
                    }
                    else
                    {
                        sortExp = new SortExpression<MstAuthorizedApps>(p => p.ModifiedOn, ListSortDirection.Descending);
                    }
                }
                int totalCount;
                
                // Filtering, sorting and paging are passed to the repository together; totalCount
                // receives the number of matching rows before paging, for the pager.
                authApps = _repoAuthApps.Get(TenantCode, request.loggedInUser, sortExp, out totalCount, predact, pageNumber: request.PageIndex, pageSize: request.PageSize);
            
                // Count() enumerates the result here, and the loop below enumerates it again.
                if (authApps != null && authApps.Count() > 0)
                {
                    Expression<Func<MstModule, bool>> predactMod = c => true;
                    predactMod = PredicateBuilder.And(PredicateBuilder.True<MstModule>(), x => x.IsAuthorizedApp == true);
                    // Loaded once per call so each app's module name can be looked up in memory
                    // instead of queried per row. Only ModuleId and ModuleName are copied into the
                    // new objects.
                    List<MstModule>  modules = _repoModule.GetWithFilter(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), predactMod).Select(m => new MstModule { ModuleId = m.ModuleId, ModuleName = m.ModuleName }).Distinct().ToList();
                    
                    foreach (var item in authApps)
                    {
                        // Repeats the IsDelete filter from the query on the returned rows.
                        if (item.IsDelete == false)
                        {
                            var lstAuthApps = new AuthorizedApps
                            {
                                Id = item.Id,
                                ClientName = item.ClientName,
                                Description = item.Description,
                                ModuleName = modules.Where(x => x.ModuleId == item.ModuleId).FirstOrDefault()?.ModuleName ?? "",
                                CreatedBy = item.CreatedBy,
                                CreatedOn = item.CreatedOn,
                                ModifiedBy = item.ModifiedBy ?? "",
                                ModifiedOn = item.ModifiedOn
                            };
                            // The same total is copied onto every row, so the caller can read it
                            // from whichever row it takes.
                            lstAuthApps.TotalCount = totalCount;
                            lstAuthorizedApps.Add(lstAuthApps);

                        }
                        
                    }
                }
                else
                {
                    // Keeps the list non-empty so the caller can still read TotalCount, normally
                    // zero here; this row has only default values apart from TotalCount.
                    var lstAuthApps = new AuthorizedApps();
                    lstAuthApps.TotalCount = totalCount;
                    lstAuthorizedApps.Add(lstAuthApps);
                }

                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(TenantCode, dictionary["CurrentUser"].ToString(), MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                return lstAuthorizedApps;


            }
            catch (Exception excep)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"].ToString(), "api"))
                {
                    // Parameters are serialized here only if the start log did not already fill
                    // the shared field.
                    if(methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString());
                    }
                    string innerException = NLogger.GetSerializedData(excep, dictionary["CurrentUser"].ToString(), "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(excep.Message), Convert.ToString(excep.StackTrace), innerException);
                }
                // The caller sees the original exception whether or not it was logged.
                throw;
            }
        }

        /// <summary>
        /// Add Authorized Apps
        /// </summary>
      

        public AuthorizedApps Add(Dictionary<string, string> dictionary)
        {
            // Writes nothing to the store: despite its name it only returns a blank AuthorizedApps
            // whose Modules list holds the module choices for a new entry.
            try
            {
                 bool isLogEnabled = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], dictionary["CurrentUser"], LoggingConstants.CALL_FROM_BOTH);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary["TenantCode"], dictionary["CurrentUser"]);
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                AuthorizedApps auth2 = new AuthorizedApps();
               

                Expression<Func<MstModule, bool>> predactMod = c => true;
                // Same module filter and projection as the list method, so the choices match the
                // names shown in the list.
                predactMod = PredicateBuilder.And(PredicateBuilder.True<MstModule>(), x => x.IsAuthorizedApp == true);
                List<MstModule> modules = _repoModule.GetWithFilter(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), predactMod).Select(m => new MstModule { ModuleId = m.ModuleId, ModuleName = m.ModuleName }).Distinct().ToList();
               
                // With no flagged modules, Modules stays as the new object left it and the form
                // gets no choices.
                if (modules != null && modules.Count > 0)
                {
                    foreach (MstModule item in modules)
                    {
                        // Each option shows the module name, and its value is the module id as a
                        // string, e.g. ModuleId 3 gives Value "3".
                        auth2.Modules.Add(new SelectListItem
                        {
                            Text = item.ModuleName,
                            Value = item.ModuleId.ToString()

                        });
                    }
                }

                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }

                return auth2;


            }
            catch (Exception excep)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary["TenantCode"], dictionary["CurrentUser"]);
                    }
                    string innerException = NLogger.GetSerializedData(excep, dictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(excep.Message), Convert.ToString(excep.StackTrace), innerException);
                }
                throw;
            }
        }

        /// <summary>
        /// Save Authorized Apps
        /// </summary>
        public AuthorizedApps Save(AuthorizedApps authApps)
        {
            // Inserts a new app unless a non-deleted one already has the same ModuleId and
            // ClientName; in that case nothing is written and ChkDuplicateRecord is set so the
            // caller can re-show the form.
            try
            {
                // Tracing and log entries use CreatedBy as the acting user.
                bool isLogEnabled = NLogger.CheckEnableNLog(authApps.TenantCode, "api") && NLogger.CheckUserTraceNLog(authApps.TenantCode, authApps.CreatedBy, LoggingConstants.CALL_FROM_BOTH);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), authApps.TenantCode, authApps.CreatedBy);
                    NLogger.AddLogDetails(authApps.TenantCode, authApps.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                MstAuthorizedApps osp = new MstAuthorizedApps();
                LocalRepository presp = new LocalRepository(cs.SetContext(authApps.TenantCode));
                // The duplicate check reads all rows for the tenant and filters them after GetAll
                // returns. A deleted row with the same name and module does not block a new
                // insert.
                var checkifDuplicate = _repoAuthApps.GetAll(authApps.TenantCode, authApps.CreatedBy).Where(d => d.IsDelete == false).Where(p => p.ModuleId == authApps.ModuleId && p.ClientName == authApps.ClientName).FirstOrDefault();

                if (checkifDuplicate != null)
                {
                    // On the duplicate path the choices come from LocalRepository.GetModules
                    // instead of the IsAuthorizedApp-filtered module repository, and the submitted
                    // module is marked Selected so the form keeps the user's choice.
                    List<MstModule> modules = presp.GetModules(authApps.TenantCode, authApps.CreatedBy);

                    if (modules != null && modules.Count() > 0)
                    {
                        foreach (MstModule item in modules)
                        {
                            authApps.Modules.Add(new SelectListItem
                            {
                                Text = item.ModuleName,
                                Value = item.ModuleId.ToString(),
                                Selected = authApps.ModuleId == item.ModuleId ? true : false
                            });
                        }
                    }
                    // Tells the caller that no row was inserted and that the same model, with
                    // choices added, came back for re-display.
                    authApps.ChkDuplicateRecord = true;
                    if (isLogEnabled)
                    {
                        NLogger.AddLogDetails(authApps.TenantCode, authApps.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                    }
                    return authApps;
                }
                else
                {
                    Cryptography cryptography = new Cryptography();
                    // The client id hides the client name, module id and the current UTC time
                    // joined by "#$@", e.g. "Portal#$@3#$@<current UTC time>", so registering the
                    // same name and module at another time gives a different id.
                    string clientIdvalue = cryptography.Encrypt(authApps.ClientName + "#$@" + authApps.ModuleId.ToString() + "#$@" + DateTime.UtcNow.ToString());
                    // The secret is 32 random bytes in Base64, encrypted before it is stored or
                    // returned.
                    string clientkeyvalue = cryptography.Encrypt(GenerateSecretValue());
                    // The "eService-" prefix sits outside the encrypted part, so the stored id is
                    // that literal prefix followed by the cipher text.
                    authApps.ClientId = "eService-" + clientIdvalue;
                    authApps.ClientSecretKey = clientkeyvalue;

                    osp = new MstAuthorizedApps();
                    osp.ClientName = authApps.ClientName;
                    osp.ModuleId = authApps.ModuleId;
                    osp.Description = authApps.Description;
                    osp.ClientId = authApps.ClientId;
                    osp.ClientSecretKey = authApps.ClientSecretKey;
                    // New rows start with UserId 0 and no modification data; Update later sets
                    // these.
                    osp.UserId = 0;
                    osp.CreatedBy = authApps.CreatedBy;
                    osp.CreatedOn = authApps.CreatedOn;
                    osp.ModifiedBy = null;
                    osp.ModifiedOn = null;
                    // The inserted entity is assigned back to osp but not returned; the caller
                    // receives authApps, which carries the generated ClientId and ClientSecretKey.
                    osp = _repoAuthApps.Insert(osp, authApps.TenantCode, authApps.CreatedBy);
                    // False marks a real insert, as opposed to the duplicate path above.
                    authApps.ChkDuplicateRecord = false;
                    if (isLogEnabled)
                    {
                        NLogger.AddLogDetails(authApps.TenantCode, authApps.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                    }
                    return authApps;
                }


            }
            catch (Exception excep)
            {
                if (NLogger.CheckExceptionNLog(authApps.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), authApps.TenantCode, authApps.CreatedBy);
                    }
                    string innerException = NLogger.GetSerializedData(excep, authApps.CreatedBy, "", "", "");
                    NLogger.AddLogDetails(authApps.TenantCode, authApps.CreatedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(excep.Message), Convert.ToString(excep.StackTrace), innerException);
                }
                throw;
            }

        }

        /// <summary>
        /// Edit AuthorizedApps 
        /// </summary>
        public AuthorizedApps Edit(Dictionary<string, string> dictionary)
        {
            // Loads one app by the "AuthAppsId" entry for the edit form; if no row is found it
            // returns an empty AuthorizedApps with no module choices.
            try
            {
                bool isLogEnabled = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], dictionary["CurrentUser"], LoggingConstants.CALL_FROM_BOTH);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary["TenantCode"], dictionary["CurrentUser"]);
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }

                LocalRepository presp = new LocalRepository(cs.SetContext(dictionary["TenantCode"]));
                List<Company> companylst = new List<Company>();
                AuthorizedApps auth = new AuthorizedApps();

                // Convert.ToInt32 throws on a value that is not a number, and the catch below logs
                // that before rethrowing.
                MstAuthorizedApps authApps = _repoAuthApps.GetbyId(Convert.ToInt32(dictionary["AuthAppsId"]), dictionary["TenantCode"], dictionary["CurrentUser"]);

                if (authApps != null)
                {
                    
                        // Copies the stored credentials to the model as well, so the edit view can
                        // show the current ClientId and ClientSecretKey.
                        auth.Id = authApps.Id;
                        auth.ClientName = authApps.ClientName;
                        auth.ModuleId = authApps.ModuleId;
                        auth.Description = authApps.Description;
                        auth.ClientId = authApps.ClientId;
                        auth.ClientSecretKey = authApps.ClientSecretKey;
                        auth.CreatedBy = authApps.CreatedBy;
                        auth.CreatedOn = authApps.CreatedOn;



                        // Module choices come from LocalRepository here, as on the duplicate path
                        // of Save, and the module stored on the row is marked Selected.
                        List<MstModule> modules = presp.GetModules(dictionary["TenantCode"], dictionary["CurrentUser"]);

                        if (modules != null && modules.Count() > 0)
                        {
                            foreach (MstModule item in modules)
                            {
                                auth.Modules.Add(new SelectListItem
                                {
                                    Text = item.ModuleName,
                                    Value = item.ModuleId.ToString(),
                                    Selected = authApps.ModuleId == item.ModuleId ? true : false

                                });
                            }
                        }

                    
                }

                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"].ToString(), MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return auth;
            }
            catch (Exception excep)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"].ToString(), "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString());
                    }
                    string innerException = NLogger.GetSerializedData(excep, dictionary["CurrentUser"].ToString(), "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(excep.Message), Convert.ToString(excep.StackTrace), innerException);

                }
                throw;
            }
        }

        /// <summary>
        /// Update Authorized Apps
        /// </summary>
        public AuthorizedApps Update(AuthorizedApps authApps)
        {
            // Issues a new ClientId and ClientSecretKey for an existing app and records the user
            // and modification data; the name, module and description on the stored row are left
            // as they were.
            try
            {
                // The trace check uses UserId as the user, while the start, end and exception
                // entries below use ModifiedBy, and the final exception entry uses UserId again.
                bool isLogEnabled = NLogger.CheckEnableNLog(authApps.TenantCode, "api") && NLogger.CheckUserTraceNLog(authApps.TenantCode, authApps.UserId.ToString(), LoggingConstants.CALL_FROM_BOTH);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), authApps.TenantCode, authApps.ModifiedBy);
                    NLogger.AddLogDetails(authApps.TenantCode, authApps.ModifiedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                Cryptography cryptography = new Cryptography();
                // Unlike Save, the hidden text starts with the UserId, e.g.
                // "7#$@Portal#$@3#$@<current UTC time>", so regenerating for another user gives a
                // different id.
                string clientIdvalue = cryptography.Encrypt(authApps.UserId.ToString() + "#$@" + authApps.ClientName + "#$@" + authApps.ModuleId.ToString() + "#$@" + DateTime.UtcNow.ToString());
                // Both values are built before the row is looked up, so they are computed even
                // when the id matches nothing.
                string clientkeyvalue = cryptography.Encrypt(GenerateSecretValue());


                MstAuthorizedApps asp = _repoAuthApps.GetbyId(Convert.ToInt32(authApps.Id), authApps.TenantCode, authApps.ModifiedBy);


                if (asp != null)
                {
                    // The stored client name overwrites the incoming one, so the returned model
                    // always shows the saved name.
                    authApps.ClientName = asp.ClientName;
                    // The chained assignments put the same new values on the entity and on the
                    // returned model, so the caller gets exactly what was saved.
                    asp.ClientId = authApps.ClientId = "eService-" + clientIdvalue;
                    asp.ClientSecretKey = authApps.ClientSecretKey = clientkeyvalue;
                    asp.UserId = authApps.UserId;
                    asp.ModifiedBy = authApps.ModifiedBy;
                    asp.ModifiedOn = authApps.ModifiedOn;
                    // UserId as text is passed as the acting user for the update.
                    _repoAuthApps.Update(asp, asp.Id, authApps.TenantCode, authApps.UserId.ToString());
                }

                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(authApps.TenantCode, authApps.ModifiedBy, MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                // When no row matches Id, nothing is saved and the model comes back with its
                // incoming ClientId and ClientSecretKey unchanged.
                return authApps;
            }
            catch (Exception excep)
            {
                if (NLogger.CheckExceptionNLog(authApps.TenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), authApps.TenantCode, authApps.ModifiedBy);
                    }
                    string innerException = NLogger.GetSerializedData(excep, authApps.ModifiedBy, "", "", "");
                    NLogger.AddLogDetails(authApps.TenantCode, authApps.UserId.ToString(), MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(excep.Message), Convert.ToString(excep.StackTrace), innerException);
                }
                throw;
            }
        }

        /// <summary>
        /// Delete the AuthorizedApps
        /// </summary>
        public void Delete(Dictionary<string, string> dictionary)
        {
            // Soft-deletes by setting IsDelete and updating the row, so the list method and Save's
            // duplicate check stop seeing it while the row stays in the store.
            try
            {
                bool isLogEnabled = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], dictionary["CurrentUser"], LoggingConstants.CALL_FROM_BOTH);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary["TenantCode"], dictionary["CurrentUser"]);
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                MstAuthorizedApps authapps = _repoAuthApps.GetbyId(Convert.ToInt32(dictionary["AuthAppsId"]), dictionary["TenantCode"], dictionary["CurrentUser"]);
                // An id that matches no row is ignored without an error; only the start and end
                // log entries are written.
                if (authapps != null)
                {
                    authapps.IsDelete = true;
                    _repoAuthApps.Update(authapps, authapps.Id, dictionary["TenantCode"], dictionary["CurrentUser"]);
                }
                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
            }
            catch (Exception excep)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary["TenantCode"], dictionary["CurrentUser"]);
                    }
                    string innerException = NLogger.GetSerializedData(excep, dictionary["CurrentUser"], "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(excep.Message), Convert.ToString(excep.StackTrace), innerException);
                }
                throw;
            }
        }

        /// <summary>
        /// 32 random bytes give a 44-character Base64 string: 32 bytes form 11 three-byte groups,
        /// the last one short by a byte, so 11 × 4 = 44 characters ending in one "=".
        /// </summary>
        private static string GenerateSecretValue()
        {
            // Uses the cryptographic random number generator, so repeated calls give values that
            // cannot be predicted.
            return Convert.ToBase64String(System.Security.Cryptography.RandomNumberGenerator.GetBytes(32));
        }

        /// <summary>
        /// Returns the app users whose names contain the "Prefix" entry, for a lookup box, as new
        /// objects holding only the id and name.
        /// </summary>
        public List<AuthorizedAppsUsers> GetUserNames(Dictionary<string, string> dictionary)
        {
            // Declared outside the try so the method returns an empty list, not null, when nothing
            // matches.
            List<AuthorizedAppsUsers> authAppsLst = new List<AuthorizedAppsUsers>();

            try
            {
                bool isLogEnabled = NLogger.CheckEnableNLog(dictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(dictionary["TenantCode"], dictionary["CurrentUser"], LoggingConstants.CALL_FROM_BOTH);
                if (isLogEnabled)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary["TenantCode"], dictionary["CurrentUser"]);
                    NLogger.AddLogDetails(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"], MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // The match is case-insensitive and finds the text anywhere in the name, not only
                // at the start: "an" matches both "Anna" and "Dan". An empty Prefix matches every
                // user.
                var objLst = _repoAuthAppsUsers.Get(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"]).Where(x => x.AppUserName.ToLower().Contains(dictionary["Prefix"].ToLower())).ToList();

                // With no matches the loop is skipped and the empty list is returned.
                if (objLst != null && objLst.Count > 0)
                {
                    objLst.ForEach(x =>
                    {
                        AuthorizedAppsUsers authUsr = new AuthorizedAppsUsers();
                        authUsr.AppUserId = x.AppUserId;
                        authUsr.AppUserName = x.AppUserName;
                        authAppsLst.Add(authUsr);
                    });
                }
                if (isLogEnabled)
                {
                    NLogger.AddLogDetails(dictionary["TenantCode"], dictionary["CurrentUser"].ToString(), MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                }
                return authAppsLst;
            }
            catch (Exception excep)
            {
                if (NLogger.CheckExceptionNLog(dictionary["TenantCode"].ToString(), "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString());
                    }
                    string innerException = NLogger.GetSerializedData(excep, dictionary["CurrentUser"].ToString(), "", "", "");
                    NLogger.AddLogDetails(dictionary["TenantCode"].ToString(), dictionary["CurrentUser"].ToString(), MethodBase.GetCurrentMethod().DeclaringType.Name + '.' + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(excep.Message), Convert.ToString(excep.StackTrace), innerException);
                }
                // The original exception reaches the caller after logging, as in the other
                // methods.
                throw;
            }
        }
    }

}
