/*
 * One user's setting for one grid column: its order, visibility, default and mandatory flags,
 * module, type and subtype, with audit fields and culture-specific label text.
 */
using System;

namespace eService.Model.Common
{
    public class ColumnUserCustomize
    {
        public int ColumnCustomizeId { get; set; }
        public int ColumnId { get; set; }
        public string ColumnName { get; set; }
        public string CultSpecColName { get; set; }
        public string UserName { get; set; }
        public int ColumnOrder { get; set; }
        public bool IsVisible { get; set; }
        public bool DefaultFlag { get; set; }
        public bool IsMandate { get; set; }
        public int Module { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
        public DateTime CreatedOn { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// ModifiedOn and ModifiedBy are nullable, but CreatedOn and CreatedBy are not. So an unset
        /// creation date reads DateTime.MinValue and an unset creator reads 0.
        /// </summary>
        public DateTime? ModifiedOn { get; set; }
        public int? ModifiedBy { get; set; }

        public string cultureSortBy { get; set; }
        public string cultureThenBy { get; set; }
        public string cultureSortAsc { get; set; }
        public string cultureSortDesc { get; set; }
        public string cultureCode { get; set; }
        public string cultureName { get; set; }
        public string cultureDescription { get; set; }

        
    }
}
