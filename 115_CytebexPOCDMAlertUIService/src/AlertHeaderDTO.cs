/*
 * Carries one alert's identifier, device model name and event time.
 */
using System;

namespace Cytebex.POC.DM.AlertUIService
{
    public class AlertHeaderDTO
    {
        
        public long ID { get; set; }
        public string DeviceModelName { get; set; }

        public DateTime EventDateTime { get; set; }
    }
}
