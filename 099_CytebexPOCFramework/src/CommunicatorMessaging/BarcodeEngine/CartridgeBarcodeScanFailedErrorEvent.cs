/*
 * Marks a failed cartridge barcode scan as a distinct event type with no new fields; one
 * constructor hands an original event to the base.
 */
namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    public class CartridgeBarcodeScanFailedErrorEvent : BarcodeScannedDataEvent
    {
        public CartridgeBarcodeScanFailedErrorEvent()
            : base()
        {
        }
        public CartridgeBarcodeScanFailedErrorEvent(IScannedDataEvent original)
            : base(original)
        {
        }
    }
}
