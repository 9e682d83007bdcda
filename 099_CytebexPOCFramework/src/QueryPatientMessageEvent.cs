using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Event Details for Query Patient message.
    /// </summary>
    public class QueryPatientMessageEvent : EventMessageDO
    { 

        /// <summary>
        /// Gets or sets the patient ID.
        /// </summary>
        public String PatientID { get; set; }
        /// <summary>
        /// Gets or sets the patient last name.
        /// </summary>
        public String PatientLastName { get; set; }
        /// <summary>
        /// Gets or sets the patient first name.
        /// </summary>
        public String PatientFirstName { get; set; }
        /// <summary>
        /// Gets or sets the patient birth date.
        /// </summary>
        public System.DateTime PatientBirthDate { get; set; }
    }
}
