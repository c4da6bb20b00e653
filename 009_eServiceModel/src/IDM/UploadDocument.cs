/*
 * Plain data classes with no logic that nest into one shape: an uploadDocument holds a single
 * item, which carries an acl name, an entity name, a list of name/value attributes and a list of
 * filename/base64 pairs.
 */
using System.Collections.Generic;

namespace eService.Model.IDM
{
    public class uploadDocument
    {
        public uploadDocumentItem item { get; set; }

    }
    public class uploadDocumentAcl
    {
        public string name { get; set; }
    }

    public class uploadDocumentAttr
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    public class uploadDocumentAttrs
    {
        /// <summary>
        /// The list starts out null, so a caller has to create it before adding any attributes.
        /// </summary>
        public List<uploadDocumentAttr> attr { get; set; }
    }
    public class uploadDocumentRe
    {
        public string filename { get; set; }
        public string base64 { get; set; }
    }

    public class uploadDocumentResrs
    {
        /// <summary>
        /// The list starts out null, just like attr.
        /// </summary>
        public List<uploadDocumentRe> res { get; set; }
    }
    public class uploadDocumentItem
    {
        public uploadDocumentAcl acl { get; set; }
        public string entityName { get; set; }
        public uploadDocumentAttrs attrs { get; set; }
        public uploadDocumentResrs resrs { get; set; }
    }
}
