/*
 * Maps one DCN element, made of a prompt, its content and a content ID, for XmlSerializer.
 */
using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    [Serializable]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class DFEContentItem
    {
        [XmlElement("DCN.prompt")]
        public HL7V3_ST Prompt { get; set; }

        [XmlElement("DCN.content")]
        public HL7V3_ST Content { get; set; }

        [XmlElement("DCN.content_id")]
        public HL7V3_CS ContentID { get; set; }

        /// <summary>
        /// All three values start non-null, so a new item writes all three child elements even
        /// before they are set.
        /// </summary>
        public DFEContentItem()
        {
            Prompt = new HL7V3_ST();
            Content = new HL7V3_ST();
            ContentID = new HL7V3_CS();
        }
    }
}
