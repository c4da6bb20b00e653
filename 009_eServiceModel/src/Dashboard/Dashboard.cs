/*
 * Gathers dashboard data: the work order schedule and status counts, company and service center
 * names, user details, service order segments and a Pager. The collections are typed IEnumerable,
 * so holders can enumerate them but not index or add.
 */
using System.Collections.Generic;
using eService.Model.Common;
using eService.Model.Master;
using eService.Model.Transaction;

namespace eService.Model.Dashboard
{
    public class Dashboard
    {
        public IEnumerable<WorkorderSchedule> workorderSchedule { get; set; }
        public IEnumerable<string> companyList { get; set; }
        public IEnumerable<string> servCenterList { get; set; }
        public IEnumerable<WorkorderStatus> workorderStatus { get; set; }
        public IEnumerable<UserDetails> userDetails { get; set; }
        public Pager pager { get; set; }
        public IEnumerable<ServiceOrderSegment> serviceOrderSegment { get; set; }
    }
}
