using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// A query command sent to one or more Informatics Services
    /// </summary>
    [DataContract()]
    public class ISQueryCommand
    {
        /// <summary>
        /// Create a query command
        /// </summary>
        public ISQueryCommand()
        {
            // All three collections start empty, so a command built here never has null members
            // before it is filled in.
            Parameters = new CDictionary<string, object>();
            ISNames = new List<string>();
            IdList = new List<string>();
        }

        /// <summary>
        /// The query parameters
        /// </summary>
        [DataMember()]
        public CDictionary<string, object> Parameters { get; set; }

        /// <summary>
        /// The names of the Informatics Services to query
        /// </summary>
        [DataMember()]
        public List<string> ISNames { get; set; }

        /// <summary>
        /// The data type to query
        /// </summary>
        [DataMember()]
        public string DataType { get; set; }

        /// <summary>
        /// Contains the ID's to act on
        /// </summary>
        [DataMember()]
        public List<string> IdList { get; set; }
    }
}
