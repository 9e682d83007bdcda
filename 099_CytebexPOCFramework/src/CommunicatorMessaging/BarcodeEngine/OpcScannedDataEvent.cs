/*
 * Scan event carrying an operator ID, patient ID, cartridge serial number and test ID as settable
 * strings alongside the base fields.
 */
namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    public class OpcScannedDataEvent : BarcodeScannedDataEvent
    {
        public string OperatorId { get; set; }

        public string PatientId { get; set; }

        public string CartridgeSerialNumber { get; set; }

        public string TestId { get; set; }
    }
}
