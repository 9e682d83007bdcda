/*
 * Report data source handler for reagent usage; it hands the filters to
 * ReagentUsage.GetReagentUsage and returns the resulting list.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.WebReports
{
    internal class ReagentUsageDSHandler : IReportDSHandler
    {
        #region IReportDSHandler

        public object GetDataSource(List<FilterDO> filters)
        {
            return ReagentUsage.GetReagentUsage(filters);
        }

        #endregion
    }
}
