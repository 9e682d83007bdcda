/*
 * Maps a REQ.R01 document whose root, named by MessageName with no namespace, holds exactly one
 * HDR and one REQ element; the constructor creates both, so neither starts null.
 */
using System;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a request message REQ.R01
    /// </summary>
    [Serializable, XmlRoot(MessageName, Namespace = "", IsNullable = false)]
    public class REQR01Message
    {
        public const string MessageName = "REQ.R01";

        public REQR01Message()
        {
            Header = new HeaderItem();
            Request = new RequestItem();
        }

        /// <summary>
        /// HDR 
        /// </summary>
        [XmlElement("HDR")]
        public HeaderItem Header { get; set; }
        
        /// <summary>
        /// REQ
        /// </summary>
        [XmlElement("REQ")]
        public RequestItem Request { get; set; }
    }
}
