using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// The patient upload command.
    /// </summary>
    [DataContract()]
    public class PatientUploadCommand
    {
        /// <summary>
        /// Create a patient upload object
        /// </summary>
        public PatientUploadCommand()
        {
            // Initialized so an empty command still carries an empty list instead of null.
            IdList = new List<string>();
        }         

        /// <summary>
        /// Contains the ID's to act on
        /// </summary>
        [DataMember()]
        public List<string> IdList { get; set; }

        /// <summary>
        /// The message type to act on
        /// </summary>
        [DataMember()]
        public string MessageType { get; set; }               
    }
}
