/*
 * Updates an existing user and that user's assignments, resets a user's stored password, and
 * emails a user a message built from a tenant notification template. Edit reads JSON payloads from
 * a string dictionary and rebuilds the user row, carrying over creation, password and admin flags
 * from the stored row. It then soft-deletes and re-inserts the company/service-centre links and
 * roles, adds an employee record if one is missing, and returns the posted object refreshed with
 * the saved values. Edit and UpdateNewPassword share the methodInput field between their start
 * logging and exception logging, and both log failures before rethrowing.
 */
using eService.Common;
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Master;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Mail;
using System.Reflection;
using System.Web;

namespace eService.Master
{
    public partial class UserManager
    {
        /// <summary>
        /// Needs the dictionary keys TenantCode, CurrentUser, Shift, LstObject, UserData and
        /// UserRole, and returns the posted user object updated with what was stored.
        /// </summary>
        public UserDetails Edit(Dictionary<string, string> reqDictionary)
        {
            try
            {
                // Computed once so that the start and end entries are written as a pair, and only
                // when NLog is on for the tenant's api and tracing is on for this user.
                var isActiveLog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api") && NLogger.CheckUserTraceNLog(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], LoggingConstants.CALL_FROM_AD);
                if (isActiveLog)
                {
                    // Kept in the methodInput field so that the catch block can reuse the
                    // serialized parameters instead of building them again.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                var Shift = Convert.ToString((reqDictionary["Shift"]));
                // LstObject must be a JSON array, because the loop below walks the result without
                // a null check.
                List<CompanyServiceCentre> lst = JsonConvert.DeserializeObject<List<CompanyServiceCentre>>(reqDictionary["LstObject"].ToString());

                // The TenantCode inside UserData chooses the data context, while the repository
                // calls use the dictionary's TenantCode.
                UserDetails objUsr = JsonConvert.DeserializeObject<UserDetails>(reqDictionary["UserData"].ToString());
                List<UserRole> lstRole = JsonConvert.DeserializeObject<List<UserRole>>(reqDictionary["UserRole"].ToString());

                #region save User
                LocalRepository repo = new LocalRepository(cs.SetContext(objUsr.TenantCode));
                //Check Setting 
                var listAppConfig = repo.GetAllAppConfigDetails(objUsr.TenantCode, reqDictionary["CurrentUser"]);

                // A missing EnableADAuthentication entry yields null and counts as not "true". The
                // UsePrincipleName entry must exist, because its lookup dereferences the result
                // directly.
                string useAD = listAppConfig.Where(x => x.Key == "EnableADAuthentication").FirstOrDefault()?.Value.ToLower();
                string useAzurePrinciple = listAppConfig.Where(x => x.Key == "UsePrincipleName").FirstOrDefault().Value.ToLower();

                // Stored row used to carry over the fields that this edit must not change:
                // creation data, password and admin/AD flags.
                var userA = _repoUser.GetbyId(objUsr.UserId, reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);

                // UserName becomes LoginName only when both settings are "true" in any case. For
                // example, "True"/"true" selects LoginName, and "true"/"false" keeps UserName.
                var user = new MstUser()
                {

                    UserId = objUsr.UserId,
                    UserName =  (useAD == "true" && useAzurePrinciple == "true") ? objUsr.LoginName : objUsr.UserName,
                    EmployeeCode = objUsr.EmployeeCode,
                    Culture = objUsr.Culture,
                    TimeZone = objUsr.TimeZone,
                    TechnicianType = objUsr.TechnicianType,
                    Email = objUsr.Email,

                    IsActive = objUsr.IsActive,
                    InActiveDate = objUsr.IsActive ? (DateTime?)null : DateTime.UtcNow,

                    IxberiaDistributerId = objUsr.IxberiaDistributerId ?? string.Empty,
                    IxberiaUserId = objUsr.IxberiaUserId ?? string.Empty,
                    MobileView = objUsr.MobileView,
                    MobileDeviceToken = objUsr.MobileDeviceToken,
                    MobileDeviceType = objUsr.MobileDeviceType,
                    LastActivityDate = objUsr.LastActivityDate,
                    ModifiedOn = DateTime.UtcNow,
                    ModifiedBy = objUsr.ModifiedBy,
                    Shift = Convert.ToString(Shift),
                    DefaultMenu = objUsr.DefaultMenu,
                    ErpDataLang = objUsr.ErpDataLang,
                    CreatedOn = userA.CreatedOn,
                    CreatedBy = userA.CreatedBy,
                    Password = userA.Password,
                    IsSuperAdmin = userA.IsSuperAdmin,
                    IsAzureADuser = userA.IsAzureADuser,
                    IsADUser = userA.IsADUser,
                    
                };

                if (!objUsr.IsActive)
                {
                    user.InActiveDate = DateTime.UtcNow;
                }

                // Writes the rebuilt row, keyed by the posted UserId.
                _repoUser.Update(user, objUsr.UserId, objUsr.TenantCode, reqDictionary["CurrentUser"]);

                #endregion

                #region Save CompSc
                // The filter starts as always-true and is narrowed with And, so that it selects
                // only this user's live links.
                Expression<Func<MstCompanyAndServiceCenterDetail, bool>> completed = c => true;
                completed = completed.And(x => x.UserId == user.UserId
                                && x.IsDelete == false
                                );

                // Existing links are flagged as deleted rather than removed, and then the posted
                // set is inserted fresh. For example, if the stored links are A/SC1 and A/SC2 and
                // the post holds A/SC1, both old rows are flagged and one new A/SC1 row is added.
                List<MstCompanyAndServiceCenterDetail> compsc = _repoCompSC.GetWithFilter(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], completed).ToList();
                if (compsc != null)
                {
                    compsc.ForEach(a => a.IsDelete = true);
                    _repoCompSC.UpdateRange(compsc, reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);
                }

                List<MstCompanyAndServiceCenterDetail> lstCompSc = new List<MstCompanyAndServiceCenterDetail>();
                foreach (CompanyServiceCentre i in lst)
                {
                    // Each row repeats the user's default company and default service centre.
                    var d = new MstCompanyAndServiceCenterDetail()
                    {
                        UserId = user.UserId,
                        Company = i.Company,
                        ServiceCenter = i.ServiceCenter,
                        DefaultCompany = objUsr.DefaultCompany,
                        DefaultServiceCenter = objUsr.DefaultServCenter,
                        IsDelete = false
                    };
                    // CreatedBy comes from the stored user row. When it is set, new links credit
                    // that creator with this edit's ModifiedOn time; otherwise they credit the
                    // editor and the posted ModifiedOn.
                    if (user.CreatedBy != null)
                    {
                        d.CreatedBy = user.CreatedBy;
                        d.CreatedOn = user.ModifiedOn ?? DateTime.UtcNow;
                    }
                    else
                    {
                        d.CreatedBy = objUsr.ModifiedBy;
                        d.CreatedOn = objUsr.ModifiedOn ?? DateTime.UtcNow;
                    }
                    lstCompSc.Add(d);
                }
                // An empty posted list still clears the old links above, which leaves the user
                // with no live company links.
                if (lstCompSc.Count > 0)
                {
                    _repoCompSC.InsertRange(lstCompSc, reqDictionary["TenantCode"]);
                }
                #endregion

                objUsr.UserId = user.UserId;

                #region Save User Role
                // Roles are replaced only when the post holds at least one role. A null or empty
                // list leaves the current roles untouched, unlike the company links.
                if (lstRole != null && lstRole.Count > 0)
                {
                    Expression<Func<MstUserRole, bool>> c = c => true;
                    c = c.And(x => x.UserId == user.UserId && x.IsDelete == false);
                    List<MstUserRole> repUser = _repoUserRole.GetWithFilter(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], c).ToList();
                    List<MstUserRole> newUsrRoleLst = new List<MstUserRole>();

                    if (repUser != null)
                    {
                        repUser.ForEach(a => a.IsDelete = true);
                        _repoUserRole.UpdateRange(repUser, reqDictionary["TenantCode"], reqDictionary["CurrentUser"]);
                    }

                    // Each posted role becomes a new row stamped with the current user and the
                    // current UTC time. Duplicate entries in the post produce duplicate rows.
                    lstRole.ForEach(x =>
                    {
                        var d = new MstUserRole()
                        {
                            UserId = user.UserId,
                            EditionId = x.EditionId,
                            RoleId = x.RoleId,
                            IsDelete = false,
                            CreatedBy = reqDictionary["CurrentUser"],
                            CreatedOn = DateTime.UtcNow
                        };
                        newUsrRoleLst.Add(d);
                    });

                    if (newUsrRoleLst.Count > 0)
                    {
                        _repoUserRole.InsertRange(newUsrRoleLst, reqDictionary["TenantCode"]);
                    }
                }
                #endregion

                #region Save Employee
                // Looks for an employee record matching the employee code and the default company.
                Expression<Func<MstEmployee, bool>> employee = c => true;
                employee = employee.And(x => x.EmployeeCode == user.EmployeeCode
                                        && x.Company == objUsr.DefaultCompany
                                        );
                var employeeRepo = _repoEmployee.GetWithFilter(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], employee)?.FirstOrDefault();

                // A record is added only when none exists and the local employee source returns
                // details, and the name is taken from the first match.
                if (employeeRepo == null)
                {
                    var empDetailsList = repo.GetEmployeeDetails(objUsr.TenantCode, user.EmployeeCode, objUsr.DefaultCompany, reqDictionary["CurrentUser"]);
                    if (empDetailsList != null && empDetailsList.Count > 0)
                    {
                        var emp = new MstEmployee()
                        {
                            EmployeeId = 0,
                            EmployeeCode = user.EmployeeCode,
                            Company = objUsr.DefaultCompany,
                            EmployeeName = empDetailsList.FirstOrDefault().EmployeeName,
                            CreatedBy = reqDictionary["CurrentUser"],
                            CreatedOn = DateTime.UtcNow
                        };
                        emp = _repoEmployee.Insert(emp, objUsr.TenantCode, reqDictionary["CurrentUser"]);
                    }
                }
                #endregion

                // Copies the saved values back, so that the caller sees what was stored, including
                // a UserName that may have been replaced by LoginName.
                objUsr.UserName = user.UserName;
                objUsr.EmployeeCode = user.EmployeeCode;
                objUsr.Culture = user.Culture;
                objUsr.TimeZone = user.TimeZone;
                objUsr.TechnicianType = user.TechnicianType;
                objUsr.Email = user.Email;
                objUsr.IsActive = user.IsActive;
                objUsr.IxberiaDistributerId = user.IxberiaDistributerId;
                objUsr.IxberiaUserId = user.IxberiaUserId;
                objUsr.MobileView = user.MobileView;
                objUsr.MobileDeviceToken = user.MobileDeviceToken;
                objUsr.MobileDeviceType = user.MobileDeviceType;
                objUsr.LastActivityDate = user.LastActivityDate;
                objUsr.CreatedOn = user.CreatedOn;
                objUsr.CreatedBy = user.CreatedBy;
                objUsr.ModifiedOn = user.ModifiedOn;
                objUsr.ModifiedBy = user.ModifiedBy;
                objUsr.Shift = Convert.ToString(Shift);
                objUsr.DefaultMenu = objUsr.DefaultMenu;
                objUsr.ErpDataLang = objUsr.ErpDataLang;

                // Resolves the URL of the default menu. It stays null when no active menu has that
                // code.
                Expression<Func<MstMenu, bool>> menu = c => true;
                menu = menu.And(x => x.MenuCode == user.DefaultMenu && x.IsActive == true);
                objUsr.DefaultMenuUrl = _repoMenu.GetWithFilter(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], menu)?.FirstOrDefault()?.Url;
                // Mirrors the stored user name.
                objUsr.ActualUserName = objUsr.UserName;

                if (isActiveLog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "");
                }
                return objUsr;
            }
            catch (Exception ex)
            {
                // Exception logging is checked on its own, independent of isActiveLog. Parameters
                // are serialized here only when methodInput is still empty.
                if (eService.Logging.NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = eService.Logging.NLogger.GetMethodParameters(System.Reflection.MethodBase.GetCurrentMethod(), reqDictionary);
                    }
                    var exData = eService.Logging.NLogger.GetSerializedData(ex, reqDictionary["CurrentUser"], string.Empty, string.Empty, string.Empty);
                    eService.Logging.NLogger.AddLogDetails(reqDictionary["TenantCode"], reqDictionary["CurrentUser"], System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, eService.Logging.LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exData);
                }
                // Rethrows with the original stack trace after logging.
                throw;
            }
        }

        /// <summary>
        /// Needs the dictionary keys TenantCode, UserId and NewPassword. A non-numeric UserId makes
        /// Convert.ToInt32 throw FormatException, and an unknown user results in no update and no
        /// error.
        /// </summary>
        public void UpdateNewPassword(Dictionary<string, string> reqDictionary)
        {
            try
            {
                var isActiveLog = NLogger.CheckEnableNLog(reqDictionary["TenantCode"], "api");
                if (isActiveLog)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), reqDictionary);
                    // Removes the first occurrence of the plain password from the logged
                    // parameters. For example, "...NewPassword: abc..." becomes "...NewPassword:
                    // ...". If the password is empty or not found, the whole input is blanked, so
                    // no parameters are logged.
                    var passwordIndex = string.IsNullOrEmpty(reqDictionary["NewPassword"]) ? -1 : methodInput.IndexOf(reqDictionary["NewPassword"]);
                    methodInput = passwordIndex >= 0 ? methodInput.Remove(passwordIndex, reqDictionary["NewPassword"].Length) : string.Empty;
                    // The user argument is empty because this method does not read CurrentUser.
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], "", System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }
                var encry = new Cryptography();
                MstUser mstUser = _repoUser.GetbyId(Convert.ToInt32(reqDictionary["UserId"]), reqDictionary["TenantCode"], string.Empty);
                if (mstUser != null)
                {
                    // Stores the Cryptography.Encrypt output, the same helper that SendUserMail
                    // uses for link parameters.
                    mstUser.Password = encry.Encrypt(reqDictionary["NewPassword"]);
                    _repoUser.Update(mstUser, Convert.ToInt32(reqDictionary["UserId"]), reqDictionary["TenantCode"], string.Empty);
                }

                if (isActiveLog)
                {
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, "");
                }
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(reqDictionary["TenantCode"], "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        // This uses the overload that takes no request dictionary.
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod());
                    }
                    var exData = NLogger.GetSerializedData(ex, string.Empty, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(reqDictionary["TenantCode"], string.Empty, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), exData);
                }
                throw;
            }
        }

        /// <summary>
        /// IsAD is compared to "true" exactly, which is case-sensitive. "true" picks template group
        /// 5 without a link; any other value picks group 3 with a link that carries the encrypted
        /// user id and tenant code.
        /// </summary>
        public void SendUserMail(string userId, string userName, string toMail, string link, string tenantCode, string IsAD)
        {
            string subject = string.Empty;
            string body = string.Empty;

            LocalRepository _repo = new LocalRepository(cs.SetContext(tenantCode));
            var listAppConfig = _repo.GetAllAppConfigDetails(tenantCode, "");

            List<TrnNotifTemplateSetup> rst = new List<TrnNotifTemplateSetup>();
            var cp = new Cryptography();
            try
            {
                if (IsAD == "true")
                {
                    rst = _repo.GetNotifTemplateSetupByFP(5, 1, tenantCode, userName);
                    // Keeps the default, non-summarized, non-deleted email templates whose
                    // SendToId is 1. The Type comparison ignores case, and the first match
                    // supplies the content.
                    List<TrnNotifTemplateSetup> a = rst.Where(
                        n => n.IsDefault == true
                        && n.IsSummarized == false
                        && n.SendToId == (short)1 //for user who has created
                        && n.IsDelete == false
                        && n.Type.ToLower() == "email")?.ToList();
                    if (a != null && a.Count() > 0)
                    {
                        // Line breaks in the subject are turned into spaces, because a mail
                        // subject must be a single line.
                        subject = (FillMailContent(a[0].Subject.Trim().Replace('\r', ' ').Replace('\n', ' '), string.Empty, string.Empty, userName)).Trim();
                        body = (FillMailContent(a[0].Body, string.Empty, string.Empty, userName)).Trim();
                    }
                }
                else
                {
                    rst = _repo.GetNotifTemplateSetupByFP(3, 1, tenantCode, userName);
                    List<TrnNotifTemplateSetup> a = rst.Where(
                        n => n.IsDefault == true
                        && n.IsSummarized == false
                        && n.SendToId == (short)1 //for user who has created
                        && n.IsDelete == false
                        && n.Type.ToLower() == "email")?.ToList();
                    if (a != null && a.Count() > 0)
                    {
                        // The link is built as the trimmed link plus
                        // "?userId=<enc>&customerCode=<enc>". UrlEncode keeps any reserved
                        // characters in the encrypted text intact in the query string.
                        body = (FillMailContent(a[0].Body, (link.Trim()) + "?userId=" + HttpUtility.UrlEncode(cp.Encrypt(userId.Trim())) + "&customerCode=" + HttpUtility.UrlEncode(cp.Encrypt(tenantCode.Trim())), string.Empty, userName)).Trim();
                        subject = (FillMailContent(a[0].Subject.Trim().Replace('\r', ' ').Replace('\n', ' '), string.Empty, string.Empty, userName)).Trim();
                    }
                }
                // Sends whenever any template was returned. If none passed the email filter, the
                // subject and body stay empty.
                if (rst != null && rst.Count() > 0)
                {
                    // The sender is the AdminEmailId setting, and a missing entry throws before
                    // any mail is built.
                    var adminEmailId = listAppConfig.Where(x => x.Key == "AdminEmailId").FirstOrDefault().Value;

                    MailMessage msgEmail = new MailMessage(adminEmailId, toMail)
                    {
                        Body = body,
                        IsBodyHtml = true,
                        Subject = subject
                    };
                    SendMail(msgEmail, tenantCode, "");
                }

            }
            catch (Exception ex)
            {
                // Rethrows unchanged, without logging.
                throw;
            }
        }


    }
}
