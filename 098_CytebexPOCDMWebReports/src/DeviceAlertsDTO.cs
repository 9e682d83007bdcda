/*
 * One device alert: its name and description as strings.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class DeviceAlertsDTO
    {
        public string AlertName { get; set; }
        public string Description { get; set; }
    }
}
