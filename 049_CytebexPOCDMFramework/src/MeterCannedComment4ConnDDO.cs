/*
 * Holds one comment Text with its SortOrder, language, device model, test type and optional
 * cartridge type, plus an update time and CUDCode.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class MeterCannedComment4ConnDDO : BaseDO
	{
		public string Text { get; set; }
		
		public int SortOrder { get; set; }
		
		public long LanguagePKID { get; set; }
		
		public long DeviceModelPKID { get; set; }
		
		public string DeviceModelName { get; set; }
		
		public long TestTypePKID { get; set; }
		
		public string TestTypeName { get; set; }
		
		/// <summary>
		/// Only the cartridge type key is nullable, so a comment may have no cartridge type, while
		/// the other keys read 0 when unset.
		/// </summary>
		public Nullable<long> CartridgeTypePKID { get; set; }
		
		public string CartridgeTypeName { get; set; }
		
		public Nullable<DateTimeOffset> UpdateTime { get; set; }
		
		public Int32 CUDCode { get; set; }


	}

}
