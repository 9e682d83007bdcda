/*
 * One patient's ADT record: institution, first, middle and last name, patient ID, gender and an
 * optional date of birth.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    public class PatientADTDTO
    {
        public string InstitutionName { get; set; }
        public string FName { get; set; }
        public string PatientID { get; set; }
        public string LName { get; set; }
        public string MName { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// Nullable, so a missing birth date stays null instead of becoming DateTime.MinValue.
        /// </summary>
        public System.Nullable<DateTime> DOB { get; set; }
    }
}
