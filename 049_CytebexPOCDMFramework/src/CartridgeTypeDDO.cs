using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
	/// <summary>
	/// Domain object for Cartridge type
	/// </summary>
	///
	public class CartridgeTypeDDO : BaseDO
	{
		/// <summary>
		/// Cartridge Type name
		/// </summary>
		public virtual string CartridgeName { get; set; }
	}
}
