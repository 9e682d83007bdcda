using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
	/// <summary>
	/// This class represent the ReagentLotNum for data transfer object for Connectivity.
	/// 
	/// This DDO only contains the ReargetnLotNum as string. There is no any special for designed for it. 
	/// 
	/// Sept.21th, 2012.
	/// </summary>
    public class ReagentLotNum4ConnDDO : BaseDO
	{
        /// <summary>
        /// Actual LotNum of the Reagent.
        /// </summary>
        public string LotNum { get; set; }

	}
}
