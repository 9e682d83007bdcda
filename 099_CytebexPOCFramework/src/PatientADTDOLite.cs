using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// A light, detached copy of the fields of a PatientADTDO that test record generation needs.
    /// PatientID holds the ADT row's ID, PKID the ID of the PatientDO made from it, and AddressID
    /// long.MinValue when the patient has no address.
    /// </summary>
    public class PatientADTDOLite
    {
        public long PKID { get; set; }

        public long PatientID { get; set; }

        public string PatientKey { get; set; }

        public string MedicalRecordID { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public DateTime? Birthdate { get; set; }

        public string Gender { get; set; }

        public int Height { get; set; }

        public int Weight { get; set; }

        public string HomePhone { get; set; }

        public string MobilePhone { get; set; }

        public string WorkPhone { get; set; }

        public long AddressID { get; set; }
    }
}
