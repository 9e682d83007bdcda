/*
 * Report data source handler that passes the filter list to Inventory.GetCartridgeLotInfo and
 * returns its result.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.WebReports
{
    public class CartridgeLotDSHandler : IReportDSHandler
    {
        public object GetDataSource(List<FilterDO> filters)
        {
            return Inventory.GetCartridgeLotInfo(filters);
        }
    }
}
