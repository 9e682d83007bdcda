using System;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// A session is ended using the END message.
    /// </summary>
    [Serializable]
    [XmlRootAttribute("END.R01", Namespace = "", IsNullable = false)]
    public class ENDR01Message
    {
        /// <summary>
        /// Termination is created so the TRM element is always present on a new END message.
        /// </summary>
        public ENDR01Message()
        {
            Header = new HeaderItem();
            Termination = new TerminationItem();
        }

        /// <summary>
        /// It must be the first item present in any message and shall appear only once.
        /// </summary>
        [XmlElementAttribute("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// The reason value would be one of the NRM, ABN, USR or UNK codes in
        /// CommonPOCT1Definitions.
        /// </summary>
        [XmlElement("TRM")]
        public TerminationItem Termination { get; set; }

        /// <summary>
        /// Must stay identical to the XmlRoot name "END.R01".
        /// </summary>
        public const string MessageName = "END.R01";
    }
}
