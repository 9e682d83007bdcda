/*
 * One QC test row giving time, operator, result status, device, control and compliance flag, all
 * as strings.
 */
namespace Cytebex.POC.DM.Framework
{
    public class RCMProfileEntryDTO
    {
        public string QCTestTime { get; set; }
        public string OperatorName { get; set; }
        public string QCResultStatus { get; set; }
        public string DeviceInformation { get; set; }
        public string ControlName { get; set; }
        public string IsComplied { get; set; }
    }
}
