namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    /// <summary>
    /// Represents a Test ID Scanned Event
    /// </summary>
    public class TestIdScannedDataEvent : BarcodeScannedDataEvent
    {
        /// <summary>
        /// Represents more detail about the test id
        /// </summary>
        public string TestId { get; set; }
        /// <summary>
        /// Creates a Test ID Scanned Data Event
        /// </summary>
        public TestIdScannedDataEvent()
        {
        }
        /// <summary>
        /// Creates a Test ID Scanned Data Event
        /// </summary>
        public TestIdScannedDataEvent(IScannedDataEvent original)
            : base(original)
        {
        }
    }
}
