/*
 * Gives an illegal patient ID scan its own type, derived directly from BarcodeScannedDataEvent,
 * with no added fields.
 */
namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    public class IllegalPatientIdBarcodeScannedErrorEvent : BarcodeScannedDataEvent
    {
        public IllegalPatientIdBarcodeScannedErrorEvent()
            : base()
        {
        }
        public IllegalPatientIdBarcodeScannedErrorEvent(IScannedDataEvent original)
            : base(original)
        {
        }
    }
}
