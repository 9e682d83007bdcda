using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Event raised on an Informatics Service connectivity error
    /// </summary>
    [DataContract()]
    public class ISConnectivityErrorEvent
    {
        /// <summary>
        /// The error identifier
        /// </summary>
        [DataMember()]
        public string ID { get; set; }

        /// <summary>
        /// The error text
        /// </summary>
        [DataMember()]
        public string ErrorText { get; set; }
    }
}
