using System;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// DTV messages may be sent at any time
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class DirectiveItem
    {
        /// <summary>
        /// Must occur exactly once.
        /// </summary>
        [XmlElement("DTV.command_cd")]
        public HL7V3_CV CommandCode { get; set; }

        /// <summary>
        /// CommandCode is created here so callers such as DTVR02Message can set its value directly
        /// without a null check.
        /// </summary>
        public DirectiveItem()
        {
            CommandCode = new HL7V3_CV();
        }

    }
}
