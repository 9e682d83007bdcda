/*
 * Plain settable fields for reaching one device: its identity, connection ID, protocol, host and
 * port, plus a connector configuration.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class DeviceConnectivityDO
    {
        public string Name { get; set; }
        public string Model { get; set; }
        public string SerialNo{ get; set; }
        public Guid? ConnectionID { get; set; }
        public string Protocol { get; set; }
        public string HostName { get; set; }
        public int Port { get; set; }
        public ConnectorConfigDO ConnectorConfigDO { get; set; }
    }
}
