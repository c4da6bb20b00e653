/*
 * Pairs a sort-key selector with a direction. GenericRepository's paged Get uses OrderBy for
 * Ascending and OrderByDescending otherwise.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace eService.Data.Local
{
    public class SortExpression<T> where T : class
    {
        public SortExpression(Expression<Func<T, object>> sortBy, ListSortDirection sortDirection)
        {
            SortBy = sortBy;
            SortDirection = sortDirection;
        }
        public Expression<Func<T, object>> SortBy { get; set; }
        public ListSortDirection SortDirection { get; set; }
    }
}
