using System;


namespace Cytebex.POC.DM.Framework 
{
	/// <summary>
	/// This DDO represent related path set information that provide column guys for Generic Action to show MS Test Record Type.
	/// 
	/// Sep.20th, 13
	/// </summary>
	public class RepeatRecordSetDDO
	{
        /// <summary>
        /// Primary key of original test record
        /// </summary>
        public long OriginalRecordPKID { get; set; }
        /// <summary>
        /// Collection of repeat test records
        /// </summary>
        public System.Collections.Generic.List<long > RepeatRecordPKIDList { get; set; }
	}

}
