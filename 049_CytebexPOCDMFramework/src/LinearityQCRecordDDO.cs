/*
 * Holds one measured value for an analyte, lot and QC level, along with the operator, device,
 * cartridge and location tied to it, as virtual settable properties on BaseDO.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class LinearityQCRecordDDO : BaseDO
	{
		public virtual System.Int64 RecordPKID { get; set; }
		
		public virtual System.String LotNum { get; set; }
		
		public virtual System.String QCLevel { get; set; }
		
		public virtual System.Int64 QCFileDefPKID { get; set; }
		
		public virtual System.Nullable<System.DateTimeOffset> TestTime { get; set; }
		
		public virtual System.String AnalyteName { get; set; }
		
		/// <summary>
		/// Value is a non-nullable double, unlike the expected limits in LinearityQCRangeDDO, so an
		/// unset record reads as 0 rather than null.
		/// </summary>
		public virtual System.Double Value { get; set; }
		
		public virtual System.String UnitLabel { get; set; }
		
		public virtual System.String OperatorName { get; set; }
		
		public virtual System.String OperatorID { get; set; }
		
		public virtual System.String DeviceModelName { get; set; }
		
		public virtual System.String DeviceName { get; set; }
		
		public virtual System.String CartridgeLotNum { get; set; }
		
		public virtual System.String CartridgeTypeName { get; set; }
		
		/// <summary>
		/// Excluded is nullable, so null is not the same as false here; code that reads it must
		/// choose how to treat null.
		/// </summary>
		public virtual System.Nullable<System.Boolean> Excluded { get; set; }
		
		public virtual System.Nullable<System.Int64> CartridgeLotPKID { get; set; }
		
		public virtual System.Nullable<System.Int64> CartridgeTypePKID { get; set; }
		
		public virtual System.Int64 DeviceModelPKID { get; set; }
		
		public virtual System.Nullable<System.Int64> DevicePKID { get; set; }
		
		public virtual System.Nullable<System.Int64> LocationPKID { get; set; }
		
		public virtual System.Int64 TestRecordPKID { get; set; }


	}

}
