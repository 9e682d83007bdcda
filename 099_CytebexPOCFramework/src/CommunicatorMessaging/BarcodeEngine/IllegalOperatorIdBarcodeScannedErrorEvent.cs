namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    /// <summary>
    /// Derives straight from BarcodeScannedDataEvent and not from the Illegal Cytebex base.
    /// </summary>
    public class IllegalOperatorIdBarcodeScannedErrorEvent : BarcodeScannedDataEvent
    {
        public IllegalOperatorIdBarcodeScannedErrorEvent()
            : base()
        {
        }
        public IllegalOperatorIdBarcodeScannedErrorEvent(IScannedDataEvent original)
            : base(original)
        {
        }
    }
}
