using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Requests an upload of data from a device
    /// </summary>
    [DataContract()]
    public class PerformDeviceUploadCommand
    {
        /// <summary>
        /// The ID of the device to upload from
        /// </summary>
        [DataMember()]
        public long DeviceID { get; set; }

        /// <summary>
        /// The upload command type
        /// </summary>
        [DataMember()]
        public UploadCommandType CommandType { get; set; }

        /// <summary>
        /// The upload mode
        /// </summary>
        [DataMember()]
        public UploadMode Mode { get; set; }
    }
}
