/*
 * A data contract wrapping one RequestDO in its requestDO member.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class OperationCommand
    {
        [DataMember]
        public RequestDO requestDO { get; set; }

    }
}
