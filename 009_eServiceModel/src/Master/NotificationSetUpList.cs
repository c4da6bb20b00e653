/*
 * Wraps a page of NotificationSetUp rows with the Pager and the current and previous sort
 * settings.
 */
using System.Collections.Generic;
using eService.Model.Common;

namespace eService.Model.Master
{
    public class NotificationSetUpList
    {
        public List<NotificationSetUp> listNotifications { get; set; }
        public Pager Pager { get; set; }
        public string SortBy { get; set; }
        public string SortOrder { get; set; }
        public string PrevSortBy { get; set; }
    }
}
