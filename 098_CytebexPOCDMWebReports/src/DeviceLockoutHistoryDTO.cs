/*
 * One lockout history entry: a time string and a description.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class DeviceLockoutHistoryDTO
    {
        public string Time { get; set; }
        public string Description { get; set; }
    }
}
