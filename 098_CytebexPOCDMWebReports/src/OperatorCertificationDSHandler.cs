using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    /// Passes the filters unchanged to OperatorList; whatever it returns is handed back as the
    /// report data source.
    /// </summary>
    internal class OperatorCertificationDSHandler : IReportDSHandler
    {
        /// <summary>   
        /// To handle datasource of operator certification report
        /// </summary>
        public object GetDataSource(List<FilterDO> filters)
        {
            return OperatorList.GetOperatorCertification(filters);
        }
    }
}
