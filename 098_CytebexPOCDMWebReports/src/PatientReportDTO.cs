/*
 * One patient row: combo filter, ID, first and last name, date of birth, MRN, admission time and
 * gender, all as strings.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class  PatientReportDTO : BaseReportDTO
    {
        public string ComboFilter { get; set; }
        public string PatientID { get; set; }
        public string PatientFirstName { get; set; }
        public string PatientLastName { get; set; }
        public string DOB { get; set; }
        public string MRN { get; set; }
        public string AdmissionTime { get; set; }
        public string Gender { get; set; }
    }
}
