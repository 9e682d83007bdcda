using System.Collections.Generic;

namespace Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector
{
    /// <summary>
    /// Builds the LIS2 records (H ... L, one string a record) of a message for the LIS host.
    /// </summary>
    internal interface IASTMMessageBuilder
    {
        /// <summary>
        /// The records of the message, or null when there is nothing to send.
        /// </summary>
        List<string> BuildMessage(object data);

        /// <summary>
        /// Takes the delimiters and the LOINC/SNOMED coding from the connector configuration.
        /// </summary>
        void Configure(ASTMConnectorConfigDO configInfo);
    }
}
