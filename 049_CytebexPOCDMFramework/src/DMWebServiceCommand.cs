/*
 * A data contract carrying a single DMCommandType value in Command.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class DMWebServiceCommand
    {
        [DataMember]
        public DMCommandType Command { get; set; }
    }
}
