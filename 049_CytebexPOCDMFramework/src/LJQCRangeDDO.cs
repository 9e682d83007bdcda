/*
 * Holds the expected quality-control range of one analyte for a lot and QC level: the expected
 * mean and limits, the user mean and 2SD, the unit and the display order.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class LJQCRangeDDO : BaseDO
    {
        /// <summary>
        /// LotNum is a string here but a long in LJQCRecordDDO, so matching ranges to records needs
        /// a conversion.
        /// </summary>
        public virtual string LotNum { get; set; }

        public virtual string QCLevel { get; set; }

        public virtual long AnalytePKID { get; set; }

        public virtual string AnalyteName { get; set; }

        public virtual double? ExpectedMean { get; set; }

        public virtual double? ExpectedLimitLow { get; set; }

        public virtual double? ExpectedLimitHigh { get; set; }

        public virtual long QCFileDefPKID { get; set; }

        public virtual string ControlSource { get; set; }

        public virtual long? DeviceModelPKID { get; set; }

        public virtual double? UserMean { get; set; }

        public virtual double? User2SD { get; set; }

        public virtual string Unit { get; set; }

        public virtual int? AnalyteOrder { get; set; }
    }
}
