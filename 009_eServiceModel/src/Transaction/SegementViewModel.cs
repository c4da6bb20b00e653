using eService.Model.Common;
using eService.Model.Staging;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;

namespace eService.Model.Transaction
{
    /// <summary>
    /// View model for the segment grid screen, carrying paging, columns, sorting, filters and
    /// culture-specific labels. The nullable alarm filters use null to mean no filter on that
    /// colour.
    /// </summary>
    public class SegementViewModel
    {
        /// <summary>
        /// Gets or sets the list of companies.
        /// </summary>
        public IEnumerable<string> companyList { get; set; }
        /// <summary>
        /// Gets or sets the list of service centers.
        /// </summary>
        public IEnumerable<string> servCenterList { get; set; }
        /// <summary>
        /// Gets or sets the pager object.
        /// </summary>
        public Pager pager { get; set; }
        /// <summary>
        /// Gets or sets the list of service order segments.
        /// </summary>
        public IEnumerable<ServiceOrderSegment> serviceOrderSegment { get; set; }
        /// <summary>
        /// Gets or sets the list of work orders.
        /// </summary>
        public IEnumerable<string> workOrder { get; set; }
        /// <summary>
        /// Gets or sets the current date.
        /// </summary>
        public DateTime CurrentDate { get; set; }
        /// <summary>
        /// Gets or sets the list of user column customizations for notifications.
        /// </summary>
        public List<ColumnUserCustomize> listUserColumnNotif { get; set; }
        /// <summary>
        /// Gets or sets the list of user column customizations for segment headers.
        /// </summary>
        public List<ColumnUserCustomize> listUserColumnSegHeader { get; set; }
        /// <summary>
        /// Gets or sets the list of user column customizations for segment details.
        /// </summary>
        public List<ColumnUserCustomize> listUserColumnSegDetails { get; set; }
        /// <summary>
        /// Gets or sets whether to auto-refresh work progress.
        /// </summary>
        public bool IsAutoWorkProgress { get; set; }
        /// <summary>
        /// Gets or sets the advanced search criteria.
        /// </summary>
        public ESlateAdvancedSearch AdvancedSearch { get; set; }
        /// <summary>
        /// Gets or sets the sorting field.
        /// </summary>
        public string SortBy { get; set; }
        /// <summary>
        /// Gets or sets the sorting order (asc/desc).
        /// </summary>
        public string SortOrder { get; set; }
        /// <summary>
        /// Gets or sets the grouping field.
        /// </summary>
        public string GroupBy { get; set; }
        /// <summary>
        /// Gets or sets whether the advanced search is applied.
        /// </summary>
        public bool IsAdvSearchApplied { get; set; }
        /// <summary>
        /// Gets or sets the list of segment statuses.
        /// </summary>
        public List<SelectListItem> StatusList { get; set; }
        /// <summary>
        /// Gets or sets the list of advanced sortable columns.
        /// </summary>
        public List<SrtAdvFilterList> AdvSortList { get; set; }
        /// <summary>
        /// Gets or sets whether alarms should be shown.
        /// </summary>
        public bool ShowAlarms { get; set; }
        /// <summary>
        /// Gets or sets whether the alarm is red (true), not red (false) or all (null).
        /// </summary>
        public bool? IsRedAlarm { get; set; }
        /// <summary>
        /// Gets or sets whether the alarm is yellow (true), not yellow (false) or all (null).
        /// </summary>
        public bool? IsYellowAlarm { get; set; }
        /// <summary>
        /// Gets or sets whether the alarm is green (true), not green (false) or all (null).
        /// </summary>
        public bool? IsGreenAlarm { get; set; }
        /// <summary>
        /// Gets or sets the list of notification columns for user customization.
        /// </summary>
        public List<ColumnUserCustomize> listNotification { get; set; }
        /// <summary>
        /// Gets or sets the URL to view the ERP Segment.
        /// </summary>
        public string ViewERPSegURL { get; set; }
        /// <summary>
        /// Gets or sets the sort by value for the current culture.
        /// </summary>
        public string cultureSortBy { get; set; }
        /// <summary>
        /// Gets or sets the Then by value for the current culture.
        /// </summary>
        public string cultureThenBy { get; set; }
        /// <summary>
        /// Gets or sets the Sort Asc value for the current culture.
        /// </summary>
        public string cultureSortAsc { get; set; }
        /// <summary>
        /// Gets or sets the Sort Desc value for the current culture.
        /// </summary>
        public string cultureSortDesc { get; set; }
        /// <summary>
        /// Gets or sets the culture Code.
        /// </summary>
        public string cultureCode { get; set; }
        /// <summary>
        /// Gets or sets the culture Name.
        /// </summary>
        public string cultureName { get; set; }
        /// <summary>
        /// Gets or sets the culture Description.
        /// </summary>
        public string cultureDescription { get; set; }
    }
}
