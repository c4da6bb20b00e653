/*
 * Carries the filters for a technician report: tenant and company, a service-centre list string, a
 * FromDate to ToDate range, and text options for report type, aging, ordering and status.
 */
using System;

namespace eService.Model.Report
{
    public class TechnicianReportReq
    {
        public string TenantCode { get; set; }

        public string Company { get; set; }

        public string ServCntrlist { get; set; }

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public string Foreman { get; set; }

        public string ReportType { get; set; }

        public string AgingBy { get; set; }

        public string OrderBy { get; set; }

        public string WhereClause { get; set; }

        public string CurrentUser { get; set; }
        /// <summary>
        /// AgingInDays is a string, not a number, so the code reading it must parse it.
        /// </summary>
        public string AgingInDays { get; set; }
        public string Status { get; set; }
        public string TimeZone { get; set; }

        public string DisplayMonthlyOrder { get; set; }
    }
}
