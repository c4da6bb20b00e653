/*
 * Extends PartsByWarehouse with integer stock quantities and a unit string, so each row names its
 * part and warehouse; InvAvl is stored as given, not computed here.
 */
namespace eService.Model.Part
{
    public class Inventory : PartsByWarehouse
    {
        public int IOnHand { get; set; }
        public int TAlloc { get; set; }
        public int IOnOrd { get; set; }
        public int RAlloc { get; set; }
        public int OnHold { get; set; }
        public int InvCom { get; set; }
        public string Unit { get; set; }
        public int InvAvl { get; set; }
    }
}
