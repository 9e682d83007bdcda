/*
 * Report data-source handler that passes the caller's filters to QCC.GetQCC.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;
using System.Web;

namespace Cytebex.POC.DM.WebReports
{
    internal class QCCDSHandler : IReportDSHandler
    {
        public object GetDataSource(List<FilterDO> filters)
        {
            // No filtering happens here, and the caller gets back an untyped object.
            return QCC.GetQCC(filters);
        }
    }
}
