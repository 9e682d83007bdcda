/*
 * Report data source handler that passes the request filters straight to
 * QCTestResultList.GetQCTestResultList and returns its result as an object.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.WebReports
{
    internal class QCTestResultListDSHandler : IReportDSHandler
    {
        #region IReportDSHandler

        public object GetDataSource(List<FilterDO> filters)
        {
            return QCTestResultList.GetQCTestResultList(filters);
        }

        #endregion
    }
}
