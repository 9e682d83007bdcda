namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    /// <summary>
    /// Represents an unknown barcode scanned event.
    /// </summary>
    public class UnknownBarcodeScannedErrorEvent : BarcodeScannedDataEvent
    {
        /// <summary>
        /// Creates an unknown barcode scanned event.
        /// </summary>
        public UnknownBarcodeScannedErrorEvent()
        {
        }
        /// <summary>
        /// Creates an unknown barcode scanned event.
        /// </summary>
        /// <param name="original"></param>
        public UnknownBarcodeScannedErrorEvent(IScannedDataEvent original)
            : base(original)
        {
        }
    }
}
