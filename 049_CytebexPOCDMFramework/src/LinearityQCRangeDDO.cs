/*
 * Holds an expected mean with low and high limits for one analyte, lot and QC level, as virtual
 * settable properties on BaseDO.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class LinearityQCRangeDDO : BaseDO
	{
		public virtual System.String LotNum { get; set; }
		
		public virtual System.String QCLevel { get; set; }
		
		public virtual System.Int64 AnalytePKID { get; set; }
		
		public virtual System.String AnalyteName { get; set; }
		
		/// <summary>
		/// The three expected values are nullable doubles, so a range may have no mean or no limit,
		/// and null must be handled before any comparison.
		/// </summary>
		public virtual System.Nullable<System.Double> ExpectedMean { get; set; }
		
		public virtual System.Nullable<System.Double> ExpectedLimitLow { get; set; }
		
		public virtual System.Nullable<System.Double> ExpectedLimitHigh { get; set; }
		
		public virtual System.Int64 QCFileDefPKID { get; set; }
		
		public virtual System.String ControlSource { get; set; }
		
		public virtual System.Nullable<System.Int64> DeviceModelPKID { get; set; }
		
		public virtual System.String Unit { get; set; }


	}

}
