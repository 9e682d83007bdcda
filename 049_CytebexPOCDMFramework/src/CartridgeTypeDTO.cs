/*
 * One cartridge type row with a string id, a numeric CartridgeTypePKID, and quantity and scan
 * counts.
 */
namespace Cytebex.POC.DM.Framework
{
    public class CartridgeTypeDTO
    {
        public string id { get; set; }

        public long CartridgeTypePKID { get; set; }

        public string CartridgeType { get; set; }

        /// <summary>
        /// Nullable, so an unset value stays distinct from false.
        /// </summary>
        public bool? LocalizeName { get; set; }

        public string Quantity { get; set; }

        public string OverallQuantityThreshold { get; set; }

        public int Scanned { get; set; }
        public int UnScanned { get; set; }
        public string PurchaseVolume { get; set; }
    }
}
