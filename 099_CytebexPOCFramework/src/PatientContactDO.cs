/*
 * Keeps a contact person for a patient: a name, two phone numbers, and two protected keys,
 * PatientPKID and AddressPKID, each paired with the loaded PatientDO or AddressDO. Changing a key
 * to a new value drops a paired object whose ID differs. Assigning the object only replaces the
 * reference and never updates the key.
 */
using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// A contact person kept for a patient, with two phone numbers.
    /// </summary>
    public class PatientContactDO : BaseDO
    {
        #region Primitive properties

        public virtual string FirstName { get; set; }

        public virtual string LastName { get; set; }

        public virtual string PhoneNum1 { get; set; }

        public virtual string PhoneNum2 { get; set; }

        private Nullable<long> _patientPKID;
        /// <summary>
        /// With Patient.ID 20 loaded and the key at 19, setting 21 clears Patient and stores 21,
        /// while setting 20 keeps Patient.
        /// </summary>
        protected virtual Nullable<long> PatientPKID
        {
            get { return _patientPKID; }
            set
            {
                if (_patientPKID != value)
                {
                    // A loaded Patient whose ID differs from the new key is dropped.
                    if (Patient != null && Patient.ID != value)
                    {
                        Patient = null;
                    }
                    _patientPKID = value;
                }
            }
        }

        private Nullable<long> _addressPKID;
        /// <summary>
        /// Works the same way as PatientPKID, for Address.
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

        private PatientDO _patient;
        public virtual PatientDO Patient
        {
            get { return _patient; }
            set
            {
                // Assigning a Patient neither changes PatientPKID nor adds this contact to that
                // patient's PatientContacts collection.
                if (!ReferenceEquals(_patient, value))
                {
                    _patient = value;
                }
            }
        }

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

        #endregion
    }
}
