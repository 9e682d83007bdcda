using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Specifics for sending a patient observations item in POCT1 Message
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class PatientObservationsItem : PatientItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientObservationsItem"/> class.
        /// </summary>
        public PatientObservationsItem()
        {
            // The observation list starts empty, but InternalSimulatorChannels is left null.
            // Callers must create that list before adding ISC items.
            Observations = new List<ObservationItem>();
        }

        /// <summary>
        /// Gets or sets the list of observations
        /// </summary>
        [XmlElement("OBS")]
        public List<ObservationItem> Observations { get; set; }

        /// <summary>
        /// Gets or sets the list of internal simulator channels for ISUN products
        /// </summary>
        [XmlElement("ISC")]
        public List<InternalSimulatorChannelItem> InternalSimulatorChannels { get; set; }
    }
}
