using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Interface for all DM sub device classes.
    /// 
    /// All sub-device classes need to implement the IDevice interface
    /// </summary>
    public interface IDevice
    {
        /// <summary>
        /// Each sub-device describes itself as a DeviceDO and names its connectivity type.
        /// </summary>
        DeviceDO CreateDO();
        string GetConnectivityType();
    }
}
