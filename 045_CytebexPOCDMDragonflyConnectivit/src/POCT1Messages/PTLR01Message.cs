/*
 * XmlSerializer model of a PTL.R01 message: one HDR header plus repeated PT elements, each mapped
 * to a PatientItem. XmlElement on the list writes the PT elements directly under the root rather
 * than inside a wrapping element.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity.POCT1Messages
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes the structure of the PTL.R01 message.
    /// </summary>
    [Serializable]
    [XmlRoot("PTL.R01", Namespace = "", IsNullable = false)]
    public class PTLR01Message
    {
        /// <summary>
        /// Defines message name.
        /// </summary>
        public const string MessageName = "PTL.R01";

        /// <summary>
        /// Initializes a new instance of the PTLR01Message class.
        /// </summary>
        public PTLR01Message()
        {
            // Starts with an empty header and no patients, so patients can be added without a null
            // check.
            Header = new HeaderItem();
            Patients = new List<PatientItem>();
        }

        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        [XmlElement("HDR")]
        public HeaderItem Header { get; set; }

        /// <summary>
        /// Gets or sets the patient.
        /// </summary>
        [XmlElement("PT")]
        public List<PatientItem> Patients { get; set; }
    }
}
