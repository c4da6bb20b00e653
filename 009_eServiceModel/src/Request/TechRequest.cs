/*
 * Carries a technician list query: company and service-centre filters, paging by PageIndex and
 * PageSize, a day count from FromDate, and text filters for skills, availability, location,
 * distance and shifts.
 */
using System;

namespace eService.Model.Request
{
    public class TechRequest
    {
        public string Company { get; set; }

        public string ServCntrlist { get; set; }

        public int PageIndex { get; set; }

        public int PageSize { get; set; }

        public int Days { get; set; }

        public DateTime FromDate { get; set; }

        public string View { get; set; }

        public string EmployeeImagePath { get; set; }

        public string Technician { get; set; }

        public string Foreman { get; set; }

        public string Skills { get; set; }

        /// <summary>
        /// AvailFromDate and AvailToDate are strings, unlike FromDate, so they stay unparsed here.
        /// </summary>
        public string AvailFromDate { get; set; }

        public string AvailToDate { get; set; }

        public string EmpLoc { get; set; }

        public string Distance { get; set; }

        public string TenantCode { get; set; }

        public string TechOrderBy { get; set; }

        public string CallFrom { get; set; }

        public string UserTimezone { get; set; }

        public string Shifts { get; set; }

        public string CurrentUser { get; set; }
    }
}
