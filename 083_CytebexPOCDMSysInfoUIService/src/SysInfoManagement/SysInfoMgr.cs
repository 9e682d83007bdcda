using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SysInfoManagement
{
    /// <summary>
    /// Reads the software update records for the system information screens, the report data
    /// source and the dashboard's software update light.
    /// </summary>
    public class SysInfoMgr : ISysInfoMgr
    {
        /// <summary>
        /// Every software update, newest first.
        /// </summary>
        public List<SoftwareUpdateDO> LoadSWUpdateList(DataAccessor da)
        {
            return da.LoadQuery<SoftwareUpdateDO>(MergeOption.OverwriteChanges)
                     .OrderByDescending(c => c.CreateTime).ToList();
        }

        /// <summary>
        /// True while an update is neither installed nor acknowledged on the data manager
        /// (SoftwareUpdateDS.UpdateDMAck clears it).
        /// </summary>
        public bool HasSWUpdateAlert()
        {
            using (DataAccessor da = new DataAccessor())
            {
                return da.LoadQuery<SoftwareUpdateDO>(MergeOption.OverwriteChanges)
                         .Any(c => !c.Installed && !c.DMAcked);
            }
        }
    }
}
