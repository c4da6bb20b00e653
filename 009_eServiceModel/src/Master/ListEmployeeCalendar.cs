using System;
using System.Collections.Generic;
using eService.Model.Common;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace eService.Model.Master
{
    /// <summary>
    /// View model for the employee calendar grid with its filter dropdowns and paging.
    /// </summary>
    public class ListEmployeeCalendar
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListEmployeeCalendar" /> class.
        /// </summary>
        public ListEmployeeCalendar()
        {
            // All lists start empty so the view can render before data is loaded.
            ListEmployee = new List<EmployeeCalendarSetup>();
            Companies = new List<SelectListItem>();
            ServiceCenters = new List<SelectListItem>();
            Types = new List<SelectListItem>();
        }

        /// <summary>
        /// Gets or sets the companies in Select Item.
        /// </summary>
        public List<SelectListItem> Companies { get; set; }

        /// <summary>
        /// Gets or sets the ServiceCenters in Select Item.
        /// </summary>
        public List<SelectListItem> ServiceCenters { get; set; }

        /// <summary>
        /// Gets or sets the Types in Select Item.
        /// </summary>
        public List<SelectListItem> Types { get; set; }

        /// <summary>
        /// Gets or sets the list of employee calendar entries.
        /// </summary>
        public List<EmployeeCalendarSetup> ListEmployee { get; set; }

        /// <summary>
        /// Gets or sets the default company.
        /// </summary>
        public string DefaultComp { get; set; }

        /// <summary>
        /// Gets or sets the Company.
        /// </summary>
        public string Company { get; set; }

        /// <summary>
        /// Gets or sets the default service center.
        /// </summary>
        public string DefaultSC { get; set; }

        /// <summary>
        /// Gets or sets the ServiceCenter.
        /// </summary>
        public string ServiceCenter { get; set; }

        /// <summary>
        /// Gets or sets the Type.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the pager.
        /// </summary>
        public Pager Pager { get; set; }

        /// <summary>
        /// Gets or sets the SortBy.
        /// </summary>
        public string SortBy { get; set; }

        /// <summary>
        /// Gets or sets the SortOrder.
        /// </summary>
        public string SortOrder { get; set; }

        /// <summary>
        /// Gets or sets the previous SortBy.
        /// </summary>
        public string PrevSortBy { get; set; }

        /// <summary>
        /// Gets or sets the total number of record.
        /// </summary>
        public int TotalCount { get; set; }
    }
}
