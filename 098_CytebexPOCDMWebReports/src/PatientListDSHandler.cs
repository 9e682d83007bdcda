using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    /// Data source handler of patient list report.
    /// </summary>
    class PatientListDSHandler : IReportDSHandler
    {
        #region Public Method
        /// <summary>
        /// Get patient list data source.
        /// </summary>
        /// <param name="filters">A filter list.</param>
        /// <returns>Patient list</returns>
        public object GetDataSource(List<FilterDO> filters)
        {
            // The ADT setting is read again on every report request, so a configuration change
            // affects the next report without a restart.
            Cytebex.POC.DM.SystemConfigManagement.SystemConfigMgr systemconfigmgr = new Cytebex.POC.DM.SystemConfigManagement.SystemConfigMgr();

            //Test the ADT Support
            var ADTSupport = systemconfigmgr.IsADTSupported();
            // With ADT support on, rows come from the admission-aware query, which adds patient ID
            // and admission date; otherwise the plain patient query is used.
            if (ADTSupport)
            {
                return PatientList.GetPatientADTList(filters);
            }
            else
            {
                return PatientList.GetPatientList(filters);
            }
        }

        #endregion
    }
}
