using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Connectivity.Activity
{
    /// <summary>
    /// Represents a connectivity activity
    /// </summary>
    [DataContract()]
    public class ActivityMessage
    {
        /// <summary>
        /// The data type
        /// </summary>
        [DataMember()]
        public string DataType { get; set; }

        /// <summary>
        /// The data ID
        /// </summary>
        [DataMember()]
        public string DataID { get; set; }
    }
}
