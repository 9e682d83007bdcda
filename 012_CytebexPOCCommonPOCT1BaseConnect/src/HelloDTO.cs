/*
 * Hello message data describing a device: its identity, versions, vendor, model, message size and
 * time-out limits, and lists of supported topics and directives.
 */
using System.Collections.Generic;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class HelloDTO
    {
        /// <summary>
        /// Seeds fixed defaults for device ID, model, vendor, manufacturer, maximum message size
        /// and application time-out; every other string and both lists stay null until set.
        /// </summary>
        public HelloDTO()
        {
            DeviceID = "C0-A2-6D-43-52-49-4E-47"; 
            ModelID = "500";
            VendorID = "Example Vendor";
            ManufacturerName = "Example Manufacturer";
            MaxMessageSize = 32767;
            ApplicationTimeOut = 60;
        }

        public string MessageID { get; set; }
        public string DeviceID { get; set; }
        public string DeviceName { get; set; }
        public string DeviceSN { get; set; }
        public string SWVersion { get; set; }
        public string HWVersion { get; set; }
        public string VendorID { get; set; }
        public string ManufacturerName { get; set; }
        public string ModelID { get; set; }
        public int MaxMessageSize { get; set; }
        public float ApplicationTimeOut { get; set; }
        public List<string> TopicsSupported { get; set; }
        public List<string> SupportedDirectives { get; set; }

    }
}
