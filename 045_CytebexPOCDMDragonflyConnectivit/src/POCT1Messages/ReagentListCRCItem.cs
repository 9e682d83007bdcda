/*
 * Extends ListCRCItem with a list of reagent entries, each written as a repeated RGT element
 * directly inside this element.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity.POCT1Messages
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Defines reagent list CRC element in the RGL message.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class ReagentListCRCItem : ListCRCItem
    {
        /// <summary>
        /// Initializes a new instance of the ReagentListCRCItem class.
        /// </summary>
        public ReagentListCRCItem()
        {
            // Starts with an empty list, so reagents can be added straight away.
            Reagents = new List<ReagentListItem>();
        }

        /// <summary>
        /// Gets or sets the reagent.
        /// </summary>
        [XmlElement("RGT")]
        public List<ReagentListItem> Reagents { get; set; }
    }
}
