/*
 * Request pairing a ScannerDiagnosticsCommands value with the ScannerType it is meant for.
 */
using Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    public class ScannerDiagnosticsCommand
    {
        public ScannerDiagnosticsCommands Command { get; set; }

        public ScannerType Scanner { get; set; }
    }
}
