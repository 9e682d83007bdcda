/*
 * Holds a Hello message describing a device: identity, software and hardware versions, vendor and
 * model, message size and timeout limits, and lists of supported topics and directives.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    public class HelloDTO
    {
        /// <summary>
        /// The constructor presets fixed identity values, a maximum message size of 32767 and a
        /// timeout of 60; the lists and the name, serial and version fields stay null until set.
        /// </summary>
        public HelloDTO() 
        {
            DeviceID = "C0-A2-6D-43-52-49-4E-47";
            ModelID = "500";
            VendorID = "Cytebex Laboratories";
            ManufacturerName = "Cytebex Point of Care";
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
