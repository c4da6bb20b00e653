/*
 * Describes one warranty with codes, status and readings. It has no logic.
 */
namespace eService.Model.Common
{
    public class Warranty
    {
        public string WarrantyCode { get; set; }
        public string Description { get; set; }
        public string WarrantyCertNo { get; set; }
        /// <summary>
        /// Dates are plain strings, so no date parsing happens here.
        /// </summary>
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Readings default to 0.
        /// </summary>
        public decimal StartReading { get; set; }
        public decimal EndReading { get; set; }
        public string SONo { get; set; }
        public string SOSNo { get; set; }
        public string UnitNo { get; set; }
    }
}
