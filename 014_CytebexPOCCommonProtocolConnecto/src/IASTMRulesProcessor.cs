using System.Collections.Generic;

namespace Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector
{
    /// <summary>
    /// Applies the ASTM record-order rules to a message whose send failed part way.
    /// </summary>
    internal interface IASTMRulesProcessor
    {
        /// <summary>
        /// The records to send again, given the index of the record that failed.
        /// </summary>
        List<string> RebuildMessage(List<string> protocolRecords, int failedRecordIndex);
    }
}
