/*
 * Fixed settings for the "POCT1Device" interface, which Resolver registers under that name from
 * its class-name prefix. It sets no TypeName, and its connector type and settings object are
 * copied from the connector config passed to the constructor.
 */
using Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.iStatDEConnectivity;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector;
using Cytebex.POC.Common.POCT1Connectors;

namespace Cytebex.POC.DM.ConnectivityManagement
{
    internal class POCT1DeviceInterfaceConfig : ConnectivityConfigDO
    {
        public POCT1DeviceInterfaceConfig(IConnectorConfig iconn)
        {
            Name     = "POCT1Device";
            Enabled  = true;
            Debug    = false;
            ConnectorType = iconn.ConnectorConfig.ConnectorType;
            ConnectorDO = iconn.ConnectorConfig.ConnectorConfigDO;
        }
    }
}
