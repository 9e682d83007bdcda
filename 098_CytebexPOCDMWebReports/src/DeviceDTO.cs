/*
 * One device row for a report, with location and combo filter fields alongside name, model, serial
 * number, device location, in-service time, test count, alert and lockout, all as strings.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class DeviceDTO : BaseReportDTO
    {
        public string Location { get; set; }
        public string ComboFilter { get; set; }
        public string DeviceName { get; set; }
        public string DeviceModelName { get; set; }
        public string DeviceSerialNo { get; set; }
        public string DeviceLocation { get; set; }
        public string InServiceTime { get; set; }
        public string TestCount { get; set; }
        public string Alert { get; set; }
        public string Lockout { get; set; }
    }
}
