/*
 * Wraps a page of AuthorizedApps rows together with the Pager and the current and previous sort
 * settings.
 */
using System.Collections.Generic;
using eService.Model.Common;

namespace eService.Model.Master
{
    public class AuthorizedAppsList
    {
        public List<AuthorizedApps> listAuthorizedApps { get; set; }
        public Pager Pager { get; set; }
        public string SortBy { get; set; }
        public string SortOrder { get; set; }
        public string PrevSortBy { get; set; }
    }
}
