/*
 * Carries the settings for one order list query: paging, search text, sorting, grouping, view and
 * date filters, plus optional advanced search and default set-up objects. It has no constructor or
 * logic, so each value is whatever the caller assigns. Reference properties stay null and value
 * types keep their defaults until set.
 */
using eService.Model.Transaction;
using System;
using System.Collections.Generic;

namespace eService.Model.Common
{
    public class SORequest
    {
        public string Company { get; set; }
        public string ServCntrlist { get; set; }
        /// <summary>
        /// Both default to 0 when not assigned.
        /// </summary>
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public string GlobalSearch { get; set; }
        public string Sorting { get; set; }
        /// <summary>
        /// These on/off style options are strings, while ShowAlarms, DoAdvSort and SetAsDefault are
        /// bools.
        /// </summary>
        public string IsAutoWorkProgress { get; set; }
        public string ShowOpenOrders { get; set; }
        public int Days { get; set; }
        /// <summary>
        /// Defaults to DateTime.MinValue if never set.
        /// </summary>
        public DateTime FromDate { get; set; }
        public string View { get; set; }
        public string EmployeeImagePath { get; set; }
        public string TenantCode { get; set; }
        public string CallFrom { get; set; }
        /// <summary>
        /// Null unless assigned; nothing here creates it.
        /// </summary>
        public ESlateAdvancedSearch AdvancedSearch { get; set; }
        public string ShowRelatedOrders { get; set; }
        public string CurrentYear { get; set; }
        public string FetchDataFromStaging { get; set; }
        public string SortBy { get; set; }
        public string SortOrder { get; set; }
        public string GroupBy { get; set; }
        public string SortAdvLst { get; set; }
        public DefaultAdvSetUp AdvDefSetup { get; set; }
        public bool SetAsDefault { get; set; }
        public string CurrentPanel { get; set; }
        public bool ShowAlarms { get; set; }
        public bool DoAdvSort { get; set; }
        public string CurrentUser { get; set; }
        public string TimeZone { get; set; }
        /// <summary>
        /// Not created by any constructor, so it is null until a caller assigns a list.
        /// </summary>
        public List<ColumnUserCustomize> userSortNotif { get; set; }
    }
}
