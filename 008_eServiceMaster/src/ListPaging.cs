using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace eService.Master
{
    /// <summary>
    /// The in-memory sorting and paging of the list pages that sort by a property name
    /// (EmployeeCalendarManager, EmployeeImageManager, OrgHolidayManager).
    /// </summary>
    internal static class ListPaging
    {
        /// <summary>
        /// The codes of a comma separated service centre list that may quote its codes
        /// ('SC1','SC2'): quotes dropped, empty entries kept.
        /// </summary>
        internal static List<string> SplitServiceCenters(string serviceCenterList)
        {
            return Convert.ToString(serviceCenterList).Replace("'", "").Split(',').ToList();
        }

        /// <summary>
        /// The rows sorted by the property sortBy names (defaultSortBy when it is empty or names no
        /// property), descending when sortOrder is "desc" (any case), then the page pageIndex
        /// (1-based) of pageSize rows; every row when either is 0 or less. totalCount is the number
        /// of rows before paging, and every returned row gets it through setTotalCount.
        /// </summary>
        internal static List<T> SortAndPage<T>(List<T> rows, string sortBy, string defaultSortBy, string sortOrder, int pageIndex, int pageSize, Action<T, int> setTotalCount, out int totalCount)
        {
            PropertyInfo sortProperty = typeof(T).GetProperty(string.IsNullOrEmpty(sortBy) ? defaultSortBy : sortBy) ?? typeof(T).GetProperty(defaultSortBy);
            List<T> sorted = (Convert.ToString(sortOrder).ToLower() == "desc" ? rows.OrderByDescending(r => sortProperty.GetValue(r)) : rows.OrderBy(r => sortProperty.GetValue(r))).ToList();
            int count = sorted.Count;
            if (pageIndex > 0 && pageSize > 0)
            {
                sorted = sorted.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            }
            sorted.ForEach(r => setTotalCount(r, count));
            totalCount = count;
            return sorted;
        }
    }
}
