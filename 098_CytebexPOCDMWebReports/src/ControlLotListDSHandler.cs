/*
 * Report data source handler that passes the filter list to Inventory.GetControlLotList and
 * returns its result.
 */
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.WebReports
{
    class ControlLotListDSHandler : IReportDSHandler
    {
        public object GetDataSource(List<FilterDO> filters)
        {
            return Inventory.GetControlLotList(filters);
        }
    }
}
