using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a POCT1 operator full list CRC item (a list of operator items)
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class OperatorFullListCRCItem : ListCRCItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperatorFullListCRCItem"/> class.
        /// </summary>
        public OperatorFullListCRCItem()
        {
            // The list is created empty, so a new item serializes only the CRC and no OPR
            // elements. Each operator becomes a repeated OPR element rather than a wrapped array.
            Operators = new List<OperatorItem>();
        }

        /// <summary>
        /// The list of operators to transmit within the CRC
        /// </summary>
        [XmlElement("OPR")]
        public List<OperatorItem> Operators { get; set; }
    }
}
