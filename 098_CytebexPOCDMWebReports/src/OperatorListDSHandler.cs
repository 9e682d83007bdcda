using System.Collections.Generic;
using Cytebex.POC.DM.Framework;


namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    ///  Get Data Source for Operator Report
    /// </summary>
    public class OperatorListDSHandler : IReportDSHandler
    {
        /// <summary>
        /// The filter list is passed through unchanged, so the operator query alone decides which
        /// filters it reads.
        /// </summary>
        public object GetDataSource(List<FilterDO> filters)
        {
           return OperatorList.GetOperatorListInfoData(filters);
        }
    }
}
