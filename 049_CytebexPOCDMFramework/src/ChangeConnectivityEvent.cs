/*
 * Data-contract event carrying a single connectivity primary key, built with a parameterless
 * constructor and filled afterwards.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.Framework
{
    [DataContract]
    public class ChangeConnectivityEvent
    {
        public ChangeConnectivityEvent()
        { }
        

        [DataMember]
        public long ConnectivityPKID { get; set; }
    }
}
