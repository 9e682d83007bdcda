using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// For CRC list for reagents
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class ReagentListCRCItem : ListCRCItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReagentListCRCItem"/> class.
        /// </summary>
        public ReagentListCRCItem()
        {
            // The list holds ReagentListItem elements, not ReagentItem. It starts empty, so a new
            // item writes only the CRC and no RGT elements.
            Reagents = new List<ReagentListItem>();
        }

        /// <summary>
        /// Gets or sets the list of reagents
        /// </summary>
        [XmlElement("RGT")]
        public List<ReagentListItem> Reagents { get; set; }
    }
}
