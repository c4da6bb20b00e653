/*
 * Holds a technician's profile: contact details, language, service center, area and car, login
 * code, five premium code and description pairs, costing and selling labor codes, the foreman and
 * a skill list. The extra members carry an overtime limit, an error as both an Exception and a
 * message, a storyline and the filter setup, so one object can return either data or a failure.
 */
using eService.Model.Response;

namespace eService.Model.Common
{
    public class Technician
    {
        public string TechnicianCode { get; set; }
        public string TechnicianName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string EmailAddress { get; set; }
        public string FaxNumber { get; set; }
        public string TechnicianLanguage { get; set; }
        public string Telephone1 { get; set; }
        public string Telephone2 { get; set; }
        public string ServiceCenterCode { get; set; }
        public string ServiceCenterDescription { get; set; }
        public string ServiceArea { get; set; }
        public string ServiceCar { get; set; }
        public string LoginCode { get; set; }
        public string DefaultPremiumCode { get; set; }
        public string DefaultPremiumDescription { get; set; }
        /// <summary>
        /// Premium codes are fixed numbered pairs, so adding another pair means adding new
        /// properties.
        /// </summary>
        public string PremiumCode2 { get; set; }
        public string PremiumDescription2 { get; set; }
        public string PremiumCode3 { get; set; }
        public string PremiumDescription3 { get; set; }
        public string PremiumCode4 { get; set; }
        public string PremiumDescription4 { get; set; }
        public string PremiumCode5 { get; set; }
        public string PremiumDescription5 { get; set; }
        public string CostingLaborCode { get; set; }
        public string CostingLaborDescription { get; set; }
        public string SellingLaborCode { get; set; }
        public string SellingLaborDescription { get; set; }
        public string ForemanCode { get; set; }
        public string ForemanName { get; set; }
        public string ForemanCulture { get; set; }
        /// <summary>
        /// Skills starts null, so a caller must create the list before adding to it.
        /// </summary>
        public List<string> Skills { get; set; }

        // Extra props
        public int MaxOverTime { get; set; }
        /// <summary>
        /// ModelException and ExceptionMessage are set independently, and neither is derived from
        /// the other here.
        /// </summary>
        public Exception ModelException { get; set; }
        public string ExceptionMessage { get; set; }
        public TechnicianStoryline Storyline { get; set; }
        public TechFilterAllData TechFilterAllData { get; set; }
    }
}
