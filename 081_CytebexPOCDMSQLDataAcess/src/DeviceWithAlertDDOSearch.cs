/*
 * Reuses all of DeviceDDOSearch, including its filter handling, but reads from the
 * DM_V_DeviceWithAlert view.
 */
using Cytebex.POC.Common.SQLDataAccess;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DeviceWithAlertDDOSearch : DeviceDDOSearch
    {
        protected override string GetSelectedTarget()
        {
            return "DM_V_DeviceWithAlert";
        }
    }
}
