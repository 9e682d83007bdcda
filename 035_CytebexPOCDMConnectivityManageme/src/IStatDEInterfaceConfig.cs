/*
 * Fixed settings for the i-STAT/DE interface, which Resolver registers under "IStatDE". Its
 * TypeName is the string ConnectivityConfigMgr tests to take Enabled from system configuration.
 * The connector type and settings are copied from the connector config passed in.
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
    internal class IStatDEInterfaceConfig : ConnectivityConfigDO
    {
        public IStatDEInterfaceConfig(IConnectorConfig iconn)
        {
            Name     = "i-STAT/DE";
            TypeName = "DM.iStatDEConnectivity";
            Enabled  = true;
            Debug    = false;
            ConnectorType = iconn.ConnectorConfig.ConnectorType;
            ConnectorDO = iconn.ConnectorConfig.ConnectorConfigDO;
        }
    }
}
