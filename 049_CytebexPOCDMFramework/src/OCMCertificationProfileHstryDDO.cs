/*
 * Holds one entry tied to CertificationHstryPKID, with the source, name, version, status, criteria
 * details and event time, as virtual settable properties on BaseDO.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class OCMCertificationProfileHstryDDO : BaseDO
	{
		public virtual System.Int64 ID { get; set; }
		
		public virtual System.Int64 CertificationHstryPKID { get; set; }
		
		public virtual System.Int64 DeviceModelPKID { get; set; }
		
		public virtual System.String Source { get; set; }
		
		public virtual System.String Name { get; set; }
		
		/// <summary>
		/// Version is a string here, while OCMProfileDDO keeps Version as a nullable Int32, so
		/// values need converting between the two.
		/// </summary>
		public virtual System.String Version { get; set; }
		
		public virtual System.String Status { get; set; }
		
		public virtual System.String SuperUser { get; set; }
		
		public virtual System.String CriteriaDetails { get; set; }
		
		public virtual System.String Comment { get; set; }
		
		public virtual System.Nullable<System.DateTimeOffset> EventTime { get; set; }
		
		public virtual System.String Description { get; set; }


	}

}
