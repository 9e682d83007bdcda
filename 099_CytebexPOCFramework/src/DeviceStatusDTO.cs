namespace Cytebex.POC.Framework
{
    /// <summary>
    /// The device status DTO describes current status of the device. This value can be used by the device to decide after
    /// it has completed all the POSTs.
    /// </summary>
    public class DeviceStatusDTO
    {
        /// <summary>
        /// Used to return the number of new observations that are saved (not suppressed or deleted)
        /// </summary>
        public int NewObservationCount { get; set; }
        /// <summary>
        /// Used to return the number of new events that are saved (not suppressed or deleted)
        /// </summary>
        public int NewEventCount { get; set; }
        /// <summary>
        /// Used to return the number of new DFEs that are saved (not suppressed or deleted)
        /// </summary>
        public int NewDFECount { get; set; }
        /// <summary>
        /// Indicate the device condition
        /// </summary>
        public DeviceCondition DeviceCondition { get; set; }
        /// <summary>
        /// Last updated time for test records and device events
        /// </summary>
        public System.DateTimeOffset? OBSUpdateDTT { get; set; }
        /// <summary>
        /// Last updated time for device events
        /// </summary>
        public System.DateTimeOffset? EventUpdateDTT { get; set; }
        /// <summary>
        /// Last updated time for device feedback entries
        /// </summary>
        public System.DateTimeOffset? DFEUpdateDTT { get; set; }
        /// <summary>
        /// Latest DateTime of IO1
        /// Need to save it for performance driven load
        /// </summary>
        public System.DateTimeOffset? OperatorUpdateDTT { get; set; }
        /// <summary>
        /// Latest DateTime of IO14
        /// Need to save it for performance driven load
        /// </summary>
        public System.DateTimeOffset? PatientUpdateDTT { get; set; }
        /// <summary>
        /// DateTime of new ReagentLotList, called as ReagentLotListUpdateDTT
        /// Need to save it for performance driven load
        /// </summary>
        public System.DateTimeOffset? ReagentLotListUpdateDTT { get; set; }
        /// <summary>
        /// DateTime of  AddlInfoConfigSets.
        /// </summary>
        public System.DateTimeOffset? MeterCannedCommentListUpdateDTT { get; set; }
        /// <summary>
        /// DateTime of MeterConfigSets.
        /// </summary>
        public System.DateTimeOffset? MeterConfigListUpdateDTT { get; set; }
        /// <summary>
        /// OperatorList CRC, called as OprIDCRC
        /// </summary>
        public System.Int32? OprIDCRC { get; set; }
        /// <summary>
        /// PatientList CRC, called as PatientIDCRC
        /// </summary>
        public System.Int32? PatientIDCRC { get; set; }
        /// <summary>
        /// ReagentLot CRC, called as ReagentLotCRC
        /// </summary>
        public System.Int32? ReagentLotListCRC { get; set; }
        /// <summary>
        /// CRC of the canned comment list, to compare with the list update time.
        /// </summary>
        public System.Int32? MeterCannedCommentListCRC { get; set; }
        /// <summary>
        /// CRC of the meter configuration list, to compare with the list update time.
        /// </summary>
        public System.Int32? MeterConfigListCRC { get; set; }
    }
}
