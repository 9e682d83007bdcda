using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.iSTATDevice
{
    /// <summary>
    /// Device connectivity configuration data object.
    /// </summary>
    public class iSTATConnectivityDO : DeviceConnectivityDO
    {
        #region Get/Set methods

        #endregion

    }
}
