/*
 * Holds the master column definitions beside a user's customized columns, with IsDefault as a
 * separate flag.
 */
using System.Collections.Generic;

namespace eService.Model.Common
{
    public class ColumnViewModel
    {

        public List<ColumnMaster> listColumnMaster { get; set; }
        public List<ColumnUserCustomize> listColumnUserCustomize { get; set; }
        public bool IsDefault { get; set; }
    }
}
