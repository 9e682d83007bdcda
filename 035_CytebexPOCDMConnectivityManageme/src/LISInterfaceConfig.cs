/*
 * Fixed settings for the "LIS" interface, which Resolver registers under "LIS" from its class-name
 * prefix. Its connector type and settings object are copied from the connector config passed to
 * the constructor, and it starts enabled with debug off.
 */
using Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.iStatDEConnectivity;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector;

namespace Cytebex.POC.DM.ConnectivityManagement
{
    public class LISInterfaceConfig : ConnectivityConfigDO
    {
        public LISInterfaceConfig(IConnectorConfig iconn)
        {
            Name     = "LIS";
            TypeName = "DM.LISConnectivity";
            Enabled  = true;
            Debug    = false;
            ConnectorType = iconn.ConnectorConfig.ConnectorType;
            ConnectorDO = iconn.ConnectorConfig.ConnectorConfigDO;
        }
    }
}
