/*
 * Exposes the inherited ConnectorConfigDO as a POCT1ConnectorConfigDO through a casting getter,
 * which throws if another connector configuration type was stored.
 */
using Cytebex.POC.Common.POCT1Connectors;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.BulldogDevice
{
    public class BulldogConnectivityConfigDO : DeviceConnectivityDO
    {
        public POCT1ConnectorConfigDO POCT1ConnectorDO
        {
            get { return (POCT1ConnectorConfigDO)ConnectorConfigDO; }
            set { ConnectorConfigDO = value; }
        }
        public BulldogConnectivityConfigDO()
        {
            
        }
    }
}
