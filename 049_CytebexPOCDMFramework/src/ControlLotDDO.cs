/*
 * Describes a control lot as plain settable properties on BaseDO, pairing each related PKID with
 * its display text.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class ControlLotDDO : BaseDO
	{
		public string LotNum { get; set; }
		
		public string QCLevel { get; set; }
		
		public Nullable<DateTimeOffset> ExpirationDate { get; set; }
		
		public string Manufacturer { get; set; }
		
		public Nullable<DateTimeOffset> InServiceDate { get; set; }
		
		/// <summary>
		/// These PKIDs are nullable, so a lot can carry no device model, test type or control type,
		/// and null is a different value from 0.
		/// </summary>
		public Nullable<long> DeviceModelPKID { get; set; }
		
		public string DeviceModelDescription { get; set; }
		
		public Nullable<long> TestTypePKID { get; set; }
		
		public string TestTypeDescription { get; set; }
		
		public Nullable<long> ControlTypePKID { get; set; }
		
		public string ControlTypeName { get; set; }


	}

}
