/*
 * One uploaded file of a service order segment: its name and type, IDM_PID, the IsBHLIDMUpload and
 * IsStagingUpload flags, an eToolsId, and audit stamps.
 */
namespace eService.Data.Local.Models
{
    public class TrnFileUploadDetails
    {
        public int FileId { get; set; }
        public string Company { get; set; }
        public string ServiceOrder { get; set; }
        /// <summary>
        /// SegmentNo is text here, while TrnAssignmentLog and TrnPushNotification keep it as an
        /// int.
        /// </summary>
        public string SegmentNo { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
        public string IDM_PID { get; set; }
        public bool IsBHLIDMUpload { get; set; }
        public bool IsStagingUpload { get; set; }
        public int eToolsId { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
