using System.ServiceModel;
using Cytebex.POC.Framework;
namespace Cytebex.POC.DM.Framework
{
	/// <summary>
	/// OCM Competency criteria management
	/// </summary>
	public interface IOCMCompetencyCriteriaMgr
	{		
		/// <summary>
		/// Save the competency criterias
		/// </summary>
        /// <param name="ocmCriteria">Competency Criteria</param>
        bool SaveCompetencyCriteria(OCMCriteriaDO ocmCriteria, DeviceModelDO deviceModel);
	}
}
