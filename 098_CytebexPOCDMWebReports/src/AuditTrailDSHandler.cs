/*
 * Report data source handler that passes the filter list to AuditTrails.GetAudiTrail and returns
 * its rows unchanged.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.WebReports
{
    class AuditTrailDSHandler : IReportDSHandler
    {
        public object GetDataSource(List<FilterDO> filters)
        {
            return AuditTrails.GetAudiTrail(filters);
        }
    }
}
