/*
 * Per-lot row under a CartridgeTypeDTO: lot number, the purchased, consumed, disposed and
 * remaining counts, two expiry dates and a tracking status, all strings.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class CartridgeTypeItemsDTO
    {
        public string LotNum { get; set; }
        public string PurchasedQuantity { get; set; }
        public string ConsumedQuantity { get; set; }
        public string DisposedQuantity { get; set; }
        public string RemainingQuantity { get; set; }
        public string ManufExpirationDate { get; set; }
        public string RmTempExpirationDate { get; set; }
        public string RCMTrackingStatus { get; set; }
    }
}
