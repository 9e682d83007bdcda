/*
 * A reagent entry as it appears in a list: all ReagentItem fields plus an RGA attribute element,
 * which XmlSerializer writes after the inherited elements.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity.POCT1Messages
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Defines reagent list element in the RGL message.
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class ReagentListItem : ReagentItem
    {
        /// <summary>
        /// Initializes a new instance of the ReagentListItem class.
        /// </summary>
        public ReagentListItem()
        {
            // The base constructor runs first, so a new item has its name, lot number, expiration
            // date and an empty RGA attribute.
            ReagentAttribute = new ReagentAttributeItem();
        }

        /// <summary>
        /// Gets or sets the reagent attribute.
        /// </summary>
        [XmlElement("RGA")]
        public ReagentAttributeItem ReagentAttribute { get; set; }
    }
}
