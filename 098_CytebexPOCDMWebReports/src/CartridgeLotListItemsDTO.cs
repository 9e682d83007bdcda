/*
 * Carries one cartridge lot row for a report: type, lot number, expiry, lot count, quantity and
 * consumption, all held as strings.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class CartridgeLotListItemsDTO
    {
        public string CartridgeType { get; set; }
        public string LotNum { get; set; }
        public string ExpirationDate { get; set; }
        public string TotalLots { get; set; }
        public string Quantity { get; set; }
        public string Consumption { get; set; }
        
    }
}
