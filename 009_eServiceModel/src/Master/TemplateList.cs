/*
 * A page of templates with a Pager and sort fields, keeping PrevSortBy beside SortBy and
 * SortOrder.
 */
using System.Collections.Generic;
using eService.Model.Common;

namespace eService.Model.Master
{
    public class TemplateList
    {
        public List<TemplateSetUp> listTemplates { get; set; }
        public Pager Pager { get; set; }
        public string SortBy { get; set; }
        public string SortOrder { get; set; }
        public string PrevSortBy { get; set; }
    }
}
