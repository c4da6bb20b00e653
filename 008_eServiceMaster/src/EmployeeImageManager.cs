/*
 * Reads, uploads and deactivates employee photos, each live photo located by employee code,
 * company and service centre. Both reads filter live photo rows in the repository and then pass
 * them through ToViews. ToViews fetches the matching MstEmployee rows in one query and joins names
 * in memory by code and company. Name search therefore happens after that join, in memory, before
 * sorting and paging. Writes never remove rows: UploadImage overwrites the bytes of the live row
 * or inserts one, and DeleteImage only flips IsActive.
 */
using eService.Data.Local;
using eService.Data.Local.Models;
using eService.Logging;
using eService.Model.Master;
using Microsoft.Extensions.Caching.Distributed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace eService.Master
{
    /// <summary>
    /// The photos of the employees (MstEmployeeImage), one active row per employee, company and
    /// service centre; the employee's name comes from MstEmployee. A cleared photo stays as an
    /// inactive row, as UserManager and DeactivateServiceCenterManager leave them.
    /// </summary>
    public class EmployeeImageManager
    {
        private readonly GenericRepository<MstEmployeeImage> _repoEmployeeImage;
        private readonly GenericRepository<MstEmployee> _repoEmployee;
        private readonly IDistributedCache _distributedCache;
        /// <summary>
        /// This is an instance field shared by every method of one manager. The catch blocks reuse
        /// the text a trace step stored and build it only while the field is still empty.
        /// </summary>
        private string methodInput = string.Empty;
        private string source = "BAL";

        public EmployeeImageManager(GenericRepository<MstEmployeeImage> repoEmployeeImage, GenericRepository<MstEmployee> repoEmployee, IDistributedCache distributedCache)
        {
            _repoEmployeeImage = repoEmployeeImage;
            _repoEmployee = repoEmployee;
            _distributedCache = distributedCache;
            // The logger instance is not kept; the methods below call NLogger's static members.
            new NLogger(_distributedCache);
        }

        /// <summary>
        /// One page of the active photos of the company. serviceCenter is comma separated and may
        /// quote its codes (empty: all). search matches part of the employee name when searchType
        /// is "EmployeeName", otherwise part of the employee code (empty: all). sorting names an
        /// EmployeeImageView property (EmployeeCode when empty), sortOrder "desc" sorts descending;
        /// a page index or size of 0 gives every row. TotalCount holds the number before paging.
        /// </summary>
        public List<EmployeeImageView> GetEmployeeImages(string tenantCode, int pageIndex, int pageSize, string search, string sorting, string sortOrder, string company,
            string serviceCenter, string currentUser, string searchType)
        {
            try
            {
                // The && short-circuits, so the per-user check runs only when API logging is on
                // for the tenant.
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, pageIndex, pageSize, search, sorting, sortOrder, company, serviceCenter, currentUser, searchType);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // When serviceCenter is empty, the first test in the filter already passes and
                // scList is not consulted.
                List<string> scList = ListPaging.SplitServiceCenters(serviceCenter);
                // Only active photos of the exact company are loaded. ToList ends that query
                // before ToViews makes its own employee lookup.
                List<EmployeeImageView> images = ToViews(_repoEmployeeImage.GetWithFilter(tenantCode, currentUser, i => i.IsActive && i.Company == company
                    && (string.IsNullOrEmpty(serviceCenter) || scList.Contains(i.ServiceCenter))).ToList(), tenantCode, currentUser);
                // Search runs after ToViews because the name exists only once it is joined from
                // MstEmployee.
                if (!string.IsNullOrEmpty(search))
                {
                    // This is an ordinal, case-insensitive substring match, so search "ab" finds
                    // the codes "XAB1" and "ab22". Any searchType other than "EmployeeName", null
                    // included, searches the code.
                    images = images.Where(i => Convert.ToString(searchType == "EmployeeName" ? i.EmployeeName : i.EmployeeCode).Contains(search, StringComparison.OrdinalIgnoreCase)).ToList();
                }

                // The total is discarded here; the lambda lets SortAndPage write the count onto a
                // view instead. EmployeeCode is the fallback sort key.
                images = ListPaging.SortAndPage(images, sorting, nameof(EmployeeImageView.EmployeeCode), sortOrder, pageIndex, pageSize, (i, count) => i.TotalCount = count, out _);

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return images;
            }
            catch (Exception ex)
            {
                // Exception logging has its own tenant switch, independent of user tracing.
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), tenantCode, pageIndex, pageSize, search, sorting, sortOrder, company, serviceCenter, currentUser, searchType);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                // A bare throw rethrows with the original stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Stores each photo as the active photo of its employee, company and service centre
        /// (replacing the one there), by the user <paramref name="user"/>. Entries without an
        /// employee code or without image bytes are skipped. Returns the number stored.
        /// </summary>
        public int UploadImage(List<EmployeeImageView> employeeImages, string user, string tenantCode, string currentUser)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), employeeImages, user, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // Counts entries written, whether updated or inserted; skipped entries are not
                // counted.
                int saved = 0;
                // An entry needs a non-empty code and at least one image byte; others are skipped
                // without error, so the result can be lower than the list's length.
                foreach (EmployeeImageView view in employeeImages.Where(v => !string.IsNullOrEmpty(v.EmployeeCode) && v.Image != null && v.Image.Length > 0))
                {
                    // The lookup includes company and service centre, so the same employee can
                    // hold one live photo per service centre.
                    MstEmployeeImage image = _repoEmployeeImage.GetWithFilter(tenantCode, currentUser, i => i.IsActive && i.EmployeeCode == view.EmployeeCode && i.Company == view.Company
                        && i.ServiceCenter == view.ServiceCenter).FirstOrDefault();
                    if (image != null)
                    {
                        // Only the bytes and the modification pair change; the row keeps its id
                        // and stays active.
                        image.Image = view.Image;
                        // The user parameter is the name recorded on the row, while currentUser is
                        // what goes to the repository and to logging.
                        image.ModifiedBy = user;
                        image.ModifiedOn = DateTime.UtcNow;
                        _repoEmployeeImage.Update(image, image.EmpImageId, tenantCode, currentUser);
                    }
                    else
                    {
                        // A new row records only ModifiedBy and ModifiedOn as its audit values.
                        _repoEmployeeImage.Insert(new MstEmployeeImage
                        {
                            EmployeeCode = view.EmployeeCode,
                            Company = view.Company,
                            ServiceCenter = view.ServiceCenter,
                            Image = view.Image,
                            IsActive = true,
                            ModifiedBy = user,
                            ModifiedOn = DateTime.UtcNow
                        }, tenantCode, currentUser);
                    }
                    saved++;
                }

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                // The count covers all entries processed before returning; an exception part way
                // through goes to the catch instead.
                return saved;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), employeeImages, user, tenantCode, currentUser);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// Clears the photo: the row becomes inactive. Returns 1, or 0 when there is no active
        /// photo of that id.
        /// </summary>
        public int DeleteImage(int imageId, string user, string tenantCode, string currentUser)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), imageId, user, tenantCode, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                int result = 0;
                // Already inactive photos are not matched, so clearing the same id twice returns 0
                // the second time.
                MstEmployeeImage image = _repoEmployeeImage.GetWithFilter(tenantCode, currentUser, i => i.EmpImageId == imageId && i.IsActive).FirstOrDefault();
                if (image != null)
                {
                    // The row and its bytes stay; clearing only hides it from the IsActive filters
                    // that every read here applies.
                    image.IsActive = false;
                    image.ModifiedBy = user;
                    image.ModifiedOn = DateTime.UtcNow;
                    _repoEmployeeImage.Update(image, image.EmpImageId, tenantCode, currentUser);
                    result = 1;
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
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), imageId, user, tenantCode, currentUser);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>
        /// The active photo of the employee, within the company and service centre when they are
        /// given; without a photo, a view with the employee's code only.
        /// </summary>
        public EmployeeImageView GetEmployeeImage(string userId, string tenantCode, string employeeCode, string currentUser, string company, string serviceCenter)
        {
            try
            {
                bool isTrace = NLogger.CheckEnableNLog(tenantCode, "api") && NLogger.CheckUserTraceNLog(tenantCode, currentUser, LoggingConstants.CALL_FROM_AD);
                if (isTrace)
                {
                    // userId plays no part in the lookup; it reaches only the logged parameters.
                    methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), userId, tenantCode, employeeCode, currentUser, company, serviceCenter);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_START, source, methodInput);
                }

                // An empty company or service centre drops that condition, so several rows may
                // match, and FirstOrDefault takes the first in repository order. With none, the
                // fallback view carries only the code, so EmpImageId and Image keep their
                // defaults.
                EmployeeImageView image = ToViews(_repoEmployeeImage.GetWithFilter(tenantCode, currentUser, i => i.IsActive && i.EmployeeCode == employeeCode
                    && (string.IsNullOrEmpty(company) || i.Company == company) && (string.IsNullOrEmpty(serviceCenter) || i.ServiceCenter == serviceCenter)).ToList(), tenantCode, currentUser)
                    .FirstOrDefault() ?? new EmployeeImageView { EmployeeCode = employeeCode };

                if (isTrace)
                {
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_END, source);
                }
                return image;
            }
            catch (Exception ex)
            {
                if (NLogger.CheckExceptionNLog(tenantCode, "api"))
                {
                    if (methodInput == string.Empty)
                    {
                        methodInput = NLogger.GetMethodParameters(MethodBase.GetCurrentMethod(), userId, tenantCode, employeeCode, currentUser, company, serviceCenter);
                    }
                    string errorDetails = NLogger.GetSerializedData(ex, currentUser);
                    NLogger.AddLogDetails(tenantCode, currentUser, MethodBase.GetCurrentMethod().DeclaringType.Name + "." + MethodBase.GetCurrentMethod().Name, LoggingConstants.MSG_METHOD_EXCEPTION, source, methodInput, string.Empty, Convert.ToString(ex.Message), Convert.ToString(ex.StackTrace), errorDetails);
                }
                throw;
            }
        }

        /// <summary>The photos with the names of their employees (MstEmployee of the same company).</summary>
        private List<EmployeeImageView> ToViews(List<MstEmployeeImage> images, string tenantCode, string currentUser)
        {
            // Distinct codes keep the lookup list short, and the employee query runs once however
            // many photos there are.
            List<string> codes = images.Select(i => i.EmployeeCode).Distinct().ToList();
            // Employees are fetched by code only and narrowed to the photo's company in memory
            // below.
            List<MstEmployee> employees = _repoEmployee.GetWithFilter(tenantCode, currentUser, e => codes.Contains(e.EmployeeCode)).ToList();
            // An employee with the same code in another company is not used, and with no match
            // EmployeeName stays null. For example, a photo of E1 in company C2 takes only the
            // name of E1 in C2.
            return images.Select(i => new EmployeeImageView
            {
                EmpImageId = i.EmpImageId,
                EmployeeCode = i.EmployeeCode,
                EmployeeName = employees.Where(e => e.EmployeeCode == i.EmployeeCode && e.Company == i.Company).Select(e => e.EmployeeName).FirstOrDefault(),
                Company = i.Company,
                ServiceCenter = i.ServiceCenter,
                Image = i.Image,
                IsActive = i.IsActive,
                ModifiedBy = i.ModifiedBy,
                ModifiedOn = i.ModifiedOn
            }).ToList();
        }
    }
}
