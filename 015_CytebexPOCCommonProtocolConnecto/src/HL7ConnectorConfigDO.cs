/*
 * Holds the HL7 connector's settings as plain properties on top of ConnectorConfigDO: the remote
 * client endpoint, retry counts and timeouts, the server listening port, delimiters, message type,
 * LOINC and SNOMED values and acknowledge mode. The class has no logic, so any validation of these
 * values happens outside it.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector
{
    public class HL7ConnectorConfigDO : ConnectorConfigDO
    {
        public string ClientChannelRemoteIP { get; set; }

        public int ClientChannelRemotePort { get; set; }

        public int ConnectRetries { get; set; }

        public int ConnectTimeout { get; set; }

        public string Delimiters { get; set; }

        public string MessageType { get; set; }

        public string Loinc { get; set; }

        public string Snomed { get; set; }

        public int SendRetry { get; set; }

        public int SendTimeout { get; set; }

        public int ServerChannelPort { get; set; }

        public bool Transient { get; set; }

        public string AcknowledgeMode { get; set; }

        public int CommunicationTimeout { get; set; }

        // For Bed-Side only
        public int ApplicationTimeout { get; set; }

    }
}
