/*
 * Aggregates the data for one segment view into a single object. It holds the segment header and
 * lists of warranties, tasks, assignments, parts, other lines and documents. It also carries
 * skills, planning, the live feed, the 4C text, alarms, paging and view state such as the active
 * header and tab.
 */
using eService.Model.Scheduling;
using eService.Model.Service;

namespace eService.Model.Common
{
    public class SegmentDetailsList
    {
        /// <summary>
        /// SODeatils keeps its spelling, because renaming it changes the member name that callers
        /// bind to.
        /// </summary>
        public ServiceOrderSegmentDetails SODeatils { get; set; }
        public List<Warranty> ListWarranty { get; set; }
        public List<ServiceOrderTasks> ListTasks { get; set; }
        public List<ServiceOrderAssignments> ListAssignments { get; set; }
        public ServiceOrderSkills Skills { get; set; }
        public ServiceOrderPlanning Planning { get; set; }
        public List<ServiceOrderParts> ListParts { get; set; }
        public List<ServiceOrderOthers> ListOthers { get; set; }
        public SegmentLiveFeedDetails SegmentLiveFeed { get; set; }
        public string GeneralText { get; set; }
        public string Internal { get; set; }
        public string External { get; set; }
        /// <summary>
        /// FourC repeats the four strings that ServiceOrderSegmentDetails also holds, so the two
        /// can differ if only one is set.
        /// </summary>
        public FourC FourC { get; set; }
        public ESTOpenServiceOrders ESTOpenServiceOrders { get; set; }
        public bool IsDefLanguage { get; set; }
        public string ActiveHeader { get; set; }
        public string ActiveTab { get; set; }
        public Pager Pager { get; set; }
        /// <summary>
        /// SelectListItem is fully qualified because this file has no using for its namespace.
        /// </summary>
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> Culture { get; set; }
        /// <summary>
        /// IsException is only a flag and no exception object travels with it.
        /// </summary>
        public bool IsException { get; set; }
        public List<DocumentManagementDetails> Documents { get; set; }
        public string Filter { get; set; }
        public bool ShowAlarms { get; set; }
        public AlarmData AlarmData { get; set; }
    }
}
