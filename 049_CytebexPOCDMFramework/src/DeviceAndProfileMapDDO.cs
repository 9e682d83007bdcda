/*
 * Links a device, by Devicepkid and SerialID, to a configuration profile, device model and
 * facility through plain settable properties.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class DeviceAndProfileMapDDO : BaseDO
	{        
        public int MeterCOMID { get; set; }
        public long DeviceModelPKID { get; set; }
        /// <summary>
        /// Only ProfileUpdateTime is nullable; the long keys and MeterCOMID read 0 when unset.
        /// </summary>
        public Nullable<DateTimeOffset> ProfileUpdateTime { get; set; }
        public long FacilityPKID { get; set; }
        public long Devicepkid { get; set; }
        public long ConfigProfilePKID { get; set; }
        public string SerialID { get; set; }			
	}

}
