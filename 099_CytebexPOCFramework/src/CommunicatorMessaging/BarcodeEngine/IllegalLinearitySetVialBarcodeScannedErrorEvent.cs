/*
 * Gives an illegal Linearity Set vial scan its own type under
 * IllegalCytebexBarcodeScannedErrorEvent, adding no fields and passing any original event to the
 * base.
 */
namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    public class IllegalLinearitySetVialBarcodeScannedErrorEvent : IllegalCytebexBarcodeScannedErrorEvent
    {
        public IllegalLinearitySetVialBarcodeScannedErrorEvent()
            : base()
        {
        }
        public IllegalLinearitySetVialBarcodeScannedErrorEvent(IScannedDataEvent original)
            : base(original)
        {
        }
    }
}
