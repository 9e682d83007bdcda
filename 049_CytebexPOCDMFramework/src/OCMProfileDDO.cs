/*
 * Holds one certification profile for a device model, with its version, phase, interval, credit
 * window, default and auto-cert flags, linked profile and update details, as virtual settable
 * properties.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class OCMProfileDDO : BaseDO
	{
		public virtual System.Int64 DeviceModelPKID { get; set; }
		
		public virtual System.Nullable<System.Int32> Version { get; set; }
		
		public virtual System.String Comment { get; set; }
		
		public virtual System.String CertPhase { get; set; }
		
		public virtual System.Int32 CertInterval { get; set; }
		
		public virtual System.Nullable<System.Boolean> IsOrganizationDefault { get; set; }
		
		/// <summary>
		/// CertInterval is a required Int32 while CreditWindow is nullable, so only CreditWindow
		/// can signal no value; CertInterval reads 0 when unset.
		/// </summary>
		public virtual System.Nullable<System.Int32> CreditWindow { get; set; }
		
		public virtual System.Boolean AutoCertEnabled { get; set; }
		
		/// <summary>
		/// LinkedProfileID is an Int32, while the PKID keys elsewhere are Int64.
		/// </summary>
		public virtual System.Nullable<System.Int32> LinkedProfileID { get; set; }
		
		public virtual System.String Updater { get; set; }
		
		public virtual System.DateTimeOffset UpdateTime { get; set; }
		
		public virtual System.DateTimeOffset CreateTime { get; set; }
		
		public virtual System.String DeviceModelName { get; set; }
		
		public virtual System.String DMDescription { get; set; }


	}

}
