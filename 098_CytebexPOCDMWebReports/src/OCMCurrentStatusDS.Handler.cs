/*
 * Supplies the OCM current status report's data by passing the filter list to
 * OperatorList.GetOCMCurrentStatusData and returning its result unchanged.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;


namespace Cytebex.POC.DM.WebReports
{
    public class OCMCurrentStatusDSHandler : IReportDSHandler
    {
        #region IReportDSHandler Members

        public object GetDataSource(List<FilterDO> filters)
        {
            return OperatorList.GetOCMCurrentStatusData(filters);
        }

        #endregion
    }
}
