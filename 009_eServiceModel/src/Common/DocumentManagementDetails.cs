/*
 * Describes one stored document: its file name, size, MIME type, and URLs for the file, thumbnail
 * and previews, plus the service order, segment and unit it belongs to, and its type and category.
 */
using System;

namespace eService.Model.Common
{
    public class DocumentManagementDetails
    {
        public string InternalId { get; set; }
        public string FileName { get; set; }
        public string Size { get; set; }
        public string FileURL { get; set; }
        public string MimeType { get; set; }
        public string ThumbnailURL { get; set; }
        public string PreviewURL { get; set; }
        public string SmallPreviewURL { get; set; }
        public string ServiceOrderNo { get; set; }
        public string SegmentNo { get; set; }
        public string UnitNo { get; set; }
        public string FileType { get; set; }
        public string FileCategory { get; set; }
        /// <summary>
        /// Size is a string. CreatedOn and ModifiedOn are non-nullable, so each reads
        /// DateTime.MinValue when unset.
        /// </summary>
        public DateTime CreatedOn { get; set; }
        public DateTime ModifiedOn { get; set; }

        /// <summary>
        /// TotalDocuments, DocumentID, PId, TenantCode, Company and Status sit beside the per-file
        /// fields in the same object.
        /// </summary>
        public int TotalDocuments { get; set; }
        public int DocumentID { get; set; }
        public string PId { get; set; }
        public string TenantCode { get; set; }
        public string Company { get; set; }
        public string Status { get; set; }

        public string TransactionNo { get; set; }
    }
}
