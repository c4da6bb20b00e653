/*
 * Base type pairing a part code and description with a warehouse code and description; Inventory
 * and InventoryByLocation extend it.
 */
using System.Runtime.CompilerServices;

namespace eService.Model.Part
{
    public class PartsByWarehouse
    {
        public string PartCode { get; set; }
        public string PartDesc { get; set; }
        public string WarehouseCode { get; set; }
        public string WarehouseDesc { get; set; }
    }
}
