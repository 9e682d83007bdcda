/*
 * Fixed configuration for the "Bulldog" interface, which Resolver registers under that name.
 * Unlike the other interface configs, it ignores the connector config passed in, leaves TypeName
 * unset and sets no connector settings object.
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
    internal class BulldogInterfaceConfig : ConnectivityConfigDO
    {
        public BulldogInterfaceConfig(IConnectorConfig iconn)
        {
            Name     = "Bulldog";
            Enabled  = true;
            Debug    = false;
            ConnectorType = "DMToDevContinuousConnector";
            ConnectorDO = null;
        }
    }
}
