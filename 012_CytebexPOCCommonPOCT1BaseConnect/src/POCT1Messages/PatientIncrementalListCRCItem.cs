using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Cover object for a PT (Patient) POCT1 Incremental List CRC Object
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class PatientIncrementalListCRCItem : ListCRCItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientIncrementalListCRCItem"/> class.
        /// </summary>
        public PatientIncrementalListCRCItem()
        {
            // An empty list writes no UPD elements. Each patient update action is written as its
            // own UPD element.
            Actions = new List<PatientUpdateActionItem>();
        }

        /// <summary>
        /// Gets or sets the collection of actions to be applied to patient lists
        /// </summary>
        [XmlElement("UPD")]
        public List<PatientUpdateActionItem> Actions { get; set; }
    }
}
