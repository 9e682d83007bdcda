/*
 * Holds one ASTM message as a list of record strings plus a string identifier.
 */
using System.Collections.Generic;

namespace Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector
{
    public class ASTMMessage
    {
        /// <summary>
        /// Null until assigned; nothing here checks the records.
        /// </summary>
        public List<string> MessageRecords
        {
            get;
            set;
        }

        public string UniqueID
        {
            get;
            set;
        }
    }
}
