using Cytebex.POC.Framework;
using System.Collections.Generic;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Returns software update records, as the report data source uses them.
    /// </summary>
    public interface ISysInfoMgr
    {
        /// <summary>
        /// Load the SW updates
        /// Employ by report data source
        /// </summary>
        /// <param name="da">Data Provied for the report</param>
        /// <returns></returns>
        List<SoftwareUpdateDO> LoadSWUpdateList(DataAccessor da);
    }
}
