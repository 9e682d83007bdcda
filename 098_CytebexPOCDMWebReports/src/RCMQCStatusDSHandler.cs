/*
 * Report data source handler that forwards its filters to RCM.GetCartridgeLot and returns the
 * cartridge lot result unchanged.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.WebReports
{
    internal class RCMQCStatusDSHandler : IReportDSHandler
    {
        #region IReportDSHandler

        public object GetDataSource(List<FilterDO> filters)
        {
            return RCM.GetCartridgeLot(filters);
        }
        #endregion
    }
}
