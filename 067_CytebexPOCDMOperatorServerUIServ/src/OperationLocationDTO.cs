/*
 * Data contract for an id and name pair; both are strings and both are required when serialized.
 */
using System.Runtime.Serialization;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    [DataContract]
    public class OperationLocationDTO
    {
        [DataMember(IsRequired = true, Name = "id")]
        public string id { get; set; }
        [DataMember(IsRequired = true, Name = "name")]
        public string name { get; set; }
    }
}
