using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Cover object for a PT (Patient) POCT1 List CRC Object
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class PatientFullListCRCItem : ListCRCItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientFullListCRCItem"/> class.
        /// </summary>
        public PatientFullListCRCItem()
        {
            // The list is created empty. Each patient becomes a repeated PT element after the
            // inherited CRC, with no wrapper element around them.
            Patients = new List<PatientItem>();
        }

        /// <summary>
        /// Patients RSP^KD1 message
        /// </summary>
        [XmlElement("PT")]
        public List<PatientItem> Patients { get; set; }
    }
}
