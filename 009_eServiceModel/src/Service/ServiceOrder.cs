/*
 * Describes one service order segment with its header codes and descriptions, amounts, and three
 * lists of lines: labor, parts and other. laborLine, partsLine and otherLine each hold one line's
 * codes, quantities or time, and prices.
 */
using System.Collections.Generic;

namespace eService.Model.Service
{
    public class ServiceOrder
    {
        public string OrderNo { get; set; }
        public string segmentNumber { get; set; }
        public string businessPartner { get; set; }
        public string OrderDate { get; set; }
        public string serviceSegmentType { get; set; }
        public string serviceType { get; set; }
        public string jobDescription { get; set; }
        public string componentCode { get; set; }
        public string ComponentCodeDescription { get; set; }
        public string ServiceCenter { get; set; }
        public string ServiceCenterDescription { get; set; }
        /// <summary>
        /// Amount is a string while Tax and Total are doubles, so any sum of them needs parsing,
        /// and nothing here checks Total against Amount plus Tax.
        /// </summary>
        public string Amount { get; set; }
        public double Tax { get; set; }
        public double Total { get; set; }
        public string Status { get; set; }
        public string warrantyCode { get; set; }
        public string warrantyDesc { get; set; }
        public string department { get; set; }
        public string JobCode { get; set; }
        public string JobCodeDescription { get; set; }
        public string ExecutingServiceCenter { get; set; }
        public string ExecutingServiceCenterDescription { get; set; }
        public string ActionCode  { get; set; }
        public string ActionCodeDescription { get; set; }
        public string ModifierCode { get; set; }
        public string ModifierCodeDescription { get; set; }
        /// <summary>
        /// The three line lists are null until assigned, so an order with no lines may have null
        /// rather than empty lists.
        /// </summary>
        public List<laborLine> LaborLines { get; set; }
        public List<partsLine> PartsLine { get; set; }
        public List<otherLine> OtherLines { get; set; }
    }

    public class laborLine
    {
        public string taskCode { get; set; }

        public string description { get; set; }

        public string hourlyLaborType { get; set; }

        /// <summary>
        /// actualTime and salesRate are strings, so multiplying time by rate requires parsing both
        /// first.
        /// </summary>
        public string actualTime { get; set; }

        public string salesRate { get; set; }

        public string workDate { get; set; }
        
        public string employee { get; set; }
    }

    public class partsLine
    {
        public string partCode { get; set; }

        public string partDescription { get; set; }

        public string warehouse { get; set; }

        public string deliveryType { get; set; }

        /// <summary>
        /// deliveryQuantity is an int and salesPrice a double here, unlike otherLine, where
        /// salesPrice is a string.
        /// </summary>
        public int deliveryQuantity { get; set; }

        public double salesPrice { get; set; }
    }

    public class otherLine
    {
        public string costComponent { get; set; }

        public string description { get; set; }

        public double actualQuantity { get; set; }

        public string salesPrice { get; set; }
    }
}
