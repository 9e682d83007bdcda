/*
 * Scan event for an operator ID that reports whether the scan came from the external RFID scanner
 * and appends the ID to the base text.
 */
using System;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    public class OperatorIdScannedDataEvent : BarcodeScannedDataEvent
    {
        /// <summary>
        /// The operator's Id as set in the UI Config Database
        /// </summary>
        public string OperatorId { get; set; }

        /// <summary>
        /// True only when SourceScannerType is ScannerType.ExternalRfid; it is worked out on each
        /// read, not stored.
        /// </summary>
        public bool IsRfidData
        {
            get { return SourceScannerType == ScannerType.ExternalRfid; }
        }

        public OperatorIdScannedDataEvent()
            : base()
        {
        }
        public OperatorIdScannedDataEvent(IScannedDataEvent original)
            : base(original)
        {
        }

        public override string ToString()
        {
            return base.ToString() + ", " + String.Format(
            "OperatorID: {0} ",
            OperatorId);
        }
    }
}
