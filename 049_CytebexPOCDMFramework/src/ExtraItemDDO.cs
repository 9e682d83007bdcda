/*
 * Holds one named item with a value, display name and CodeType, all as plain strings.
 */
namespace Cytebex.POC.DM.Framework
{
	using Cytebex.POC.Framework;

	public class ExtraItemDDO : BaseDO
	{
		public string Value { get; set; }
		
		public string DisplayName { get; set; }
		
		public string Name { get; set; }
		
		public string CodeType { get; set; }


	}

}
