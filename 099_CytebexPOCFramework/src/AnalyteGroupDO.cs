/*
 * Groups analytes under an OrderNum and holds collections of the analytes, cartridge-type links
 * and panel links that point at it. The group itself has no parent keys.
 */
using System;
using System.Collections.Generic;
using System.Data.Spatial;
namespace Cytebex.POC.Framework
{
    public class AnalyteGroupDO:BaseDO
    {
        public virtual Nullable<System.DateTimeOffset> CreateTime { get; set; }
    
        /// <summary>
        /// OrderNum is a non-nullable int, so a new group starts at 0 until it is set.
        /// </summary>
        public virtual int OrderNum { get; set; }

		#region Navigation properties
		
		/// <summary>
		/// The setter stores the reference only when it differs and leaves null in place. It does
		/// not set each analyte's AnalyteGroup or key.
		/// </summary>
		private ICollection<AnalyteDO> _analytes;
		public virtual ICollection<AnalyteDO> Analytes
		{
			get { return _analytes; }
			set
			{
				if (!ReferenceEquals(_analytes, value))
				{
		            _analytes = value;
	            }
	        }
		}
		
		private ICollection<AnalyteByCartridgeTypeDO> _analyteByCartridgeTypes;
		public virtual ICollection<AnalyteByCartridgeTypeDO> AnalyteByCartridgeTypes
		{
			get { return _analyteByCartridgeTypes; }
			set
			{
				if (!ReferenceEquals(_analyteByCartridgeTypes, value))
				{
		            _analyteByCartridgeTypes = value;
	            }
	        }
		}
		
		private ICollection<AnalyteByPanelDO> _analyteByPanels;
		public virtual ICollection<AnalyteByPanelDO> AnalyteByPanels
		{
			get { return _analyteByPanels; }
			set
			{
				if (!ReferenceEquals(_analyteByPanels, value))
				{
		            _analyteByPanels = value;
	            }
	        }
		}
		#endregion
    }
}
