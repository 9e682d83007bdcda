/*
 * Data-contract event that names a connection by its name and type strings instead of a numeric
 * key.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class DeleteConnectivityEvent
    {
        public DeleteConnectivityEvent()
        { }

        [DataMember]
        public string ConnectivityName { get; set; }

        [DataMember]
        public string ConnectivityType { get; set; }
    }
}
