/*
 * Reuses DeviceDDOSearch unchanged except that it queries the DM_V_DeviceAndDLDR view.
 */
namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DeviceAndDownloaderDDOSearch : DeviceDDOSearch
    {
        protected override string GetSelectedTarget()
        {
            return "DM_V_DeviceAndDLDR";
        }
    }
}
