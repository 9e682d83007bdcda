/*
 * Extends ReagentItem with one nested RGA element. The constructor creates an empty
 * ReagentAttributeItem, so a new reagent writes an RGA element unless the property is set to null.
 */
using System;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a reagent strucuture in a reagent list
    /// </summary>
    /// <remarks>
    /// Reagent list (RGT) - Structure element
    ///     Reagent attribute(RGA) -element
    /// </remarks>
    [Serializable, XmlRoot(Namespace = "", IsNullable = false)]
    public class ReagentListItem : ReagentItem
    {
        public ReagentListItem()
        {
            ReagentAttribute = new ReagentAttributeItem();
        }

        [XmlElement("RGA")]
        public ReagentAttributeItem ReagentAttribute { get; set; }
    }
}
