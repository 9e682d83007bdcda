/*
 * Gives an illegal Liquid QC vial scan its own type under IllegalCytebexBarcodeScannedErrorEvent,
 * with no added fields and an optional original event.
 */
namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    public class IllegalLiquidQcVialBarcodeScannedErrorEvent : IllegalCytebexBarcodeScannedErrorEvent
    {
        public IllegalLiquidQcVialBarcodeScannedErrorEvent()
            : base()
        {
        }
        public IllegalLiquidQcVialBarcodeScannedErrorEvent(IScannedDataEvent original)
            : base(original)
        {
        }
    }
}
