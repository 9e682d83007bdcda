using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// DeviceDetailTabDTO is used to hold device model's info about its detail tabs in result view.
    /// Each device model's detail tabs on result view can be different.
    /// </summary>
    public class DeviceDetailTabDTO
    {
        /// <summary>
        /// Is default tab
        /// </summary>
        public bool IsDefault { get; set; }
        /// <summary>
        /// Display order
        /// </summary>
        public int Order { get; set; }
        /// <summary>
        /// Tab ID
        /// </summary>
        public string TabID { get; set; }
        /// <summary>
        /// Tab Label
        /// </summary>
        public string Label { get; set; }

    }

    /// <summary>
    /// This class is used to hold a collection of DeviceDetailTabDTOs.
    /// </summary>
    public class DeviceDetailTabsByDeviceModelDTO
    {
        /// <summary>
        /// device model type.
        /// </summary>
        public string DeviceModelType { get; set; }

        /// <summary>
        /// List of the dtos
        /// </summary>
        public List<DeviceDetailTabDTO> DetailTabs { get; set; }
    }
}
