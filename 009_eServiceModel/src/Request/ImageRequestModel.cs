/*
 * Carries image file content as raw bytes with its name, path and type, alongside a list of
 * EmployeeImageView entries and tenant, user and IdmPid strings.
 */
using eService.Model.Master;
using System.Collections.Generic;

namespace eService.Model.Request
{
    public class ImageRequestModel
    {
        public List<EmployeeImageView> EmployeeImages { get; set; }

        public string User { get; set; }
        
        public byte[] FileData { get; set; }

        public string FileName { get; set; }

        public string FilePath { get; set; }

        public string FileType { get; set; }

        public string TenantCode { get; set; }

        public string CurrentUser { get; set; }

        public string IdmPid { get; set; }
    }
}
