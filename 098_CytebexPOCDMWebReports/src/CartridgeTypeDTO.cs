/*
 * Totals inventory for one cartridge type as string quantities with a warning level, and lists its
 * per-lot rows in CartridgeTypeItems.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.WebReports
{
    public class CartridgeTypeDTO : BaseReportDTO
    {
        public string CartridgeTypeName { get; set; }
        public string PurchasedQuantity { get; set; }
        public string ConsumedQuantity { get; set; }
        public string DisposedQuantity { get; set; }
        public string RemainingQuantity { get; set; }
        public string InventoryWarningLevel { get; set; }

        public List<CartridgeTypeItemsDTO> CartridgeTypeItems { get; set; }
    }
}
