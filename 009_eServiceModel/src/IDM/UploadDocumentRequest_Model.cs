/*
 * Builds an upload request. item gives the target entity name, an acl by name, attrs as name and
 * value pairs, and resrs listing the files to send.
 */
using System.Collections.Generic;
namespace eService.Model.IDM
{
    public class UploadDocumentRequest
    {
        public UploadDocumentItem item { get; set; }
    }

    public class UploadDocumentAcl
    {
        public string name { get; set; }
    }

    public class UploadDocumentAttr
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    public class UploadListDocumentAttrs
    {
        public List<UploadDocumentAttr> attr { get; set; }
    }

    public class UploadDocumentParameters
    {
        public string filename { get; set; }
        /// <summary>
        /// Holds file content as Base64 text, so raw bytes must be encoded first. Every 3 bytes
        /// become 4 characters, so 300 bytes become 400.
        /// </summary>
        public string base64{ get; set; }
    }

    public class UploadDocumentResources
    {
        public List<UploadDocumentParameters> res { get; set; }
    }

    public class UploadDocumentItem
    {
        public UploadDocumentAcl acl { get; set; }
        public string entityName { get; set; }
        public UploadListDocumentAttrs attrs { get; set; }
        public UploadDocumentResources resrs { get; set; }
    }

}
