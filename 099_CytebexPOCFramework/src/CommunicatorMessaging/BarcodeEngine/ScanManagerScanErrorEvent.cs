namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    /// <summary>
    /// Scan Manager Scan Error Event
    /// </summary>
    public class ScanManagerScanErrorEvent
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public ScanManagerScanErrorEvent()
        {
        }
    }
}
