using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a POCT1 patient update action item (base for all types of updates)
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class PatientUpdateActionItem : UpdateActionItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientUpdateActionItem"/> class.
        /// </summary>
        public PatientUpdateActionItem()
        {
            Patients = new List<PatientItem>();
        }

        /// <summary>
        /// Gets or sets the list of patients
        /// </summary>
        [XmlElement("PT")]
        public List<PatientItem> Patients { get; set; }
    }
}
