using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
	/// <summary>
	/// Domain object for Cartridge Analyte Group
	/// </summary>
	///
	public class CartridgeAnalyteGroupDDO : BaseDO
	{
		/// <summary>
		/// Primary key for Cartridge Type
		/// </summary>
		public Int64 CartridgeTypePKID { get; set; }
        /// <summary>
        /// Cartridge Type Name
        /// </summary>
        public string CartridgeTypeName { get; set; }
        
        /// <summary>
		/// Order of the analytes in the group
		/// </summary>
		public int AnalyteOrder { get; set; }
        
        /// <summary>
		/// meansured or not
		/// </summary>
		public Boolean IsMeasured { get; set; }

        /// <summary>
		/// Analyte group name
		/// </summary>
		public string GroupName { get; set; }
        
        /// <summary>
		/// analyte group order
		/// </summary>
		public Int32 GroupOrder { get; set; }
        
        /// <summary>
		/// Primary key for analyte
		/// </summary>
		public Int64 AnalytePKID { get; set; }
        
        /// <summary>
		/// Analyte name
		/// </summary>
		public string AnalyteName { get; set; }
       
        /// <summary>
        /// Group Label
        /// </summary>
        public string GroupLabel { get; set; }
	}
}
