/*
 * Carries operator data as a data contract. Every property is a DataMember, so all of them are
 * serialized under their property names. The two constructors fill different subsets: one takes
 * account fields such as dates, permission and password, and the other turns a validation-code
 * string and an entry-method code into typed values. OperatorPKID and FullName are set by neither
 * constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class OperatorInputDTO
    {
        #region private members
        private string _FirstName;
        private string _LName;
        private string _MName;
        private string _OperatorID;
        private ValidationCode _OperatorIDValidated;
        private bool _OperatorIDScanned;
        #endregion

        #region Constructors
        public OperatorInputDTO()
        {
        }

        /// <summary>
        /// The ID comes first here, then first name, middle initial and last name.
        /// OperatorIDValidated and OperatorIDScanned keep their defaults.
        /// </summary>
        public OperatorInputDTO(string operatorID, string fName, string midInitial, string lName,
            DateTimeOffset? activeDate, DateTimeOffset? expiryDate,
            string permission, string pw)
        {
            _OperatorID = operatorID;
            _FirstName = fName;
            _LName = lName;
            _MName = midInitial;
            ActiveDate = activeDate;
            ExpiryDate = expiryDate;
            Permission = permission;
            Password = pw;
        }

        /// <summary>
        /// Here the names come first and the ID comes fourth, the reverse of the other constructor,
        /// so check the argument order at call sites.
        /// </summary>
        public OperatorInputDTO(string firstName, string middleInitial, string lastName, string operatorID,
                  string validationCode, string entryMethod)
        {
            _FirstName = firstName;
            _LName = lastName;
            _MName = middleInitial;
            _OperatorID = operatorID;

            ValidationCode outCode;
            // Enum.TryParse is case-sensitive and accepts member names or numeric text. When
            // parsing fails, for example on null or on different casing, the field keeps
            // ValidationCode's zero value.
            if (Enum.TryParse(validationCode, out outCode))
            {
                _OperatorIDValidated = outCode;
            }

            // An exact, case-sensitive match is needed: "SCN" sets the flag, while "scn", null or
            // any other value leaves it false.
            if (entryMethod == "SCN")
            {
                _OperatorIDScanned = true;
            }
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
        public string LastName
        {
            get { return _LName; }
            set { _LName = value; }
        }

        [DataMember]
        public string MiddleInitial
        {
            get { return _MName; }
            set { _MName = value; }
        }

        [DataMember]
        public string OperatorID
        {
            get { return _OperatorID; }
            set { _OperatorID = value; }
        }

        [DataMember]
        public ValidationCode OperatorIDValidated
        {
            get { return _OperatorIDValidated; }
            set { _OperatorIDValidated = value; }
        }

        [DataMember]
        public bool OperatorIDScanned
        {
            get { return _OperatorIDScanned; }
            set { _OperatorIDScanned = value; }
        }
        #endregion

        #region Download Properties (Unique)
        [DataMember]
        public string Permission { get; set; }

        [DataMember]
        public DateTimeOffset? ActiveDate { get; set; }

        [DataMember]
        public DateTimeOffset? ExpiryDate { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public long OperatorPKID { get; set; }

        /// <summary>
        /// Stored on its own and not built from the name parts.
        /// </summary>
        [DataMember]
        public string FullName { get; set; }



        #endregion
    }
}
