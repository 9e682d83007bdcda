using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    /// <summary>
    /// Specifies an RFID Scanner Configuration
    /// </summary>
    [DataContract()]
    public class RfidScannerConfiguration : ScannerConfiguration
    {

        /// <summary>
        /// A type for each type of RFID tag the scanner is configured for
        /// </summary>
        [DataMember()]
        public List<RfidCardType> RfidCardTypes { get; set; }

        /// <summary>
        /// default constructor
        /// </summary>
        public RfidScannerConfiguration()
        {
            // Starts empty rather than null so ToString and callers can enumerate without a null
            // check.
            RfidCardTypes = new List<RfidCardType>(); 
        }

        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString()
        {
            // Every card type is followed by ", ", so the result keeps a trailing separator, and
            // with no card types it is just the label.
            string val = "Enabled Card Types: ";
            foreach (RfidCardType cardtype in RfidCardTypes)
            {
                val += cardtype + ", ";
            }
            return val;
        }
       
    }
}
