using System.Collections.Generic;

namespace Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector
{
    /// <summary>
    /// Turns the LIS2 records of one message from the LIS host into an IS message object.
    /// </summary>
    internal interface IASTMMessageParser
    {
        object ParseMessage(List<string> message);
    }
}
