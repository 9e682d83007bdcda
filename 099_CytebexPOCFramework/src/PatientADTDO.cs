/*
 * Keeps one patient ADT record as flat columns: identity, demographics, phones, location down to
 * the bed, visit dates, and values such as Deleted, MsgType, LogMsg, CUDCode and the two
 * timestamps. Only Address and Physician are held as both a protected key and a navigation object.
 * Setting either key to a new value drops a loaded object whose ID differs, while assigning the
 * object leaves the key unchanged. ClinicalComments hangs off the record as a collection that
 * stays null until one is assigned.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// A patient admission, discharge or transfer record as received from the HIS: the patient, the
    /// facility, department and bed, the physician, the dates and the message that brought it. IsActive
    /// holds "Y" or "N".
    /// </summary>
    public class PatientADTDO : BaseDO
    {
        #region Primitive properties

        public virtual string PatientID { get; set; }

        public virtual string PriorPatientID { get; set; }

        public virtual string MedicalRecordID { get; set; }

        public virtual string PatientKey { get; set; }

        public virtual string FirstName { get; set; }

        public virtual string MiddleName { get; set; }

        public virtual string LastName { get; set; }

        public virtual string Gender { get; set; }

        public virtual string Race { get; set; }

        public virtual Nullable<DateTime> BirthDate { get; set; }

        public virtual Nullable<int> Height { get; set; }

        /// <summary>
        /// Height and Weight are whole numbers read together with their unit strings, and nothing
        /// here converts between units.
        /// </summary>
        public virtual string HeightUnit { get; set; }

        public virtual Nullable<int> Weight { get; set; }

        public virtual string WeightUnit { get; set; }

        public virtual string HomePhone { get; set; }

        public virtual string WorkPhone { get; set; }

        public virtual string MobilePhone { get; set; }

        /// <summary>
        /// FacilityPKID is a plain public key with no navigation property, unlike AddressPKID and
        /// PhysicianPKID, so setting it clears nothing.
        /// </summary>
        public virtual Nullable<long> FacilityPKID { get; set; }

        public virtual string FacilityLocationName { get; set; }

        public virtual string DeptLocationName { get; set; }

        public virtual string BuildingName { get; set; }

        public virtual string Floor { get; set; }

        public virtual string Room { get; set; }

        public virtual string Bed { get; set; }

        /// <summary>
        /// Admission and discharge times are DateTimeOffset and keep their offset, while BirthDate
        /// is a plain DateTime.
        /// </summary>
        public virtual Nullable<DateTimeOffset> AdmissionDate { get; set; }

        public virtual Nullable<DateTimeOffset> DischargeDate { get; set; }

        public virtual string ClinicalAssessment { get; set; }

        public virtual Nullable<bool> Deleted { get; set; }

        public virtual string IsActive { get; set; }

        public virtual string MsgType { get; set; }

        public virtual string LogMsg { get; set; }

        public virtual string DataSource { get; set; }

        public virtual Nullable<short> CUDCode { get; set; }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        public virtual Nullable<DateTimeOffset> UpdateTime { get; set; }

        private Nullable<long> _addressPKID;
        /// <summary>
        /// Protected, so only this class and its subclasses change it. With Address.ID 12 loaded,
        /// setting 15 clears Address before 15 is stored, while moving to 12 from another key keeps
        /// it.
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

        private Nullable<long> _physicianPKID;
        /// <summary>
        /// Follows the same rule as AddressPKID, for Physician.
        /// </summary>
        protected virtual Nullable<long> PhysicianPKID
        {
            get { return _physicianPKID; }
            set
            {
                if (_physicianPKID != value)
                {
                    // A loaded Physician whose ID differs from the new key is dropped.
                    if (Physician != null && Physician.ID != value)
                    {
                        Physician = null;
                    }
                    _physicianPKID = value;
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
                // The reference check makes reassigning the same Address do nothing. AddressPKID
                // is not touched, so a new Address can disagree with the stored key.
                if (!ReferenceEquals(_address, value))
                {
                    _address = value;
                }
            }
        }

        private PhysicianDO _physician;
        public virtual PhysicianDO Physician
        {
            get { return _physician; }
            set
            {
                if (!ReferenceEquals(_physician, value))
                {
                    _physician = value;
                }
            }
        }

        private ICollection<ClinicalCommentDO> _clinicalComments;
        /// <summary>
        /// Stays null until assigned, since nothing in this class creates the collection.
        /// </summary>
        public virtual ICollection<ClinicalCommentDO> ClinicalComments
        {
            get { return _clinicalComments; }
            set
            {
                if (!ReferenceEquals(_clinicalComments, value))
                {
                    _clinicalComments = value;
                }
            }
        }

        #endregion
    }
}
