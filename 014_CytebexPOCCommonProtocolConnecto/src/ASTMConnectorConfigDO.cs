/*
 * Carries the ASTM connector's settings on top of the base connector configuration as plain string
 * properties. Nothing here parses or checks them, so values such as port, baud rate, retry counts
 * and timeouts stay text until whatever reads them converts them.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector
{
    public class ASTMConnectorConfigDO: ConnectorConfigDO
    {
        public string  Delimiters { get; set; }
        public string SenderID { get; set; }
        public string ReceiverID { get; set; }
        public string Password { get; set; }
        public string ComParameters { get; set; }
        public string ComPort { get; set; }
        public string BaudRate { get; set; }
        public string LinkType { get; set; }
        public string HostName { get; set; }
        public string Port { get; set; }
        public string ConnectRetries { get; set; }
        public string ConnectRetryWaitTime { get; set; }
        public string SendResponseTimeout { get; set; }
        public string ReceiveTimeout { get; set; }
        public string QueryResponseTimeout { get; set; }
        public string Loinc { get; set; }
        public string Snomed { get; set; }
    }
}
