using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a POCT1 operator update action item
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class OperatorUpdateActionItem : UpdateActionItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperatorUpdateActionItem"/> class.
        /// </summary>
        public OperatorUpdateActionItem()
        {
            // Starts empty, so an action without operators writes only its action code.
            Operators = new List<OperatorItem>();
        }

        /// <summary>
        /// Gets or sets the list of operators
        /// </summary>
        [XmlElement("OPR")]
        public List<OperatorItem> Operators { get; set; }
    }
}
