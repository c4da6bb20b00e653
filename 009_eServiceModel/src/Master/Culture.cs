/*
 * Describes one culture entry with its code, its description, optional map and ERP culture codes,
 * an active flag and audit fields. Data annotations validate the code and the description.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace eService.Model.Master
{
    public class Culture
    {
        public int CultureId { get; set; }

        /// <summary>
        /// CultureCode is required and must be two letters, a hyphen, then two letters. For
        /// example, en-US and en-us pass, while eng-US and enUS fail.
        /// </summary>
        [DisplayName("_LNCulture.CultureCode")]
        [Required(ErrorMessage = "_LNValidations.V_CultureCode")]
        [RegularExpression(@"^[a-zA-Z]{2}-[a-zA-Z]{2}$", ErrorMessage = "_LNValidations.R_CultureCode")]
        public string CultureCode { get; set; }

        [DisplayName("_LNCulture.CultureDesc")]
        [Required(ErrorMessage = "_LNValidations.V_CultureDesc")]
        public string CultureDesc { get; set; }

        [DisplayName("_LNCulture.GMapCultureCode")]
        public string? GMapCultureCode { get; set; }

        [DisplayName("_LNCulture.ErpcultureCode")]
        public string? ErpcultureCode { get; set; }

        public bool? IsActive { get; set; }

        public DateTime CreatedOn { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public string? ModifiedBy { get; set; }

        public string? ErpDataLang { get; set; }

    }
}
