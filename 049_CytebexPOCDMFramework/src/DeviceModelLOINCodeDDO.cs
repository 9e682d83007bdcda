/*
 * Maps a device model, by ModelPKID and ModelName, plus an analyte and specimen type, to a Code
 * string, as plain settable properties.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class DeviceModelLOINCodeDDO : BaseDO
	{
		public virtual System.Int64 ModelPKID { get; set; }
		
		public virtual string ModelName { get; set; }
		
		public virtual string AnalyteName { get; set; }
		
		public virtual string SpecimenTypeCode { get; set; }
		
		public virtual string Code { get; set; }
		
		public virtual string SpecimenTypeName { get; set; }


	}

}
