/*
 * Serializable message that pairs a data type name with the numeric ID of one item.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class ActivityMessage
    {
        [DataMember]
        public string DataType;

        [DataMember]
        public long DataID;
    }
}
