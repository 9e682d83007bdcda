using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a POCT1 operator incremental list CRC item (a list of operator updates)
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class OperatorIncrementalListCRCItem : ListCRCItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperatorIncrementalListCRCItem"/> class.
        /// </summary>
        public OperatorIncrementalListCRCItem()
        {
            // An empty list means no UPD elements are written. Each action is emitted as its own
            // UPD element following the inherited CRC.
            Actions = new List<OperatorUpdateActionItem>();
        }

        /// <summary>
        /// The list of operator updates to transmit within the CRC
        /// </summary>
        [XmlElement("UPD")]
        public List<OperatorUpdateActionItem> Actions { get; set; }
    }
}
