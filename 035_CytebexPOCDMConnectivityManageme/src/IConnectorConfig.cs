/*
 * Contract for a connector configuration that is initialised from a ConnectivityDO and exposes its
 * type and configuration data.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ConnectivityManagement
{
    public interface IConnectorConfig
    {
        bool Init(ConnectivityDO conn);
        string ConnectorType { get; }
        ConnectorConfigDO ConnectorConfigDO { get; }
        IConnectorConfig ConnectorConfig { get; }
    }
}
