using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// RDL R02 - Incremental Reagent Definition List.
    /// </summary>
    [Serializable]
    [XmlRoot("TELVIMEX.RDL.R02",
    Namespace = "",
    IsNullable = false)]
    public class RDLR02Message
    {
        /// <summary>
        /// Message name.
        /// </summary>
        public const string MessageName = "TELVIMEX.RDL.R02";

        /// <summary>
        /// Constructor.
        /// </summary>
        public RDLR02Message()
        {
            // Actions starts empty and is filled by the translator with at most one insert UPD
            // followed by one delete UPD.
            Header = new HeaderItem();
            // Each action item is written as its own UPD element after HDR.
            Actions = new List<ReagentUpdateActionItem>();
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
        public List<ReagentUpdateActionItem> Actions { get; set; }
    }
}
