namespace Cytebex.POC.DM.Framework
{
	using Cytebex.POC.Framework;

	/// <summary>
	/// Carries only a PatientID string on top of BaseDO.
	/// </summary>
	public class PatientADTID4ConnDDO : BaseDO
	{
		public string PatientID { get; set; }


	}

}
