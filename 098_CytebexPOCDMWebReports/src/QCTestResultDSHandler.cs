/*
 * Public report data-source handler that hands filter-based retrieval to
 * QCTestResultList.GetQCTestResult.
 */
using Cytebex.POC.DM.Framework;
using System.Collections.Generic;
using System.Data.Entity;
using System.Web;

namespace Cytebex.POC.DM.WebReports
{
    public class QCTestResultDSHandler : IReportDSHandler
    {
        public object GetDataSource(List<FilterDO> filters)
        {
            // This method does no null or empty check, so GetQCTestResult decides how those filter
            // lists are handled.
            return QCTestResultList.GetQCTestResult(filters);
        }
    }
}
