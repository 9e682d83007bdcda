/*
 * One row pairing an original and a corrected patient ID with its test time, operator, device,
 * review comments, LIS status and ward, department and facility. It also carries the start and end
 * date and global location, all as strings.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class InvalidPatientLISDTO : BaseReportDTO
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string GlobalLocation { get; set; }
        public string TestTime { get; set; }
        public string OperatorName { get; set; }
        public string OriginalPatientID { get; set; }
        public string CorrectPatientID { get; set; }
        public string DeviceModel { get; set; }        
        public string SerialNo { get; set; }        
        public string ReviewComments { get; set; }
        public string LISStatus { get; set; }
        public string Ward { get; set; }
        public string Department { get; set; }
        public string Facility { get; set; }
    }
}
