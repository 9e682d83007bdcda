namespace Cytebex.POC.DM.DashboardServerUIService
{
    /// <summary>
    /// Device entry shown on the dashboard.
    /// </summary>
    public class DashboardDeviceDTO
    {
        /// <summary>
        /// Name and key of one device entry.
        /// </summary>
        public string Name { get; set; }
        public long DeviceID { get; set; }
    }
}
