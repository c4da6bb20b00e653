/*
 * Culture row pairing a culture code and description with a map culture code, an ERP culture code
 * and an ERP data language; IsActive is nullable.
 */
namespace eService.Data.Local.Models
{
    public class MstCulture
    {
        public int CultureId { get; set; }
        public string CultureCode { get; set; }
        public string CultureDesc { get; set; }
        public string GMapCultureCode { get; set; }
        public string ErpcultureCode { get; set; }
        public string ErpDataLang { get; set; }
        public bool? IsActive { get; set; }
        public string CreatedBy { get; set; }
        public DateTime CreatedOn { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
