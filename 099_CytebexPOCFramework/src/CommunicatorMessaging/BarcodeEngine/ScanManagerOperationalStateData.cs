using System;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    /// <summary>
    /// This class is used to respond to the UI for the status of the scan manager application.
    /// The application's status will change according to events on the Scan Manager.
    /// This is a request/response.
    /// </summary>
    public class ScanManagerOperationalStateData
    {
        public OperationalState ApplicationState { get; set; }

        public OperationalState InternalScannerState { get; set; }

        public OperationalState RfidScannerState { get; set; }

        public OperationalState ExternalScannerState { get; set; }

        /// <summary>
        /// Every state starts as NotReady until the scan manager reports otherwise.
        /// </summary>
        public ScanManagerOperationalStateData()
        {
            ApplicationState = OperationalState.NotReady;
            InternalScannerState = OperationalState.NotReady;
            ExternalScannerState = OperationalState.NotReady;
            RfidScannerState = OperationalState.NotReady;
        }


        /// <summary>
        /// This prints RFID before External, which is not the order the properties are declared in.
        /// </summary>
        public override String ToString()
        {
            return String.Format(
                "Application State: {0}, Internal Scanner State: {1}, RFID Scanner State: {2}, External Scanner State: {3}",
                ApplicationState,
                InternalScannerState,
                RfidScannerState,
                ExternalScannerState
                );
        }
    }
}
