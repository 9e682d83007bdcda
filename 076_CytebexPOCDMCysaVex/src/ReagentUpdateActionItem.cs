using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// Reagent Incremental Update Action Item.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "",
    IsNullable = false)]
    public class ReagentUpdateActionItem : UpdateActionItem
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ReagentUpdateActionItem()
        {
            // Reagents are written as repeated TELVIMEX_RGT elements inside one UPD element. The
            // action code is set on the inherited ActionCode.
            Reagents = new List<ReagentDownloadItem>();
        }

        /// <summary>
        /// Reagents.
        /// M.
        /// <see cref="ReagentDownloadItem"/>.
        /// </summary>
        [XmlElement("TELVIMEX_RGT")]
        public List<ReagentDownloadItem> Reagents { get; set; }
    }
}
