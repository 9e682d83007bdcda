/*
 * One quality check row: quality code, serial number, operator, patient ID, location, test time
 * and cartridge, plus the start and end date, global location and combo filter, all strings.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class QualityCheckDTO : BaseReportDTO
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string GlobalLocation { get; set; }
        public string ComboFilter { get; set; }
        public string QualityCode { get; set; }
        public string SerialNo { get; set; }
        public string Operator { get; set; }
        public string PatientID { get; set; }
        public string Location { get; set; }
        public string TestTime { get; set; }
        public string Cartridge { get; set; }
    }
}
