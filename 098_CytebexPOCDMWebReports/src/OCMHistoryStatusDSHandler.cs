using System; 
using System.Windows; 
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    /// Passes the report filters straight through to OperatorList; any filtering or empty-result
    /// handling happens there, and the result goes back as a plain object.
    /// </summary>
    public class OCMHistoryStatusDSHandler : IReportDSHandler
    {
        /// <summary>
        /// To handle datasource of OCM history status report 
        /// </summary>
        public Object GetDataSource(List<FilterDO> filters)
        {
            return OperatorList.GetOCMHistoryStatusData(filters);
        }
    }
}
