/*
 * Holds one device event with its severity and time, the keys of the device, model, location,
 * facility, department and operator involved, and acknowledgement details, all as virtual settable
 * properties.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class DeviceEventsDDO : BaseDO
	{
		public virtual System.String EventName { get; set; }
		
		public virtual System.String EventType { get; set; }
		
		public virtual System.String Severity { get; set; }
		
		public virtual System.Nullable<System.DateTimeOffset> EventDateTime { get; set; }
		
		public virtual System.String DeviceModelName { get; set; }
		
		public virtual System.String DeviceModelDescription { get; set; }
		
		/// <summary>
		/// Every key here is a nullable Int64, so an event may lack any of them, and null is a
		/// different value from 0.
		/// </summary>
		public virtual System.Nullable<System.Int64> DeviceModelPKID { get; set; }
		
		public virtual System.String SerialID { get; set; }
		
		public virtual System.Nullable<System.Int64> DevicePKID { get; set; }
		
		public virtual System.Nullable<System.Int64> LocationPKID { get; set; }
		
		public virtual System.Nullable<System.Int64> FacilityPKID { get; set; }
		
		public virtual System.Nullable<System.Int64> DeptPKID { get; set; }
		
		public virtual System.Nullable<System.Int64> OperatorPKID { get; set; }
		
		/// <summary>
		/// Acknowledged, AcknowledgedBy and AcknowledgedDateTime are set independently; nothing
		/// ties the name or time to the flag.
		/// </summary>
		public virtual System.Nullable<System.Boolean> Acknowledged { get; set; }
		
		public virtual System.String AcknowledgedBy { get; set; }
		
		public virtual System.Nullable<System.DateTimeOffset> AcknowledgedDateTime { get; set; }


	}

}
