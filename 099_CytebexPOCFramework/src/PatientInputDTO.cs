/*
 * Carries patient data as a data contract whose properties are all serialized under their names.
 * The only constructor takes names, ID, gender and date of birth. Location, age, size, update
 * action, validation code and scan flag are set afterwards through their setters.
 * DataContractSerializer does not call constructors, so deserialization works without a
 * parameterless one.
 */
using System.Runtime.Serialization;


namespace Cytebex.POC.Framework
{
    [DataContract]
    public class PatientInputDTO
    {
        #region private members
        private string _FirstName;
        private string _DOB;
        private string _LName;
        private string _MName;
        private string _PID;
        private string _Gender;
        #endregion

        #region Constructors

        /// <summary>
        /// The argument order is first, last, middle, while the fields are assigned in a different
        /// order, so check positions at call sites. DOB is kept as text and not parsed.
        /// </summary>
        public PatientInputDTO(string fName, string lName, string middleName, string patientID, 
        string gender, string dob)
        {
            _FirstName = fName;
            _MName = middleName;
            _LName = lName;
            _PID = patientID;
            _Gender = gender;
            _DOB = dob;
        }
        #endregion

        #region Common Properties
        [DataMember]
        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }

        [DataMember]
        public string DOB
        {
            get { return _DOB; }
            set { _DOB = value; }
        }

        [DataMember]
        public string LastName
        {
            get { return _LName; }
            set { _LName = value; }
        }

        [DataMember]
        public string PatientLocation { get; set; }

        [DataMember]
        public string MiddleName
        {
            get { return _MName; }
            set { _MName = value; }
        }

        [DataMember]
        public string PatientID
        {
            get { return _PID; }
            set { _PID = value; }
        }

        [DataMember]
        public string Gender
        {
            get { return _Gender; }
            set { _Gender = value; }
        }

        /// <summary>
        /// Age, weight and height are free-form strings with separate unit strings; nothing here
        /// converts or checks them.
        /// </summary>
        [DataMember]
        public string Age { get; set; }

        [DataMember]
        public string AgeUnit { get; set; }

        [DataMember]
        public string Weight { get; set; }

        [DataMember]
        public string Height { get; set; }

        [DataMember]
        public string WeightUnit { get; set; }

        [DataMember]
        public string HeightUnit { get; set; }

        /// <summary>
        /// Unset, CUDCode and TORRELIXValidationCode hold their enums' zero values, and
        /// PatientIDScanned is false.
        /// </summary>
        [DataMember]
        public UpdateAction CUDCode { get; set; }

        [DataMember]
        public ValidationCode TORRELIXValidationCode { get; set; }

        
        [DataMember]
        public bool PatientIDScanned { get; set; }

        #endregion

    }
}
