/*
 * Holds the fields of one R-record as plain string properties on the shared base record type;
 * values, units, ranges and flags all stay as text with no parsing.
 */
namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class ASTMRRecordDTO : ASTMBaseRecordDTO
    {
        public string UniTestID { get; set; }
        public string TestIDName { get; set; }
        public string TestIDType { get; set; }
        public string LocalCode { get; set; }
        public string DataAndMeasurement { get; set; }
        public string Units { get; set; }
        public string ReferenceRange { get; set; }
        public string AbnormalFlag { get; set; }
        public string ResultStatus { get; set; }
    }
}
