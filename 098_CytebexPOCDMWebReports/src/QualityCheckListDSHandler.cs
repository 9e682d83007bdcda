/*
 * Data source handler for the quality check report; it forwards the filters to
 * QualityCheck.GetQualityCheckList and returns the list as an object.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.WebReports
{
    public class QualityCheckListDSHandler : IReportDSHandler
    {
        #region IReportDSHandler

        public object GetDataSource(List<FilterDO> filters)
        {
            return QualityCheck.GetQualityCheckList(filters);
        }

        #endregion


    }
}
