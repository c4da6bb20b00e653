/*
 * Nests a search request: queries holds a list of Query. Each Query has an entities string, a
 * text-search flag, and arguments that wrap a list of Argument.
 */
using System.Collections.Generic;

namespace eService.Model.IDM
{
    public class SearchDocumentRequest
    {
        public Queries queries { get; set; }
    }

    public class Arguments
    {
        public List<Argument> argument { get; set; }
    }

    public class Query
    {
        public string entities { get; set; }
        public bool useTextSearch { get; set; }
        public Arguments arguments { get; set; }
    }

    public class Queries
    {
        public List<Query> query { get; set; }
    }
}
