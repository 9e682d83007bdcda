/*
 * Carries the editable patient fields of a test, all as strings.
 */
namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Only the editable information
    /// </summary>
    public class PatientTestEditableInfoDTO
    {
        public string PatientID { get; set; }
        public string FullName { get; set; }	
        public string LastName { get; set; }
        public string FirstName { get; set; }	
        public string MiddleName {get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// DOB is a string, so no date format is enforced here.
        /// </summary>
        public string DOB { get; set; }
        public string MedicalRecordID { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public PatientTestEditableInfoDTO()
        {
            // These assignments match the default values, so a new instance starts with every
            // field null.
            PatientID = null;
            FullName = null;
            LastName = null;
            FirstName = null;
            MiddleName = null; 
            Gender = null;
            DOB = null;
            MedicalRecordID = null;
        }
    }
}
