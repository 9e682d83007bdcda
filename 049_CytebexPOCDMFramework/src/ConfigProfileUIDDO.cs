/*
 * Holds a configuration profile's assignment, version, device model and default flags as plain
 * virtual properties on BaseDO, with no logic of its own.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class ConfigProfileUIDDO : BaseDO
	{
		public virtual string Assigner { get; set; }
		
		public virtual string Assigned { get; set; }
		
		public virtual System.Nullable<DateTimeOffset> UpdateTime { get; set; }
		
		public virtual System.Int32 Version { get; set; }
		
		public virtual string DeviceModelName { get; set; }
		
		public virtual System.Int64 DeviceModelPKID { get; set; }
		
		public virtual string Description { get; set; }
		
		public virtual string Comment { get; set; }
		
		public virtual System.Boolean IsOrganizationDefault { get; set; }
		
		/// <summary>
		/// Unlike IsOrganizationDefault, this flag is nullable, so null stands apart from false;
		/// code copying between the two must choose a value for null.
		/// </summary>
		public virtual System.Nullable<System.Boolean> IsFactoryDefault { get; set; }
		
		public virtual System.Boolean localize { get; set; }


	}

}
