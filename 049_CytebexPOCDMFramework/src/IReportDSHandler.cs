/*
 * Contract that builds a report data source, typed as object, from filters.
 */
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public interface IReportDSHandler
    {
        object GetDataSource(List<FilterDO> filters);
    }
}
