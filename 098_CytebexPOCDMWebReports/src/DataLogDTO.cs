/*
 * Carries a data log row with its range and filter fields: start and end date, global location and
 * combo filter. It adds test type, patient, operator, device model, cartridge, location and test
 * time, all as strings.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class DataLogDTO : BaseReportDTO
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string GlobalLocation { get; set; }
        public string ComboFilter { get; set; }
        public string TestType { get; set; }
        public string PatientID { get; set; }
        public string Operator { get; set; }
        public string DeviceModel { get; set; }
        public string Cartridge { get; set; }
        public string Location { get; set; }
        public string TestTime { get; set; }

    }
}
