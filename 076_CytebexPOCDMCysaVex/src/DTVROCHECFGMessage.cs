/*
 * Models the DTV.TELVIMEX.CFG message as a header, a list of directives and one meter
 * configuration block, mapped by XmlSerializer with no namespace.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// DTV/DTS.TELVIMEX.CFG_R01
    /// </summary>
    [Serializable]
    [XmlRoot("DTV.TELVIMEX.CFG",
    Namespace = "",
    IsNullable = false)]
    public class DTVROCHECFGMessage
    {
        /// <summary>
        /// Message name.
        /// </summary>
        public const string MessageName = "DTV.TELVIMEX.CFG";

        /// <summary>
        /// Constructor.
        /// </summary>
        public DTVROCHECFGMessage()
        {
            Header = new HeaderItem();
            // An empty Directives list writes no DTV elements. MeterConfig is non-null, so one CFG
            // element is always written, even when all its inner lists are empty.
            Directives = new List<DirectiveItem>();
            MeterConfig = new MeterConfigDownloadItem();
        }

        /// <summary>
        /// HDR.
        /// </summary>
        [XmlElement("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// DTV.
        /// </summary>
        [XmlElement("DTV")]
        public List<DirectiveItem> Directives { get; set; }

        /// <summary>
        /// CFG.
        /// </summary>
        [XmlElement("CFG")]
        public MeterConfigDownloadItem MeterConfig { get; set; }
    }
}
