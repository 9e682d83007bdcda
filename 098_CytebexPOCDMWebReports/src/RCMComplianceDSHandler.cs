/*
 * Report data source handler that forwards its filters to RCM.GetRCMCompliance and returns that
 * result unchanged.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.WebReports
{
    internal class RCMComplianceDSHandler : IReportDSHandler
    {
        #region IReportDSHandler

        public object GetDataSource(List<FilterDO> filters)
        {
            return RCM.GetRCMCompliance(filters);
        }
        #endregion
    }
}
