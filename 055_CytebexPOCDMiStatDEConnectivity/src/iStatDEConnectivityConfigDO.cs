using Cytebex.POC.Framework;
namespace Cytebex.POC.DM.iStatDEConnectivity
{
    /// <summary>
    /// The configuration data object of iStat/DE connectivity.
    /// </summary>
    public class iStatDEConnectivityConfigDO : ConnectivityConfigDO
    {
        /// <summary>
        /// Property for the connector connecting connectivity to interface protocol.
        /// </summary>
        public IProtocolConnector Connector { get; set; }
    }
}
