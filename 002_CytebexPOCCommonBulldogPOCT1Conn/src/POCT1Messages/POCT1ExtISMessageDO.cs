using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.BulldogPOCT1Connectors.POCT1Messages
{
    /// <summary>
    /// Data object to pass POCT1 Extension messages from the device internal connectors to POCT1 Services.
    /// Extension message sent are resulted from the difference between a device message and the POCT1 interface 
    /// object model. The POCT1 message Extension format is implemented in inheriting message objects.
    /// </summary>
    public class POCT1ExtISMessageDO : BaseISMessageDO
    {
        /// <summary>
        /// Initialize a new instance of POCT1ExtISMessageDO class
        /// </summary>
        public POCT1ExtISMessageDO()
        {
            // Created here so callers can add entries without a null check; the setter still
            // accepts null, which would undo this.
            ExtendMessages = new List<POCT1ExtMessageDO>();
        }
        /// <summary>
        /// Gets or sets ExtendMessages (0-6)
        /// ExtendMessageData Segment
        /// Extend message data is preformatted as "ext_construct^date-time^data" segments.
        /// Construct:Message route specification.
        ///            Example: an ext_construct of "_vendor.observation.historydata" would be routed to the
        ///            messageType observation in the extendMessage section of the POCT1 message extended by 
        ///            vendor defined nodes. The messageData schema will not be defined by POCT1 but by the
        ///            extension extension provider in the named extended node if the messageData schema is included.
        /// Date-Time:Timestamp for extended message.
        /// Data:Raw data from source device, will be encoded with CDATA XML tag.
        /// </summary>
        /// <returns>returns list of POCT1 extended messages.</returns>
        public List<POCT1ExtMessageDO> ExtendMessages { get; set; }
    }
}
