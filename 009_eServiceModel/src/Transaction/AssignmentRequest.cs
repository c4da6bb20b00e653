/*
 * Carries one assignment request: the company, service center, work order and its segments, plus
 * the technician, device, language and flag values.
 */
using System;

namespace eService.Model.Transaction
{
    public class AssignmentRequest
    {
        public string CompanyNo { get; set; }
        public string ServiceCenterCode { get; set; }
        public string WorkOrderNo { get; set; }
        /// <summary>
        /// Segment numbers are passed as strings in an array, which is null until set.
        /// </summary>
        public string[] Segments { get; set; }
        public string TimeZone { get; set; }
        public string TechnicianCode { get; set; }
        public string DeviceType { get; set; }
        public string DeviceToken { get; set; }
        public string CreatedBy { get; set; }
        public string Source { get; set; }
        public string ErpDataLang { get; set; }
        /// <summary>
        /// These flags are typed as strings rather than bool, so their values are not checked here.
        /// </summary>
        public string SendNotification { get; set; }
        public string IsStandardAlloc { get; set; }
        public string TenantCode { get; set; }
    }
}
