using System;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    public class PatientIdScannedDataEvent : BarcodeScannedDataEvent
    {
        /// <summary>
        /// The patient's Id as set in the UI Config Database
        /// </summary>
        public string PatientId { get; set; }

        /// <summary>
        /// For Opticon Scanners this will contain a 40-character SHA1 Hash validation
        /// string corresponding to the API that returns the QC result.
        /// </summary>
        public string Sha1ValidationHash { get; set; }

        /// <summary>
        /// The hash is left null unless the scanner sets it.
        /// </summary>
        public PatientIdScannedDataEvent()
            : base()
        {
        }
        public PatientIdScannedDataEvent(IScannedDataEvent original)
            : base(original)
        {
        }

        /// <summary>
        /// Appends the patient ID and the hash to the base description.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + ", " + String.Format(
            "PatientID: {0}, Hash {1}",
            PatientId, Sha1ValidationHash);
        }
    }
}
