/*
 * Wraps a single DataItem typed as object, so readers must cast it back to its real type.
 */
namespace Cytebex.POC.DM.Framework
{
	using Cytebex.POC.Framework;

	public class DirectSearchDDO : BaseDO
	{
		public object DataItem { get; set; }


	}
}
