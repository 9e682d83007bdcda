/*
 * One row of the patient result list: start and end date, location and combo filter beside patient
 * name and ID, panel, test time, operator, device and LIS transfer status.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class PatientTestResultListDTO : BaseReportDTO
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string Location { get; set; }
        public string ComboFilter { get; set; }
        public string PatientName { get; set; }
        public string PatientID { get; set; }
        public string Panel { get; set; }
        public string TestTime { get; set; }
        public string Operator { get; set; }        
        public string Device { get; set; }
        public string LISTransferStatus { get; set; }

    }
}
