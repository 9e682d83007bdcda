/*
 * Holds one address record as a BaseDO subclass: street, city, region, postal code, country and
 * email fields, plus four collections of related contacts, patients, patient contacts and patient
 * ADT records. None of these setters call SetState, so unlike the inherited Name and Description
 * they leave State unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data.Spatial;
namespace Cytebex.POC.Framework
{
    public class AddressDO:BaseDO
    {
        public virtual string Street { get; set; }
    
        public virtual string City { get; set; }
    
        public virtual string StateProvince { get; set; }
    
        public virtual string Zip { get; set; }
    
        public virtual string Country { get; set; }
    
        public virtual string Email { get; set; }
    
        public virtual Nullable<System.DateTimeOffset> CreateTime { get; set; }

		#region Navigation properties
		
		/// <summary>
		/// Each collection setter stores the new reference only when it differs, so assigning the
		/// same instance again does nothing, and null is accepted. BaseDO.Clone copies this
		/// reference as is, so a clone shares the same collection object.
		/// </summary>
		private ICollection<ContactDO> _contacts;
		public virtual ICollection<ContactDO> Contacts
		{
			get { return _contacts; }
			set
			{
				if (!ReferenceEquals(_contacts, value))
				{
		            _contacts = value;
	            }
	        }
		}

		private ICollection<PatientDO> _patients;
		public virtual ICollection<PatientDO> Patients
		{
			get { return _patients; }
			set
			{
				if (!ReferenceEquals(_patients, value))
				{
		            _patients = value;
	            }
	        }
		}

		private ICollection<PatientContactDO> _patientContacts;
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

		private ICollection<PatientADTDO> _patientADTs;
		public virtual ICollection<PatientADTDO> PatientADTs
		{
			get { return _patientADTs; }
			set
			{
				if (!ReferenceEquals(_patientADTs, value))
				{
		            _patientADTs = value;
	            }
	        }
		}
		#endregion
    }
}
