/*
 * Keeps a patient's identity, demographics, phones and data source, plus an AddressPKID key paired
 * with the loaded Address. It also holds two collections, the patient's contacts and test records.
 * Changing the key to a new value drops an Address with another ID. Assigning Address,
 * PatientContacts or TestRecords only swaps the reference.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// A patient with name, birth date, contact data and address, the contacts kept for the patient and
    /// the test records taken for the patient.
    /// </summary>
    public class PatientDO : BaseDO
    {
        #region Primitive properties

        public virtual string MedicalRecordID { get; set; }

        public virtual string PatientKey { get; set; }

        public virtual string FirstName { get; set; }

        public virtual string MiddleName { get; set; }

        public virtual string LastName { get; set; }

        public virtual string Gender { get; set; }

        public virtual string Race { get; set; }

        public virtual Nullable<DateTime> BirthDate { get; set; }

        public virtual string HomePhone { get; set; }

        public virtual string WorkPhone { get; set; }

        public virtual string MobilePhone { get; set; }

        public virtual string DataSource { get; set; }

        /// <summary>
        /// ReadOnly is only a stored value; nothing in this class checks it, so it does not block
        /// changes to other properties.
        /// </summary>
        public virtual Nullable<bool> ReadOnly { get; set; }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        private Nullable<long> _addressPKID;
        /// <summary>
        /// With Address.ID 30 loaded and the key at 30, setting 31 clears Address and stores 31,
        /// while setting 30 again changes nothing.
        /// </summary>
        protected virtual Nullable<long> AddressPKID
        {
            get { return _addressPKID; }
            set
            {
                if (_addressPKID != value)
                {
                    // A loaded Address whose ID differs from the new key is dropped.
                    if (Address != null && Address.ID != value)
                    {
                        Address = null;
                    }
                    _addressPKID = value;
                }
            }
        }

        #endregion

        #region Navigation properties

        private AddressDO _address;
        public virtual AddressDO Address
        {
            get { return _address; }
            set
            {
                if (!ReferenceEquals(_address, value))
                {
                    _address = value;
                }
            }
        }

        private ICollection<PatientContactDO> _patientContacts;
        /// <summary>
        /// Stays null until assigned. Replacing the collection does not set Patient or PatientPKID
        /// on its contacts, so each contact keeps its own link.
        /// </summary>
        public virtual ICollection<PatientContactDO> PatientContacts
        {
            get { return _patientContacts; }
            set
            {
                if (!ReferenceEquals(_patientContacts, value))
                {
                    _patientContacts = value;
                }
            }
        }

        private ICollection<TestRecordDO> _testRecords;
        /// <summary>
        /// Stays null until assigned, like PatientContacts, and nothing here ties the records back
        /// to this patient.
        /// </summary>
        public virtual ICollection<TestRecordDO> TestRecords
        {
            get { return _testRecords; }
            set
            {
                if (!ReferenceEquals(_testRecords, value))
                {
                    _testRecords = value;
                }
            }
        }

        #endregion
    }
}
