/*
 * One operator row: location and combo filter, operator name and ID, device model, operator
 * location, and an Active value kept as a string.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class OperatorReportDTO : BaseReportDTO
    {
        public string Location { get; set; }
        public string ComboFilter { get; set; }
        public string OperatorName { get; set; }
        public string OperatorID { get; set; }
        public string DeviceModel { get; set; }
        public string OperatorLocation { get; set; }
        public string Active { get; set; }
    }
}
