/*
 * Holds one part line of a segment: model, unit and serial, the part, delivery type and warehouse,
 * quantity counts, core charge, and who added it and when.
 */
namespace eService.Model.Common
{
    public class ServiceOrderParts
    {
        public string SONo { get; set; }
        public string SOSNo { get; set; }
        /// <summary>
        /// LineNo is a string here but an int in PendingNotification, and the dates here are
        /// strings too.
        /// </summary>
        public string LineNo { get; set; }
        public string Model { get; set; }
        public string UnitNo { get; set; }
        public string SerialNo { get; set; }
        public string Part { get; set; }
        public string PartDesc { get; set; }
        public string DeliveryType { get; set; }
        public string WHouse { get; set; }
        public string WHDesc { get; set; }
        /// <summary>
        /// The four quantity counts are ints, so fractional quantities cannot be held.
        /// </summary>
        public int EstQty { get; set; }
        public int ToBeDel { get; set; }
        public int Delivered { get; set; }
        public int BackOrder { get; set; }
        public decimal CoreCharge { get; set; }
        public string PlannedReceiptDate { get; set; }
        public string PartAddedOn { get; set; }
        public string PartAddedBy { get; set; }
    }
}
