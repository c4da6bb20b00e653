/*
 * Adds a bin location, integer quantities and a unit string to the part and warehouse codes
 * inherited from PartsByWarehouse.
 */
using System.Runtime.CompilerServices;

namespace eService.Model.Part
{
    public class InventoryByLocation : PartsByWarehouse
    {
        public string BinLocation { get; set; }
        public int IOnHand { get; set; }
        public int Allocated { get; set; }
        public int IOnOrd { get; set; }
        public int OnHold { get; set; }
        public string Unit { get; set; }
    }
}
