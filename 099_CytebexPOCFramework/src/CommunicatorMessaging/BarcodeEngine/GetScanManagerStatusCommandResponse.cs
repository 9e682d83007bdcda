using System;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    /// <summary>
    /// This class is used to respond to the UI for the status of the scan manager application.
    /// The application's status will change according to events on the Scan Manager.
    /// This is a request/response.
    /// </summary>
    public class GetScanManagerStatusCommandResponse
    {
        /// <summary>
        /// This is null until the scan manager fills it in.
        /// </summary>
        public ScanManagerOperationalStateData StatusData { get; set; }


        /// <summary>
        /// Returns an empty string when StatusData is null.
        /// </summary>
        public override String ToString()
        {
            if (StatusData != null)
                return StatusData.ToString();
            return String.Empty;
        }
    }
}
