/*
 * Sends mail through one of three channels chosen from tenant configuration, soft-deletes a user
 * together with their related records, and counts users. SendMail loads the tenant's configuration
 * list on a background task and picks Microsoft Graph when modern auth is on; otherwise it queues
 * the mail through a stored procedure or sends it over SMTP. DeleteUser flags the user as deleted,
 * then flags their company and service-center links and their roles, and deactivates their
 * employee image, each through its own repository. Both methods share the class's methodInput and
 * source fields for logging, and they rethrow after logging.
 */
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Model;
using eService.Model.Master;
using eService.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.Graph.Users.Item.SendMail;
using Azure.Identity;
using System.Linq.Expressions;
using ViewModel = eService.Model;
using eService.Data.Common;
using System.Data;
using System.Data.Common;
using eService.Data.ERP;
using System.Reflection;
using eService.Logging;
using System.Text.Json;

namespace eService.Master
{
    public partial class UserManager
    {
        /// <summary>
        /// Returns as soon as the work is queued with Task.Run; the task is not awaited, so the
        /// mail is sent later, and errors raised inside it belong to the task rather than to this
        /// method's caller.
        /// </summary>
        public void SendMail(MailMessage objMailMsg, string tenantCode, string currentUser = "")
        {
            try
            {
                Task.Run(() =>
                {
                    // The repository is built inside the task from the tenant's context, so
                    // configuration lookups run on the background thread.
                    LocalRepository _repo = new LocalRepository(cs.SetContext(tenantCode));
                    List<MstApplicationConfiguration> lstConfig = _repo.GetAllAppConfigDetails(tenantCode);
                    // Every configuration lookup below expects its key to be present for the
                    // tenant; Convert.ToBoolean accepts "true" in any letter case here.
                    if (Convert.ToBoolean(lstConfig.Where(x => x.Key == "IsSMTPModernAuth").FirstOrDefault().Value))
                    {
                        // The admin address is the Graph mailbox the message is sent from, and
                        // with SaveToSentItems set it is also where the copy is saved.
                        string adminMail = lstConfig.Where(x => x.Key == "AdminEmailId").FirstOrDefault().Value;

                        // The app registration for the default SMTP service supplies the tenant,
                        // client id and secret for the client-credentials sign-in below.
                        AzureADConfiguration aad = _repo.GetAzureServiceSetup(tenantCode, currentUser, AppEnums.DefaultSMTPService);

                        string tenantId = aad.TenantID;
                        string appId = aad.ClientID;
                        string clientSecret = aad.ClientSecretValue;

                        var credential = new ClientSecretCredential(tenantId, appId, clientSecret);

                        var client = new GraphServiceClient(credential);

                        try
                        {
                            // Only the subject, the HTML body and the To addresses are carried
                            // over; CC, BCC, attachments and the From address of the MailMessage
                            // are not mapped.
                            var message = new Message
                            {
                                Subject = objMailMsg.Subject,
                                Body = new ItemBody
                                {
                                    ContentType = BodyType.Html,
                                    Content = objMailMsg.Body,
                                },
                                ToRecipients = objMailMsg.To.Select(to => new Recipient
                                {
                                    EmailAddress = new EmailAddress
                                    {
                                        Address = to.Address
                                    }
                                }).ToList()
                            };

                            var saveToSentItems = true;

                            client.Users[adminMail]
                                 .SendMail
                                 .PostAsync(new SendMailPostRequestBody { Message = message, SaveToSentItems = saveToSentItems });
                        }
                        catch (Exception ex)
                        {
                            #region Exception Logging.
                            // The exception is logged only when exception logging is enabled for
                            // the tenant's api channel, and it is rethrown afterwards either way.
                            if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                            {
                                // Parameters are serialized only if an earlier log entry has not
                                // already filled the shared methodInput field.
                                if (methodInput == string.Empty)
                                {
                                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), objMailMsg, tenantCode, currentUser);
                                }

                                var serializedData = NLogger.GetSerializedData(ex, currentUser, string.Empty, string.Empty, string.Empty);

                                NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                            }
                            #endregion
                            throw;
                        }
                    }
                    else
                    {
                        // Unlike the modern-auth flag, this is an exact string match, so a value
                        // of "True" falls through to direct SMTP.
                        if (lstConfig.Where(x => x.Key == "UseEToolsJob").FirstOrDefault().Value == "true")
                        {
                            // Instead of sending, the mail is written as a row to the eTools
                            // database, and the send is left to whatever reads that table.
                            DBHelper dbhelper = new DBHelper(new TenantHelper().GetTenantData(tenantCode), DBHelper.DatabaseType.etools);
                            // The To and From collections are stored as strings
                            // (MailAddressCollection gives a comma-separated list), and IsBodyHtml
                            // is always saved as true, whatever the message says.
                            List<DbParameter> lstParam = new List<DbParameter>() { dbhelper.GetParameter(DBParameter.NotificationType, AppEnums.NotificationType), dbhelper.GetParameter(DBParameter.Vendor, AppEnums.Vendor), dbhelper.GetParameter(DBParameter.CreatedDate, DateTime.UtcNow), dbhelper.GetParameter(DBParameter.Subject, objMailMsg.Subject), dbhelper.GetParameter(DBParameter.Body, objMailMsg.Body), dbhelper.GetParameter(DBParameter.NotificationTO, Convert.ToString(objMailMsg.To)), dbhelper.GetParameter(DBParameter.ApplicationName, AppEnums.ApplicationName), dbhelper.GetParameter(DBParameter.TenantCode, tenantCode), dbhelper.GetParameter(DBParameter.NotificationFrom, Convert.ToString(objMailMsg.From)), dbhelper.GetParameter(DBParameter.IsBodyHtml, true), dbhelper.GetParameter(DBParameter.Priority, AppEnums.Priority) };
                            dbhelper.ExecuteNonQuery(DBProperty.SaveEmailInEtools, lstParam, CommandType.StoredProcedure);
                        }
                        else
                        {
                            // The SMTP path is taken only when modern auth is off and the eTools
                            // job is not enabled.
                            SmtpClient client = new SmtpClient(lstConfig.Where(x => x.Key == "SMTPServer").FirstOrDefault().Value);
                            // SSL is turned on only for the exact value "true"; any other value,
                            // such as "True", leaves it off.
                            if (lstConfig.Where(x => x.Key == "IsSSL").FirstOrDefault().Value == "true")
                            {
                                client.EnableSsl = true;
                            }
                            else
                            {
                                client.EnableSsl = false;
                            }
                            client.Port = Convert.ToInt32(lstConfig.Where(x => x.Key == "SMTPPort").FirstOrDefault().Value);
                            client.Credentials = new System.Net.NetworkCredential(lstConfig.Where(x => x.Key == "SMTPAuthUser").FirstOrDefault().Value, lstConfig.Where(x => x.Key == "SMTPAuthPwd").FirstOrDefault().Value);

                            // Send is synchronous, but because it runs on the background task, the
                            // caller is not blocked.
                            client.Send(objMailMsg);
                        }
                    }
                });
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Performs a soft delete: rows are flagged and updated rather than removed, and deleteDate
        /// is parsed with Convert.ToDateTime under the current culture.
        /// </summary>
        public void DeleteUser(int userId, string tenantCode, string deleteDate, string currentUser)
        {
            try
            {
                // Computed once, so the start entry and the end entry are written under the same
                // condition even if logging settings change during the call.
                bool isCallFromAD = NLogger.CheckEnableNLog(tenantCode, "api")
                                        && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                #region Method Logging
                if (isCallFromAD)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), userId, tenantCode, deleteDate, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                #endregion

                string empCode = string.Empty;
                // The user is loaded first because its EmployeeCode is needed later to find the
                // employee image.
                MstUser user = _repoUser.GetbyId(userId, tenantCode, currentUser);
                if (user != null)
                {
                    user.IsDelete = true;
                    user.DeletedDate = Convert.ToDateTime(deleteDate);
                    empCode = user.EmployeeCode;

                    _repoUser.Update(user, user.UserId, tenantCode, currentUser);
                }

                Expression<Func<MstCompanyAndServiceCenterDetail, bool>> func;

                // The filter starts from an always-true predicate, and the user-id condition is
                // joined onto it.
                func = c => true;
                func = func.And(x => x.UserId == user.UserId);
                List<MstCompanyAndServiceCenterDetail> lstUserCompSC = _repoCompSC.GetWithFilter(tenantCode, currentUser, func).ToList();
                if (lstUserCompSC != null)
                {
                    foreach (var item in lstUserCompSC)
                    {
                        item.IsDelete = true;
                        item.ModifiedOn = DateTime.UtcNow;
                        item.ModifiedBy = currentUser;
                    }
                    // All of the user's company and service-center links are saved in one
                    // UpdateRange call after they are flagged in memory.
                    _repoCompSC.UpdateRange(lstUserCompSC, tenantCode, currentUser);
                }

                Expression<Func<MstUserRole, bool>> funcUserRole;
                funcUserRole = c => true;
                funcUserRole = funcUserRole.And(x => x.UserId == user.UserId);
                // Every role assignment for the user is flagged deleted with the same audit fields
                // and saved in a single batch.
                List<MstUserRole> lstUserRole = _repoUserRole.GetWithFilter(tenantCode, currentUser, funcUserRole).ToList();
                if (lstUserRole != null)
                {
                    foreach (var item in lstUserRole)
                    {
                        item.IsDelete = true;
                        item.ModifiedOn = DateTime.UtcNow;
                        item.ModifiedBy = currentUser;
                    }
                    _repoUserRole.UpdateRange(lstUserRole, tenantCode, currentUser);
                }

                Expression<Func<MstEmployeeImage, bool>> funcEmpImg;
                funcEmpImg = c => true;
                funcEmpImg = funcEmpImg.And(x => x.EmployeeCode == empCode);
                
                // Only the first image that matches the employee code is deactivated; the
                // null-conditional guards against a null result from GetWithFilter.
                MstEmployeeImage empImg = _repoEmployeeImage.GetWithFilter(tenantCode, currentUser, funcEmpImg)?.FirstOrDefault();
                if (empImg != null)
                {
                    // The image is marked inactive rather than deleted, so it uses a different
                    // flag from the other records.
                    empImg.IsActive = false;
                    empImg.ModifiedBy = currentUser;
                    empImg.ModifiedOn = DateTime.UtcNow;
                    _repoEmployeeImage.Update(empImg, empImg.EmpImageId, tenantCode, currentUser);
                }

                #region Method Logging
                // The end entry is written only on success; a failure goes to the exception log
                // below instead.
                if (isCallFromAD)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Exception Logging
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // If the start entry already captured the parameters, they are reused rather
                    // than serialized again.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), userId, tenantCode, deleteDate, currentUser);
                    }

                    var serializedData = NLogger.GetSerializedData(ex, currentUser, string.Empty, string.Empty, string.Empty);

                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), serializedData);
                }
                #endregion
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Returns whatever count the user repository reports for the tenant.
        /// </summary>
        public int GetCount(string tenantCode)
        {
            try
            {
                int result = _repoUser.GetCount(tenantCode);
                return result;
            }
            catch (Exception)
            {
                // Rethrows unchanged, so the caller sees repository errors as they are.
                throw;
            }
        }        
    }
}
