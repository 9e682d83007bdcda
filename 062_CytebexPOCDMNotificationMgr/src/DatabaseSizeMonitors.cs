/*
 * Declares two system monitors. Because both implement ISystemMonitor, each refresh pass over the
 * assembly creates and runs them.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.DBInfo;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.NotificationMgr
{
    public class TrimmingThresholdMonitor : ISystemMonitor
    {
        public void Process()
        {
        }
    }

    public class DatabaseSizeSysMonitor : ISystemMonitor
    {
        public void Process()
        {
        }
    }
}
