/*
 * Pairs a device model type string with the detail tabs to show for that model. Both members are
 * plain auto-properties, and DetailTabs stays null until a caller assigns it.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    public class DeviceDetailTabsByDeviceModelDTO
    {
        /// <summary>
        /// Device model type
        /// </summary>
        public String DeviceModelType
        {
            get;
            set;
        }

        /// <summary>
        /// Device detail tabs based on the device model
        /// </summary>
        public List<DeviceDetailTabDTO> DetailTabs
        {
            get;
            set;
        }
    }
}
