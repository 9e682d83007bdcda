using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cytebex.POC.Common.HL7V3DataTypes;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a service item
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class PatientServiceItem : ServiceItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientServiceItem"/> class.
        /// </summary>
        public PatientServiceItem()
        {
            // The patient and reagent are created up front. Operator, order, specimen, critical
            // notification, environment and the note lists stay null and are omitted from the SVC
            // unless set.
            Patient = new PatientObservationsItem();
            // Because ReagentItem presets its own fields, an RGT element with name, lot and
            // expiration is always written.
            Reagent = new ReagentItem();
        }

        /// <summary>
        /// Gets or sets the patient item
        /// </summary>
        [XmlElement("PT")]
        public PatientObservationsItem Patient { get; set; }

        /// <summary>
        /// Gets or sets the operator item
        /// </summary>
        [XmlElement("OPR")]
        public OperatorItem Operator { get; set; }

        /// <summary>
        /// Gets or sets the order item
        /// </summary>
        [XmlElement("ORD")]
        public OrderItem Order { get; set; }

        /// <summary>
        /// Gets or sets the specimen item
        /// </summary>
        [XmlElement("SPC")]
        public SpecimenItem Specimen { get; set; }

        /// <summary>
        /// Gets or sets the reagent item
        /// </summary>
        [XmlElement("RGT")]
        public ReagentItem Reagent { get; set; }

        /// <summary>
        /// Gets or sets the critical notification (critical notification info will be passed from Work Cell to Manager Mobile since this info will be displayed on Manager Mobile)
        /// </summary>
        [XmlElement("CRN")]
        public CriticalNotificationItem CriticalNotification { get; set; }

        /// <summary>
        /// The environment readings are written as a nested ENV element, and only when assigned.
        /// </summary>
        [XmlElement("ENV")]
        public EnvironmentItem Environment { get; set; }

        /// <summary>
        /// Result notes repeat as RSN elements with no wrapper. A null list writes nothing.
        /// </summary>
        [XmlElement("RSN")]
        public List<ResultNoteItem> ResultNotes { get; set; }

        /// <summary>
        /// Free-text notes repeat as NTE elements with no wrapper, and the list is null until
        /// assigned.
        /// </summary>
        [XmlElement("NTE")]
        public List<NoteItem> Notes { get; set; }
    }
}
