/*
 * Models a contact person: names, phones, email, relationship, function type and flags, linked to
 * a patient and an address. Each link pairs a protected nullable key with a public navigator.
 * Changing a key drops a loaded navigator whose ID differs. Assigning a navigator stores only the
 * reference and leaves the key unchanged.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class ContactDO : BaseDO
    {
        #region Members
        private Nullable<Int64> _patientPKID;

        private Nullable<Int64> _addressPKID;
        #endregion

        #region Properties
        protected virtual Nullable<Int64> PatientPKID
        {
            get
            {
                return this._patientPKID;
            }
            set
            {
                // Example: Patient with ID 10 loaded, key set from 10 to 12, clears Patient and
                // stores 12. Setting 10 when the key is already 10, or null when it is already
                // null, changes nothing.
                if (!(this._patientPKID == value))
                {
                    // Nullify the navigator property of referred table.
                    if (this.Patient != null && this.Patient.ID != value)
                    {
                        this.Patient = null;
                    }

                    // Handle the primary key
                    this._patientPKID = value;
                }
            }
        }

        public virtual String FirstName
        {
            get;
            set;
        }

        public virtual String LastName
        {
            get;
            set;
        }

        public virtual String MiddleName
        {
            get;
            set;
        }

        protected virtual Nullable<Int64> AddressPKID
        {
            get
            {
                return this._addressPKID;
            }
            set
            {
                // Same rule for the address link. Setting the key to null clears a loaded Address
                // whose ID is not null, because null and a value compare as unequal.
                if (!(this._addressPKID == value))
                {
                    // Nullify the navigator property of referred table.
                    if (this.Address != null && this.Address.ID != value)
                    {
                        this.Address = null;
                    }

                    // Handle the primary key
                    this._addressPKID = value;
                }
            }
        }

        public virtual String WorkPhone
        {
            get;
            set;
        }

        public virtual String HomePhone
        {
            get;
            set;
        }

        public virtual String MobilePhone
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so a contact never marked either way reads null rather than false.
        /// </summary>
        public virtual Nullable<Boolean> IsPrimary
        {
            get;
            set;
        }

        public virtual String Relationship
        {
            get;
            set;
        }

        public virtual Nullable<DateTime> LastModified
        {
            get;
            set;
        }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        public virtual String Email
        {
            get;
            set;
        }

        public virtual String FunctionType
        {
            get;
            set;
        }        

        #endregion

        #region	Navigator properties

        private AddressDO _address;
        
        public virtual AddressDO Address
        {
            get
            {
                return this._address;
            }

            set
            {
                // Only the reference is stored; AddressPKID is not derived from the new Address.
                if (!ReferenceEquals(this._address, value))
                {
                    this._address = value;
                }
            }
        }

        private PatientDO _patient;
        
        public virtual PatientDO Patient
        {
            get
            {
                return this._patient;
            }

            set
            {
                // Assigning a different patient leaves PatientPKID at its previous value until the
                // key setter runs.
                if (!ReferenceEquals(this._patient, value))
                {
                    this._patient = value;
                }
            }
        }
        #endregion
    }
}
