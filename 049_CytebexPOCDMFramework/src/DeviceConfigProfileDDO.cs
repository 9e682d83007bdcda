/*
 * Holds a device's profile assignment state, including current and installed profile names,
 * version, assigner and update time, as plain settable properties on BaseDO.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class DeviceConfigProfileDDO : BaseDO
	{        
        public string Name { get; set; }
        public string SerialID { get; set; }
        public long LocationPKID { get; set; }
        public long ConfigProfilePKID { get; set; }
        public string DeviceLocation { get; set; }
        /// <summary>
        /// CurrentProfile and InstalledProfile are separate strings, so they can differ; nothing in
        /// this class keeps them in step.
        /// </summary>
        public string CurrentProfile { get; set; }
        public int CurrentVersion { get; set; }
        public string InstalledProfile { get; set; }
        public string Assigner { get; set; }
        public bool localize { get; set; }
        public virtual Nullable<DateTimeOffset> UpdateTime { get; set; }  
        public long DeviceModelPKID { get; set; }

	}

}
