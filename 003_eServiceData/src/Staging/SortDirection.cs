using System.ComponentModel;

namespace eService.Data.Staging
{
    /// <summary>The directions of a SortExpression, by their short names.</summary>
    public static class SortDirection
    {
        public const ListSortDirection Ascending = ListSortDirection.Ascending;
        public const ListSortDirection Descending = ListSortDirection.Descending;
    }
}
