/*
 * Caches one patient record as plain text fields. The constructor forwards its first three
 * arguments to the base constructor and copies the rest into private fields. Every property has a
 * setter, so values can be replaced after construction.
 */
namespace Cytebex.POC.DM.Framework
{
    public class CachedPatientADTDTO : CachedItemDTO
    {
        private string _PatientID;
        private string _FirstName;
        private string _MiddleName;
        private string _LastName;
        private string _DOB;
        private string _Gender;

        /// <summary>
        /// patientid through gender are all strings, so the compiler does not check their order at
        /// a call site. value is typed object and goes straight to the base constructor.
        /// </summary>
        public CachedPatientADTDTO(string k,
            string id, 
            object value, 
            string patientid, 
            string patientfirstname, 
            string patientmiddlename, 
            string patientlastname, 
            string patientdob, 
            string gender):base(k,id,value)
        {
            _PatientID = patientid;
            _FirstName = patientfirstname;
            _MiddleName = patientmiddlename;
            _LastName = patientlastname;
            // The date of birth stays a string here, with no parsing or validation.
            _DOB = patientdob;
            _Gender = gender;
        }

        #region Public Members

        public string PatientID
        {
            get { return this._PatientID; }
            set { this._PatientID = value; }
        }

        public string FirstName
        {
            get { return this._FirstName; }
            set { this._FirstName =value; }
        }

        public string MiddleName
        {
            get { return this._MiddleName; }
            set { this._MiddleName = value; }
        }

        public string LastName
        {
            get { return this._LastName; }
            set { this._LastName = value; }
        }

        public string DOB
        {
            get { return this._DOB; }
            set { this._DOB = value; }
        }

        public string Gender
        {
            get { return this._Gender; }
            set { this._Gender = value; }
        }
        #endregion
    }
}
