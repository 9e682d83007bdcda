using System; 
using System.Collections.Generic; 

namespace Cytebex.POC.Framework
{ 
    /// <summary>
    /// DataTypeName is the assembly-qualified name, so the receiver can load the type for
    /// DataStream.
    /// </summary>
    public class DataBroadcastMessage : MessageDO {

        /// <summary>
        /// assembly qualified class name
        /// </summary>
        public String DataTypeName { get; set; }
        public Guid DataID { get; set; }
        ///<summary>
        ///List of guys who need to ack. for the data to become available
        /// </summary>
        public String Acknowledger { get; set; }
        public String DataStream { get; set; }
    }

    
}
