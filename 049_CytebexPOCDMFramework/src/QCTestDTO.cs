/*
 * One row of a QC test list: alert flag, device, test type, control lot and level, location, time,
 * operator, cartridge and status strings, plus the test record ID for lookup.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public class QCTestDTO
    {
        /// <summary>
        /// HasAlert is a plain bool, unlike the string fields, so it reads false when never set.
        /// </summary>
        public bool HasAlert { get; set; }
        public string Label { get; set; }
        public string DeviceModel { get; set; }
        public string SerialNo { get; set; }
        public string TestType { get; set; }
        public string ControlLot { get; set; }
        public string ControlLevel { get; set; }
        public string Location { get; set; }
        public string TestTime { get; set; }
        public string Operator { get; set; }
        public string OperatorID { get; set; }
        public string OperatorName { get; set; }
        public string Cartridge { get; set; }
        public string ResultStatus { get; set; }
        public string LISStatus { get; set; }
        public string Excluded { get; set; }
        public int TestRecordID { get; set; }
    }
}
