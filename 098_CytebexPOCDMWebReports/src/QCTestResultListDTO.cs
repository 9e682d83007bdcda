/*
 * One row in the QC result list: start and end date, location and combo filter, then device model
 * and serial, test location and time, operator name and ID, test type, control level, result
 * status and cartridge.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class QCTestResultListDTO : BaseReportDTO
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string Location { get; set; }
        public string ComboFilter { get; set; }
        public string DeviceModel { get; set; }
        public string DeviceSerialNo { get; set; }
        public string TestLocation { get; set; }
        public string TestTime { get; set; }
        public string OperatorName { get; set; }
        public string OperatorID { get; set; }
        public string TestType { get; set; }
        public string ControlLevel { get; set; }
        public string ResultStatus { get; set; }
        public string Cartridge { get; set; }
    }
}
