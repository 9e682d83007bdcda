using System;
using System.Runtime.Serialization;
using System.Text;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    /// <summary>
    /// Scan Manager Configuration
    /// </summary>
    [DataContract()]
    public struct ScanManagerConfiguration
    {
        /// <summary>
        /// The device serial number.
        /// </summary>
        public string DeviceSerialNumber;
        /// <summary>
        /// Represents the newton bar code reader configuration.
        /// </summary>
        public InternalScannerConfiguration InternalScannerConfiguration;
        /// <summary>
        /// Represents the external gun scanner configuration.
        /// </summary>
        public ExternalScannerConfiguration ExternalGunScannerConfiguration;
        /// <summary>
        /// Represents the external gun RFID scanner configuration.
        /// </summary>
        public RfidScannerConfiguration RfidScannerConfiguration;
        /// <summary>
        /// Represents the external PDA scanner configuration.
        /// </summary>
        public ScannerConfiguration ExternalPdaScannerConfiguration;
        /// <summary>
        /// Represents the Patient Identifier configuration.
        /// </summary>
        public IdentifierConfiguration PatientIdentifierConfiguration;
        /// <summary>
        /// Represents the Operator Identifier configuration.
        /// </summary>
        public IdentifierConfiguration OperatorIdentifierConfiguration;

        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString()
        {
            // The external gun and PDA scanner configurations are never written here, so they do
            // not appear in this dump.
            StringBuilder sb = new StringBuilder();
            sb.Append("Database Configuration Data:");
            sb.Append(Environment.NewLine);
            sb.Append(string.Format("Device Serial Number: {0}", DeviceSerialNumber));
            sb.Append(Environment.NewLine);
            sb.Append("Internal Scanner Configuration:");
            sb.Append(Environment.NewLine);
            // A null configuration formats as an empty string after the tab rather than throwing,
            // because string.Format treats null arguments as empty.
            sb.Append(string.Format("\t{0}", InternalScannerConfiguration));
            sb.Append(Environment.NewLine);
            sb.Append("RFID Scanner Configuration:");
            sb.Append(Environment.NewLine);
            sb.Append(string.Format("\t{0}", RfidScannerConfiguration));
            sb.Append(Environment.NewLine);
            sb.Append("Patient Identifier Configuration:");
            sb.Append(Environment.NewLine);
            sb.Append(string.Format("\t{0}", PatientIdentifierConfiguration));
            sb.Append(Environment.NewLine);
            sb.Append("Operator Identifier Configuration:");
            sb.Append(Environment.NewLine);
            sb.Append(string.Format("\t{0}", OperatorIdentifierConfiguration));
            sb.Append(Environment.NewLine);
            return sb.ToString();
        }

    }
}
