namespace eService.Model.Staging
{
    /// <summary>
    /// One advanced sort or filter entry: a column, the value to match and the sort direction.
    /// </summary>
    public class SrtAdvFilterList
    {
        /// <summary>
        /// Gets or sets the column.
        /// </summary>
        public string Column { get; set; }
        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// Gets or sets the OrderBy
        /// </summary>
        public string OrderBy { get; set; }
    }
}
