/*
 * Holds one quality-control test result: the lot, QC level and analyte; the measured and reported
 * values; and the operator, device and cartridge, with a key for each.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class LJQCRecordDDO : BaseDO
    {
        public virtual long RecordPKID { get; set; }

        public virtual long LotNum { get; set; }

        public virtual string QCLevel { get; set; }

        public virtual long QCFileDefPKID { get; set; }

        public virtual DateTimeOffset? TestTime { get; set; }

        public virtual long? AnalytePKID { get; set; }

        public virtual string AnalyteName { get; set; }

        /// <summary>
        /// Value is a non-nullable double, while ReportedValue is a separate string, so the two can
        /// differ in form.
        /// </summary>
        public virtual double Value { get; set; }

        public virtual string ReportedValue { get; set; }

        public virtual string UnitLabel { get; set; }

        public virtual string OperatorName { get; set; }

        public virtual string OperatorID { get; set; }

        public virtual string DeviceModelName { get; set; }

        public virtual string DeviceName { get; set; }

        public virtual string CartridgeLotNum { get; set; }

        public virtual string CartridgeTypeName { get; set; }

        /// <summary>
        /// Excluded is a nullable bool, so it has three states: true, false and unset.
        /// </summary>
        public virtual bool? Excluded { get; set; }

        public virtual long? CartridgeLotPKID { get; set; }

        public virtual long? CartridgeTypePKID { get; set; }

        /// <summary>
        /// DeviceModelPKID is required, while the device, location and cartridge keys are nullable.
        /// </summary>
        public virtual long DeviceModelPKID { get; set; }

        public virtual long? DevicePKID { get; set; }

        public virtual long? LocationPKID { get; set; }

        public virtual long TestRecordPKID { get; set; }
    }
}
