using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// RDL R01 - Full Reagent Definition List.
    /// </summary>
    [Serializable]
    [XmlRoot("TELVIMEX.RDL.R01",
    Namespace = "",
    IsNullable = false)]
    public class RDLR01Message
    {
        /// <summary>
        /// Message name.
        /// </summary>
        public const string MessageName = "TELVIMEX.RDL.R01";

        /// <summary>
        /// Constructor.
        /// </summary>
        public RDLR01Message()
        {
            // The header and the list are created here so the translator can add reagents
            // directly. An empty list writes no TELVIMEX_RGT elements.
            Header = new HeaderItem();
            // Reagents appear directly under the root as sibling elements after HDR, without a
            // wrapping element.
            Reagents = new List<ReagentDownloadItem>();
        }

        /// <summary>
        /// HDR.
        /// </summary>
        [XmlElement("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// TELVIMEX_RGT.
        /// </summary>
        [XmlElement("TELVIMEX_RGT")]
        public List<ReagentDownloadItem> Reagents { get; set; }
    }
}
