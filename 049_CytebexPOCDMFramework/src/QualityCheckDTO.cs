/*
 * Holds one quality check entry as strings, linked to a test record by TestRecordID.
 */
namespace Cytebex.POC.DM.Framework
{
    public class QualityCheckDTO
    {

        /// <summary>
        /// Ten display fields start as "-". QCCType, QCCShortDescription, OperatorID, OperatorName
        /// and Label stay null, so Operator and the two operator fields can differ in being null.
        /// </summary>
        public QualityCheckDTO()
        {
            QualityCode="-";
            SerialNo="-";
            DeviceModel="-";
            Operator="-";
            TestType="-";
            PatientID="-";
            Location="-";
            TestTime="-";
            CartridgeLot="-";
            Cartridge="-";
        }
        public string QualityCode { get; set; }
        public string QCCType { get; set; }
        public string QCCShortDescription { get; set; }
        public string SerialNo { get; set; }
        public string DeviceModel { get; set; }
        public string Operator { get; set; }
        public string OperatorID { get; set; }
        public string OperatorName { get; set; }
        public string TestType { get; set; }
        public string PatientID { get; set; }
        public string Location { get; set; }
        public string TestTime { get; set; }
        public string CartridgeLot { get; set; }
        public string Cartridge { get; set; }

        /// <summary>
        /// 0 also stands for an unset record key, since the constructor never assigns it.
        /// </summary>
        public int TestRecordID { get; set; }

        public string Label { get; set; }
    }
}
