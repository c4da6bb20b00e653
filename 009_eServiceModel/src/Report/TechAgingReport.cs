/*
 * Describes one aging report row keyed by SONo and SOSNo, carrying customer, unit and job text
 * plus four dates, each paired with an integer aging value, and an overall AgingDays.
 */
using System;

namespace eService.Model.Report
{
    public class TechAgingReport
    {
        public string SONo { get; set; }
        public int SOSNo { get; set; }
        public string SegmentType { get; set; }
        public string CustName { get; set; }
        public string UnitNo { get; set; }
        public string ModelNo { get; set; }
        public string SerialNo { get; set; }
        public string JobDesc { get; set; }
        public string Foreman { get; set; }
        /// <summary>
        /// The DateTime fields are non-nullable, so a date that is never supplied holds
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime OrderDate { get; set; }
        public int OrderDateAging { get; set; }
        public DateTime SegmentDate { get; set; }
        public int SegmentDateAging { get; set; }
        public DateTime LaborDate { get; set; }
        public int LaborDateAging { get; set; }
        public DateTime TransactionDate { get; set; }
        public int TransactionDateAging { get; set; }
        public string ServCntr { get; set; }
        /// <summary>
        /// AgingDays is stored separately from the four per-date aging values; nothing here derives
        /// it from them.
        /// </summary>
        public int AgingDays { get; set; }
        public string SOSStatus { get; set; }
        public string BOParts { get; set; }
        public string ExeServCntr { get; set; }
        public string ExeServCntrDesc { get; set; }
    }
}
