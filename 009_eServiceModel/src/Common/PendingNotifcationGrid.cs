/*
 * Bundles a list of PendingNotification rows with a Pager and a search flag for one grid.
 */
using System.Collections.Generic;

namespace eService.Model.Common
{
    public class PendingNotifcationGrid
    {
        public List<PendingNotification> listPendingNotif { get; set; }
        public bool IsSearch { get; set; }
        public Pager pager { get; set; }
    }
}
