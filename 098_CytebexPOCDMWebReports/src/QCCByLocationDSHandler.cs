/*
 * Report data-source handler that passes the caller's filters to QCC.GetQCCByLocation.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;
using System.Web;

namespace Cytebex.POC.DM.WebReports
{
    internal class QCCByLocationDSHandler : IReportDSHandler
    {
        public object GetDataSource(List<FilterDO> filters)
        {
            // The filter list is forwarded unchanged, and the result is returned as a plain
            // object.
            return QCC.GetQCCByLocation(filters);
        }
    }
}
