using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// CML R01 - Full Meter Canned Comment List.
    /// </summary>
    [Serializable]
    [XmlRoot("TELVIMEX.CML.R01",
    Namespace = "",
    IsNullable = false)]
    public class CMLR01Message
    {
        /// <summary>
        /// Message name.
        /// </summary>
        public const string MessageName = "TELVIMEX.CML.R01";

        /// <summary>
        /// Constructor.
        /// </summary>
        public CMLR01Message()
        {
            // Both members are created here so callers can add comments without null checks. An
            // empty list writes no CM elements.
            Header = new HeaderItem();
            // XmlElement on a list writes each item as a sibling CM element with no wrapping
            // element.
            MeterCannedComments = new List<MeterCannedCommentDownloadItem>();
        }

        /// <summary>
        /// HDR.
        /// </summary>
        [XmlElement("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// CM.
        /// </summary>
        [XmlElement("CM")]
        public List<MeterCannedCommentDownloadItem> MeterCannedComments { get; set; }
    }
}
