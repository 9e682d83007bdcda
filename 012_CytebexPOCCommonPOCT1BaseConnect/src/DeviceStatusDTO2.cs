/*
 * Device status data: counts of new test records, events and data-form entries, a lock flag,
 * per-category last-update times that stay null when unset, and integer CRC values for the
 * operator and patient ID lists.
 */
using System;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class DeviceStatusDTO2
    {
        public string MessageID { get; set; }
        public DateTime CreationTime { get; set; }
        public int NewTestRecordCount { get; set; }
        public int NewEventCount { get; set; }
        public int NewDataFormEntryCount { get; set; }
        public bool IsLocked { get; set; }
        public DateTime? TestResultUpdateTime { get; set; }
        public DateTime? EventUpdateTime { get; set; }
        public DateTime? DataFormEntryUpdateTime { get; set; }
        public DateTime? OperatorUpdateTime { get; set; }
        public DateTime? PatientUpdateTime { get; set; }
        public DateTime? CartridgeLotUpdateTime { get; set; }
        public int OperatorIdCRC { get; set; }
        public int PatientIdCRC { get; set; }
    }
}
