namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    /// <summary>
    /// Scan Manager Status Event
    /// </summary>
    public class ScanManagerStatusDataEvent
    {
        /// <summary>
        /// the scan manager operational state data
        /// </summary>
        public ScanManagerOperationalStateData StatusData { get; set; }

        /// <summary>
        /// overriden ToString method
        /// </summary>
        public override string ToString()
        {
            // A missing StatusData gives an empty string, so logging an event that has no data
            // cannot throw.
            if (StatusData != null)
            {
                return StatusData.ToString();
            }
            return string.Empty;
        }

    }
}
