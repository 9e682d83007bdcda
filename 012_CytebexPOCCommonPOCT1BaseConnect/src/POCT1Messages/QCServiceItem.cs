using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages
{
    /// <summary>
    /// Represents a service item
    /// </summary>
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class QCServiceItem : ServiceItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QCServiceItem"/> class.
        /// </summary>
        public QCServiceItem()
        {
            // The calibration and reagent are created up front. The operator, result notes,
            // environment and notes stay null and are omitted unless set.
            Calibration = new ControlCalibrationItem();
            Reagent = new ReagentItem();
        }

        /// <summary>
        /// Gets or sets the control/calibration item
        /// </summary>
        [XmlElement("CTC")]
        public ControlCalibrationItem Calibration { get; set; }

        /// <summary>
        /// Gets or sets the operator item
        /// </summary>
        [XmlElement("OPR")]
        public OperatorItem Operator { get; set; }

        /// <summary>
        /// Gets or sets the reagent item
        /// </summary>
        [XmlElement("RGT")]
        public ReagentItem Reagent { get; set; }

        /// <summary>
        /// Repeated RSN elements, written only when the list is assigned.
        /// </summary>
        [XmlElement("RSN")]
        public List<ResultNoteItem> ResultNotes { get; set; }

        /// <summary>
        /// Written as a nested ENV element, and only when set.
        /// </summary>
        [XmlElement("ENV")]
        public EnvironmentItem Environment { get; set; }

        /// <summary>
        /// Repeated NTE elements. The list stays null until a caller creates it.
        /// </summary>
        [XmlElement("NTE")]
        public List<NoteItem> Notes { get; set; }
    }
}
