/*
 * Gives this illegal ID scan its own event type, derived directly from BarcodeScannedDataEvent,
 * with no added fields.
 */
namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    public class IllegalOperatorPatientIdBarcodeScannedErrorEvent : BarcodeScannedDataEvent
    {
        public IllegalOperatorPatientIdBarcodeScannedErrorEvent()
            : base()
        {
        }
        public IllegalOperatorPatientIdBarcodeScannedErrorEvent(IScannedDataEvent original)
            : base(original)
        {
        }
    }
}
