using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.EDDProtocol
{
    /// <summary>
    /// SYSTEM_INFO message DO
    /// </summary>
    public class SystemInfoMessageDO : EDDMessageDO
    {
        /// <summary>
        /// Name is the command word on the wire. Only HWVersion and SWVersion are written by the
        /// translator; the other properties are not sent.
        /// </summary>
        public SystemInfoMessageDO()
        {
            Name = "SYSTEM_INFO";
        }

        /// <summary>
        /// MODEL_NAME
        /// </summary>
        public string ModelName { get; set; }

        /// <summary>
        /// DEVICE_NAME
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// SERIAL_NUMBER
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// HW_VERSION
        /// </summary>
        public string HWVersion { get; set; }

        /// <summary>
        /// SW_VERSION
        /// </summary>
        public string SWVersion { get; set; }
    }
}
