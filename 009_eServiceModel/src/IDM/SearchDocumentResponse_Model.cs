/*
 * Nests a search response: items carries the query text, a count string and the Item list, while
 * the top level has its own int count. Attrs wraps Attr entries of name, type, qual and value.
 * Resrs holds Re entries under res, and Acl holds a name.
 */
using System.Collections.Generic;

namespace eService.Model.IDM
{
    public class SearchDocumentResponse
    {
        public Items items { get; set; }
        public int count { get; set; }
    }

    public class Items
    {
        public string searchXQuery { get; set; }
        public string searchCount { get; set; }
        public List<Item> item { get; set; }
    }

    public class Attr
    {
        public string name { get; set; }
        public string type { get; set; }
        public string qual { get; set; }
        public string value { get; set; }
    }

    public class Attrs
    {
        public List<Attr> attr { get; set; }
    }

    public class Resrs
    {
        public List<Re> res { get; set; }
    }

    public class Acl
    {
        public string name { get; set; }
    }
}
