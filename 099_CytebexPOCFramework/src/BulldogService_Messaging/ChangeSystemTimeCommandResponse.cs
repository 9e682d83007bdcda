using System.Linq;
using System.Runtime;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.BulldogService_Messaging
{
    /// <summary>
    /// Command response object from the Bulldog Service.
    /// </summary>
    [DataContract]
    public class ChangeSystemTimeCommandResponse
    {
        /// <summary>
        /// A public field without DataMember is not serialized under DataContract, so a reader
        /// always sees false.
        /// </summary>
        public bool result;   
    }
}
