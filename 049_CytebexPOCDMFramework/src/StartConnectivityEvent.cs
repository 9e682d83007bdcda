/*
 * Data-contract event that carries one connectivity primary key, set after parameterless
 * construction.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class StartConnectivityEvent
    {
        public StartConnectivityEvent()
        {
        }

        [DataMember]
        public long ConnectivityPKID { get; set; }
    }
}
