/*
 * Holds the connectivity settings of a POCT1 device and exposes the inherited connector config as
 * a POCT1ConnectorConfigDO.
 */
using Cytebex.POC.Framework;
using Cytebex.POC.Common.POCT1Connectors;

namespace Cytebex.POC.DM.POCT1Device
{
    public class POCT1DeviceConnectivityDO : DeviceConnectivityDO
    {
        public POCT1ConnectorConfigDO POCT1ConnectorDO
        {
            get { return (POCT1ConnectorConfigDO)ConnectorConfigDO; }
            set { ConnectorConfigDO = value; }
        }
    }
}
