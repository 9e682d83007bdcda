/*
 * Holds a patient's identity, demographics, admission and discharge dates, contact phones and bed
 * location, together with the names of the facility and department.
 */
using System;
using Cytebex.POC.Framework;
using System.ServiceModel;

namespace Cytebex.POC.DM.Framework
{
    public class PatientADTDDO : BaseDO
    {
        public virtual string FirstName { get; set; }
        public virtual string MiddleName { get; set; }
        
        public virtual long? LocationPKID { get; set; }
        public virtual string FacilityLocationName { get; set; }
        public virtual string DeptLocationName { get; set; }
        /// <summary>
        /// FullName is stored apart from the first, middle and last names, and nothing here keeps
        /// them consistent.
        /// </summary>
        public virtual string FullName { get; set; }
        
        public virtual string LastName { get; set; }
        public virtual string PatientID { get; set; }
        public virtual string Gender { get; set; }
        /// <summary>
        /// BirthDate is a DateTime with no offset, while the admission, discharge and update times
        /// are DateTimeOffset values.
        /// </summary>
        public virtual DateTime? BirthDate { get; set; }
        public virtual string MedicalRecordID { get; set; }
        public virtual DateTimeOffset? AdmissionDate { get; set; }
        public virtual DateTimeOffset? DischargeDate { get; set; }
       
        public virtual long? AddressPKID { get; set; }
        /// <summary>
        /// IsActive is a string, not a bool, so its allowed values are decided outside this class.
        /// </summary>
        public virtual string IsActive { get; set; }
        public virtual int? Weight { get; set; }
        public virtual int? Height { get; set; }
        public virtual string Race { get; set; }
        public virtual string HomePhone { get; set; }
        public virtual string WorkPhone { get; set; }
        public virtual string MobilePhone { get; set; }
        public virtual string BuildingName { get; set; }
        public virtual string Bed { get; set; }
        public virtual string Room { get; set; }
        public virtual string Floor { get; set; }

        public virtual DateTimeOffset? UpdateTime
        {
            get;
            set;
        }
    }
}
