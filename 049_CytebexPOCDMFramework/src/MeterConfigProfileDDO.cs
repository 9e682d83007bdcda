/*
 * Holds one configuration attribute name and value together with its profile, category header,
 * device model and device, and is visible only inside this assembly.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    internal class MeterConfigProfileDDO : BaseDO
    {
        public long ConfigProfilePKID { get; set; }

        public string ConfigProfileName { get; set; }

        public Nullable<DateTimeOffset> ConfigProfileUpdateTime { get; set; }

        public string CategoryHeaderName { get; set; }

        /// <summary>
        /// CategoryHeaderUpdateTime is a string, while the other update times here are nullable
        /// DateTimeOffset values, so it needs parsing before any time comparison.
        /// </summary>
        public string CategoryHeaderUpdateTime { get; set; }

        public string ConfigAttributeName { get; set; }

        public string ConfigAttributeValue { get; set; }

        public long DeviceModelPKID { get; set; }

        public string DeviceModelName { get; set; }

        public long DevicePKID { get; set; }

        public Nullable<DateTimeOffset> DeviceProfileUpdateTime { get; set; }
    }
}
