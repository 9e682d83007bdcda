/*
 * Supplies the nurse manager report's data by passing the incoming filter list to
 * NurseManagerList.GetNurseManager and returning its rows.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;


namespace Cytebex.POC.DM.WebReports
{
    internal class NurseManagerDSHandler : IReportDSHandler
    {
        #region IReportDSHandler Members

        public object GetDataSource(List<FilterDO> filters)
        {
            return NurseManagerList.GetNurseManager(filters);
        }

        #endregion
    }
}
