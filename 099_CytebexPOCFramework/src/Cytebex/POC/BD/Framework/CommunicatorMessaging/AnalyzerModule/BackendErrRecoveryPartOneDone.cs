/*
 * Serializable event with a status and an error text for the end of recovery part one.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.BD.Framework.CommunicatorMessaging.AnalyzerModule
{
    [DataContract]
    public class BackendErrRecoveryPartOneDone
    {
        /// <summary>
        /// Fully qualified because Status lives in a namespace that this one neither encloses nor
        /// imports.
        /// </summary>
        [DataMember]
        public Cytebex.POC.Framework.CommunicatorMessaging.AnalyzerModule.Status Status { get; set; }
        [DataMember]
        public string Error { get; set; }
    }
}
