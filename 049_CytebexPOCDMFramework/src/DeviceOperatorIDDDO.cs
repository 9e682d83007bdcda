namespace Cytebex.POC.DM.Framework
{
	using Cytebex.POC.Framework;

	/// <summary>
	/// Carries only an OperatorID string on top of BaseDO.
	/// </summary>
	public class DeviceOperatorIDDDO : BaseDO
	{
		public string OperatorID { get; set; }


	}

}
