using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// CML R02 - Incremental Meter Canned Comment List.
    /// </summary>
    [Serializable]
    [XmlRoot("TELVIMEX.CML.R02",
    Namespace = "",
    IsNullable = false)]
    public class CMLR02Message
    {
        /// <summary>
        /// Message name.
        /// </summary>
        public const string MessageName = "TELVIMEX.CML.R02";

        /// <summary>
        /// Constructor.
        /// </summary>
        public CMLR02Message()
        {
            // Actions starts empty. Each item becomes its own UPD element, and an empty list
            // leaves only the HDR element.
            Header = new HeaderItem();
            Actions = new List<MeterCannedCommentUpdateActionItem>();
        }

        /// <summary>
        /// HDR.
        /// </summary>
        [XmlElement("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// UPD.
        /// </summary>
        [XmlElement("UPD")]
        public List<MeterCannedCommentUpdateActionItem> Actions { get; set; }
    }
}
