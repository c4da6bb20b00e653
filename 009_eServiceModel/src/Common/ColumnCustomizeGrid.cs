/*
 * Carries a user's column layout for four grids, each a ColumnUserCustomize list, plus a
 * customization flag.
 */
using System.Collections.Generic;

namespace eService.Model.Common
{
    public class ColumnCustomizeGrid
    {
        /// <summary>
        /// This flag is a string rather than a bool. A new instance reads "false", and the four
        /// lists start as null.
        /// </summary>
        public string IsUserCustomize { get; set; } = "false";
        public List<ColumnUserCustomize> LstEslate { get; set; }
        public List<ColumnUserCustomize> LstSegmentTab { get; set; }
        public List<ColumnUserCustomize> LstWorkOrderTab { get; set; }
        public List<ColumnUserCustomize> LstNotificationTab { get; set; }

    }
}
