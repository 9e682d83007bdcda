/*
 * One LIS failure row: test time, panel, LIS status and message, location, operator name and ID,
 * device serial number, patient ID, and ward, department and facility. It sits alongside the start
 * and end date and global location, all as strings.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class LISFailureDTO : BaseReportDTO
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string GlobalLocation { get; set; }
        public string TestTime { get; set; }
        public string Panel { get; set; }
        public string LISStatus { get; set; }
        public string LISMessage { get; set; }
        public string LocationName { get; set; }
        public string OperatorName { get; set; }
        public string DeviceSerailNo { get; set; }
        public string OperatorID { get; set; }
        public string PatientID { get; set; }
        public string Ward { get; set; }
        public string Department { get; set; }
        public string Facility { get; set; }
    }
}
