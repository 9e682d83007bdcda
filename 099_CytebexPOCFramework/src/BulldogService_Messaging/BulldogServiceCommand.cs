using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.BulldogService_Messaging
{
    /// <summary>
    /// Command object for the Bulldog Service.
    /// </summary>
    [DataContract]
    public class BulldogServiceCommand
    {
        /// <summary>
        /// The properties carry no DataMember attribute, so under the DataContract serializer they
        /// are not serialized.
        /// </summary>
        public String Handler { get; set; }
        public String Type { get; set; }
        public String Method { get; set; }
    }
}
