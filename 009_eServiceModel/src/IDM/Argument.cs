namespace eService.Model.IDM
{
    /// <summary>
    /// One search condition; lower-case names match the JSON keys.
    /// </summary>
    public class Argument
    {
        public string key { get; set; }
        public string @operator { get; set; }
        public string value { get; set; }
        public string logicalType { get; set; }
    }

    /// <summary>
    /// A search condition as mapped from the query mapping table.
    /// </summary>
    public class IdmArgument : Argument
    {
    }

    /// <summary>
    /// One returned document.
    /// </summary>
    public class Item
    {
        public string id { get; set; }
        public string displayName { get; set; }
        public string size { get; set; }
        public string createdTS { get; set; }
        public string lastChangedTS { get; set; }
        public Attrs attrs { get; set; }
        public Resrs resrs { get; set; }
    }

    /// <summary>
    /// One resource (file, thumbnail, preview) of a returned document.
    /// </summary>
    public class Re
    {
        public string name { get; set; }
        public string url { get; set; }
        public string mimetype { get; set; }
    }
}
