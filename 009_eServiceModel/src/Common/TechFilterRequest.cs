/*
 * Carries one technician search: a start date with a day count and page index, the company and a
 * service center list string, filter criteria, sort data and view options.
 */
using System;

namespace eService.Model.Common
{
    public class TechFilterRequest
    {
        public DateTime FromDate { get; set; }
        public int Days { get; set; }
        public int PageIndex { get; set; }
        public string Company { get; set; }
        /// <summary>
        /// Most criteria here, including Distance and SetAsDef, are strings that the receiver must
        /// parse. Unlike in TechFilterAllData, they start null.
        /// </summary>
        public string ServCntrlist { get; set; }
        public string CallFrom { get; set; }
        public string Technician { get; set; }
        public string Foreman { get; set; }
        public string Skills { get; set; }
        public string Shifts { get; set; }
        public string AvailFromDate { get; set; }
        public string AvailToDate { get; set; }
        public string Distance { get; set; }
        public string EmpLoc { get; set; }
        public string LocChk { get; set; }
        public string SetAsDef { get; set; }
        public string Sort { get; set; }
        public string SortHtml { get; set; }
        public string ViewType { get; set; }
        public string ResourceCompactView { get; set; }
    }
}
