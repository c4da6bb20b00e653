/*
 * Turns stored OTP recipient rows into display models and applies batched inserts, updates and
 * deletes sent back as JSON. GetOTPUsers reads the rows returned by the OTP repository for the
 * tenant, decrypts email and phone, and attaches the undeleted super admins to the first returned
 * item. UpdateOTPUsers encrypts incoming email and phone before writing, and finds existing rows
 * by comparing encrypted text, so reads and writes both go through the same Cryptography encrypt
 * and decrypt pair. Both methods share the methodInput field, which holds the traced parameter
 * text so the exception handler can reuse it instead of rebuilding it.
 */
using eService.Common;
using eService.Data.Common;
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Master;
using Newtonsoft.Json;
using System.Linq.Expressions;
using System.Reflection;

namespace eService.Master
{
    public class OTPUserManager
    {
        /// <summary>
        /// Repository for OTP recipient rows; both methods read and write through it, passing the
        /// tenant code of the call.
        /// </summary>
        private GenericRepository<MstOTPUserDetails> _repoOTPUserDetails;
        private GenericRepository<MstUser> _repoUser;
        private ConnectionSetting cs = new ConnectionSetting();
        /// <summary>
        /// Set by the method start trace and reused by the catch blocks; as an instance field it
        /// keeps its value from an earlier call on the same object.
        /// </summary>
        private string methodInput = string.Empty;
        /// <summary>
        /// Source label passed to every log entry written by this class.
        /// </summary>
        private string source = "BAL";

        public OTPUserManager(GenericRepository<MstOTPUserDetails> repoOTPUserDetails, GenericRepository<MstUser> repoUser)
        {
            try
            {
                _repoOTPUserDetails = repoOTPUserDetails;
                _repoUser = repoUser;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns at least one item: one per stored row, or a single empty placeholder when the
        /// repository returns none. Example: two stored rows give two items, and only the first of
        /// them gets the super admin names in SuperUsers.
        /// </summary>
        public List<OTPUserDetails> GetOTPUsers(string tenantCode, string currentUser)
        {
            List<OTPUserDetails> oTPUserDetails = new List<OTPUserDetails>();

            try
            {
                // Method tracing runs only when API logging is enabled for the tenant and tracing
                // is turned on for this user.
                bool enableTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (enableTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, $"{MethodBase.GetCurrentMethod().DeclaringType.Name}.{MethodBase.GetCurrentMethod().Name}", LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                var otpuserList = _repoOTPUserDetails.Get(tenantCode, currentUser);
                // A null or empty result goes to the else branch, which adds the placeholder item.
                if (otpuserList != null && otpuserList.ToList().Count > 0)
                {
                    // One Cryptography instance decrypts every row's email and phone.
                    Cryptography cryptography = new Cryptography();
                    foreach (MstOTPUserDetails otpUser in otpuserList)
                    {
                        // A null phone maps to an empty string, while email goes to Decrypt
                        // without a null check.
                        OTPUserDetails newOtpUser = new OTPUserDetails()
                        {
                            OTPUserDetailId = otpUser.OTPUserDetailId,
                            Email = cryptography.Decrypt(otpUser.Email),
                            Phone = otpUser.Phone != null ? cryptography.Decrypt(otpUser.Phone) : string.Empty,
                            IsActive = otpUser.IsActive,
                            CreatedOn = otpUser.CreatedOn,
                            CreatedBy = otpUser.CreatedBy,
                            TenantCode = tenantCode,
                            UserName = otpUser.UserName,
                            SuperUsers = new List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem>() // -- to assign other super user
                        };


                        oTPUserDetails.Add(newOtpUser);
                    }
                }
                else
                {
                    // Placeholder item with only an empty SuperUsers list, so callers still
                    // receive the super admin choices when no OTP rows exist.
                    OTPUserDetails newOtpUser = new OTPUserDetails()
                    {
                        SuperUsers = new List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem>() // -- to assign other super user
                    };

                    oTPUserDetails.Add(newOtpUser);
                }

                // -- Tag super user list in SuperUsers
                Expression<Func<MstUser, bool>> predicate = c => true;

                // -- Super Admin can't delete another Super Admin
                predicate = PredicateBuilder.And(PredicateBuilder.True<MstUser>(), x => x.IsDelete == false && x.IsSuperAdmin == true);

                // The filter keeps users that are not deleted and are flagged super admin; And
                // with True leaves only that condition in effect. Each option uses the user name
                // as both its text and its value.
                List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> userList = _repoUser.GetWithFilter(tenantCode, currentUser, predicate).ToList()
                    .Select(u => new Microsoft.AspNetCore.Mvc.Rendering.SelectListItem
                    {
                        Text = u.UserName,
                        Value = u.UserName

                    }).ToList();

                // FirstOrDefault cannot return null here because both branches above add at least
                // one item; only that first item carries the super admin names.
                oTPUserDetails.FirstOrDefault().SuperUsers.AddRange(userList);

                if (enableTrace)
                    NLogger.AddLogDetails(tenantCode, currentUser, $"{MethodBase.GetCurrentMethod().DeclaringType.Name}.{MethodBase.GetCurrentMethod().Name}", LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");
                return oTPUserDetails;
            }
            catch (Exception ex)
            {
                // Exceptions are logged only when exception logging is enabled for the tenant, and
                // are then rethrown unchanged.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    // Parameter text is rebuilt only when the trace path did not already set it.
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, currentUser);
                    }
                    var json = NLogger.GetSerializedData(ex, currentUser, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(tenantCode, currentUser, $"{MethodBase.GetCurrentMethod().DeclaringType.Name}.{MethodBase.GetCurrentMethod().Name}", LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), json);
                }
                throw;
            }
        }

        /// <summary>
        /// Expects the keys UserName, TenantCode, newOTPUserList, updateOTPUserList and
        /// deleteOTPUserList, with the three list values as JSON strings. Returns
        /// "inserted|updated|deleted"; for example two new rows, one update that matched, one that
        /// did not, and one deleted row give "3|1|1".
        /// </summary>
        public string UpdateOTPUsers(Dictionary<string, object> dictionary)
        {
            // These two reads sit outside the try, so a missing key throws KeyNotFoundException
            // without an exception log entry.
            string username = dictionary["UserName"].ToString();
            string tenantCode = dictionary["TenantCode"].ToString();

            try
            {
                bool enableTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, username, LoggingConstants.CALL_FROM_AD);
                if (enableTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary);
                    NLogger.AddLogDetails(tenantCode, username, $"{MethodBase.GetCurrentMethod().DeclaringType.Name}.{MethodBase.GetCurrentMethod().Name}", LoggingConstants.MSG_METHOD_START, source, methodInput, "", "", "", "");
                }
                // All three lists are deserialized before any write, so malformed JSON in any of
                // them stops the method with nothing saved.
                List<OTPUserDetails> newOTPUserList = JsonConvert.DeserializeObject<List<OTPUserDetails>>(dictionary["newOTPUserList"].ToString());
                List<OTPUserDetails> updateOTPUserList = JsonConvert.DeserializeObject<List<OTPUserDetails>>(dictionary["updateOTPUserList"].ToString());
                List<string> deleteOTPUserList = JsonConvert.DeserializeObject<List<string>>(dictionary["deleteOTPUserList"].ToString());
                int inserted = 0;
                int updated = 0;
                int deleted = 0;
                var generatePassword = new Cryptography();
                string result;

                #region -- New
                // The check needs only one entry with an email; the loop then converts every entry
                // in the list.
                if (newOTPUserList.Where(x => x.Email != null).ToList().Count > 0)
                {
                    List<MstOTPUserDetails> newOTPUsers = new List<MstOTPUserDetails>();
                    for (int i = 0; i < newOTPUserList.Count; i++)
                    {
                        MstOTPUserDetails user = new MstOTPUserDetails();
                        user.Email = generatePassword.Encrypt(newOTPUserList[i].Email);
                        // A null phone is stored as an empty string rather than encrypted.
                        user.Phone = newOTPUserList[i].Phone != null ? generatePassword.Encrypt(newOTPUserList[i].Phone) : string.Empty;
                        user.IsActive = newOTPUserList[i].IsActive;
                        user.UserName = newOTPUserList[i].UserName;
                        user.CreatedBy = username;
                        user.CreatedOn = DateTime.UtcNow;
                        newOTPUsers.Add(user);
                        inserted++;
                    }
                    // All new rows are written in one InsertRange call after the loop, while
                    // inserted counts them one by one.
                    _repoOTPUserDetails.InsertRange(newOTPUsers, tenantCode);
                }

                #endregion




                #region -- Update
                // Same gate as the new block: one entry with an email lets the loop process the
                // whole list.
                if (updateOTPUserList.Where(x => x.Email != null).ToList().Count > 0)
                {
                    List<MstOTPUserDetails> updateOTPUsers = new List<MstOTPUserDetails>();

                    for (int i = 0; i < updateOTPUserList.Count; i++)
                    {
                        // The repository is queried again for each entry. The match uses the
                        // encrypted ExistingEmail, so a row is found only when Encrypt returns the
                        // same text that was stored, and the user name must also match.
                        var existOTPUsers = _repoOTPUserDetails.Get(tenantCode, username)
                            .FirstOrDefault(x => x.Email == generatePassword.Encrypt(updateOTPUserList[i].ExistingEmail) && x.UserName == updateOTPUserList[i].UserName);

                        // Entries with no matching row are inserted on the spot and counted as
                        // inserted, not as updated.
                        if (existOTPUsers != null)
                        {
                            existOTPUsers.Email = generatePassword.Encrypt(updateOTPUserList[i].Email);
                            existOTPUsers.Phone = updateOTPUserList[i].Phone != null ? generatePassword.Encrypt(updateOTPUserList[i].Phone) : string.Empty;
                            existOTPUsers.IsActive = updateOTPUserList[i].IsActive;
                            existOTPUsers.UserName = updateOTPUserList[i].UserName;
                            existOTPUsers.ModifiedBy = username;
                            existOTPUsers.ModifiedOn = DateTime.UtcNow;
                            updateOTPUsers.Add(existOTPUsers);
                            updated++;
                        }
                        else
                        {
                            MstOTPUserDetails newOTPUsers = new MstOTPUserDetails();
                            newOTPUsers.Email = generatePassword.Encrypt(updateOTPUserList[i].Email);
                            newOTPUsers.Phone = updateOTPUserList[i].Phone != null ? generatePassword.Encrypt(updateOTPUserList[i].Phone) : string.Empty;
                            newOTPUsers.IsActive = updateOTPUserList[i].IsActive;
                            newOTPUsers.UserName = updateOTPUserList[i].UserName;
                            newOTPUsers.CreatedBy = username;
                            newOTPUsers.CreatedOn = DateTime.UtcNow;
                            _repoOTPUserDetails.Insert(newOTPUsers, tenantCode, username);
                            inserted++;
                        }
                    }

                    // Matched rows are saved together in one UpdateRange call after the loop;
                    // unmatched ones were already inserted one at a time above.
                    _repoOTPUserDetails.UpdateRange(updateOTPUsers, tenantCode, username);
                }

                #endregion

                #region -- Delete
                // Built before the deletes so that the deleted count can be appended last.
                result = inserted.ToString() + "|" + updated.ToString();

                for (int i = 0; i < deleteOTPUserList.Count; i++)
                {
                    // Each delete entry is "email|username"; an entry without a pipe makes
                    // deleteRoles[1] throw IndexOutOfRangeException.
                    string[] deleteRoles = deleteOTPUserList[i].Split('|');
                    // Matches rows whose stored email contains the encrypted email and whose user
                    // name equals the second part. All matches for one entry are removed together
                    // and added to the deleted count.
                    var deleteRole = _repoOTPUserDetails.Get(tenantCode, username).Where(x => x.Email.Contains(generatePassword.Encrypt((deleteRoles[0].ToString())))
                                                            && x.UserName == deleteRoles[1]).ToList();
                    if (deleteRole != null)
                    {
                        _repoOTPUserDetails.DeleteRange(deleteRole, tenantCode);
                        deleted += deleteRole.Count;
                    }
                }

                #endregion

                result += "|" + deleted.ToString();

                if (enableTrace)
                    NLogger.AddLogDetails(tenantCode, username, $"{MethodBase.GetCurrentMethod().DeclaringType.Name}.{MethodBase.GetCurrentMethod().Name}", LoggingConstants.MSG_METHOD_END, source, "", "", "", "", "");

                // Three counts joined by pipes, for example "0|2|0" when two rows were updated and
                // nothing was inserted or deleted.
                return result;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), dictionary);
                    }
                    var json = NLogger.GetSerializedData(ex, username, string.Empty, string.Empty, string.Empty);
                    NLogger.AddLogDetails(tenantCode, username, $"{MethodBase.GetCurrentMethod().DeclaringType.Name}.{MethodBase.GetCurrentMethod().Name}", LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, "", Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), json);
                }
                throw;
            }
        }
    }
}
