/*
 * One control lot row for a list report: name, number, type, control level, device model, expiry
 * and manufacturer, all as strings.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class ControlLotListDTO : BaseReportDTO
    {
        public string LotName { get; set; }
        public string LotNum { get; set; }
        public string LotType { get; set; }
        public string ControlLevel { get; set; }
        public string DeviceModel { get; set; }
        public string ExpirationDate { get; set; }
        public string Manufacturer { get; set; }
    }
}
