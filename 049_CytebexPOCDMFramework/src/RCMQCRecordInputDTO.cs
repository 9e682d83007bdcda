/*
 * Query parameters for finding RCM QC records by cartridge type, control name, level, lot, test
 * time, operator name parts, device serial and device model.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Parameters for querying RCM QC records.
    /// </summary>
    public class RCMQCRecordInputDTO
    {
        /// <summary>
        /// Nullable, so a query can leave the cartridge type unset. DeviceModelPKID is a plain long
        /// and reads 0 when not set.
        /// </summary>
        public Nullable<long> CartridgeTypePKID { get; set; }

        public string ControlName { get; set; }

        public string LevelCode { get; set; }

        public string CartridgeLotNum { get; set; }

        public DateTimeOffset TestTime { get; set; }

        public string OperatorFirstName { get; set; }

        public string OperatorMiddleName { get; set; }

        public string OperatorLastName { get; set; }

        public string SerialID { get; set; }

        public long DeviceModelPKID { get; set; }
    }
}
