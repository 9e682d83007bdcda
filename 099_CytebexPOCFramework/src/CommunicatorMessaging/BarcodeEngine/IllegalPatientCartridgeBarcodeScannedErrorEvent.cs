/*
 * Gives an illegal patient cartridge scan its own type under
 * IllegalCytebexBarcodeScannedErrorEvent, adding no fields and passing any original event to the
 * base.
 */
namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    public class IllegalPatientCartridgeBarcodeScannedErrorEvent : IllegalCytebexBarcodeScannedErrorEvent
    {
        public IllegalPatientCartridgeBarcodeScannedErrorEvent()
            : base()
        {
        }
        public IllegalPatientCartridgeBarcodeScannedErrorEvent(IScannedDataEvent original)
            : base(original)
        {
        }
    }
}
