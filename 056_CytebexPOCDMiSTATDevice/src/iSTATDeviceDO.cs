using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.iSTATDevice
{
    /// <summary>
    /// i-STAT device data object.
    /// </summary>
    public class iSTATDeviceDO : DeviceDO
    {
    }
}
