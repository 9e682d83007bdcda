/*
 * Maps a device model name to a driver class name, using a static table filled once before first
 * use with a single entry.
 */
using Cytebex.POC.Framework;
using System.Collections.Generic;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public static class DriverConfig
    {
        private static IDictionary<string, string> _deviceDrivers;

        static DriverConfig()
        {
           _deviceDrivers = new Dictionary<string, string> ();
           _deviceDrivers.Add("piccolo xpress", "PiccoloDriver");
        }

        /// <summary>
        /// Get DeviceDriver Name by Device Name
        /// </summary>
        /// <param name="deviceName"></param>
        /// <returns></returns>
        public static string GetDeviceDriverByDevice(string deviceName)
        {
            // The lookup is exact and case-sensitive; an unknown name throws KeyNotFoundException
            // instead of returning null.
            return _deviceDrivers[deviceName];
        }
    }
}
