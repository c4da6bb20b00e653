/*
 * Page model for employee images: paging and sort state, search text and type, the current company
 * with its service centers, uploaded files and employee image rows.
 */
using eService.Model.Common;
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;

namespace eService.Model.Master
{
    public class UploadImageModel
    {
        public Pager Pager { get; set; }
        public string Search { get; set; }
        public string SearchType { get; set; }
        public string PrevSortBy { get; set; }
        public string SortBy { get; set; }
        public string SortOrder { get; set; }

        public string CurrentCompany { get; set; }
        public List<string> ServiceCenters { get; set; }
        public List<ServiceCenter> CompSerCentrList { get; set; }

        /// <summary>
        /// Files uses ASP.NET Core IFormFile, so model binding can fill it from a multipart form
        /// post.
        /// </summary>
        public List<IFormFile> Files { get; set; }
        public List<EmployeeImageView> EmployeeDetail { get; set; }
    }
}
