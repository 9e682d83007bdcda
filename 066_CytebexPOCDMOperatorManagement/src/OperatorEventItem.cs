/*
 * One OperatorEvent element: its event type text, the operator data, the event content, and any
 * number of Note elements placed directly under it without a wrapper.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.DM.OperatorManagement
{
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class OperatorEventItem
    {
        [XmlElement("eventType")]
        public string EventType { get; set; }

        [XmlElement("Operator")]
        public OperatorItem Operator { get; set; }

        [XmlElement("EventContent")]
        public EventContentItem EventContent { get; set; }

        [XmlElement("Note")]
        public List<NoteItem> Notes { get; set; }
    }
}
