/*
 * Represents a location in a parent-child tree, carrying its type, address, flags, settings and
 * many related collections such as devices, operators, inventories, replenishments, test records
 * and profile links. Single links are held both as a key and as an object reference. Changing a
 * key clears a loaded reference whose ID differs, while setting a reference leaves the key
 * unchanged. Two profile keys are protected but also exposed through public wrappers. Every
 * collection starts null and only holds what a caller assigns; nothing here keeps the two sides of
 * a parent-child or other link in step.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
	public class LocationDO : BaseDO
	{
		#region Field Members
		/// <summary>
		/// Active defaults to true and cannot be cleared to null, because the public setter ignores
		/// null.
		/// </summary>
		private bool _Active = true;
		/// <summary>
		/// AllowDelete also starts true; its setter stores any value.
		/// </summary>
		private bool _AllowDelete = true;
		/// <summary>
		/// Nullable because a root location has no parent.
		/// </summary>
		private Nullable<Int64> _locationParentPKID;
		/// <summary>
		/// Non-nullable, so an unset type key is 0.
		/// </summary>
		private Int64 _locationTypePKID;
		private Nullable<Int64> _addressPKID;
		/// <summary>
		/// Every collection field below starts null because no constructor creates them.
		/// </summary>
		private System.Collections.Generic.ICollection<DeviceDO> _devices;
		private System.Collections.Generic.ICollection<OperatorByLocationDO> _operatorByLocations;
		private LocationTypeDO _locationType;
		private System.Collections.Generic.ICollection<LocationDO> _locationChildren;
		private LocationDO _locationParent;
		private System.Collections.Generic.ICollection<ConsumptionDO> _consumptions;
		private System.Collections.Generic.ICollection<LocationInventoryDO> _locationInventories;
		/// <summary>
		/// ReplenisheFrom and ReplenishesTo hold the same ReplenishDO type as two separate
		/// collections; which rows belong in each is decided outside this class.
		/// </summary>
		private System.Collections.Generic.ICollection<ReplenishDO> _replenisheFrom;
		private System.Collections.Generic.ICollection<ReplenishDO> _replenishesTo;
		private System.Collections.Generic.ICollection<TestRecordDO> _testRecords;
		private AddressDO _address;
		private System.Collections.Generic.ICollection<OperatorDO> _operatorsAsHomeLocation;
		/// <summary>
		/// A second DeviceDO collection, kept apart from Devices; the two are not merged or checked
		/// against each other.
		/// </summary>
		private System.Collections.Generic.ICollection<DeviceDO> _devicesDownload;
		private System.Collections.Generic.ICollection<RepeatEvaluatorByLocationDO> _repeatEvaluatorByLocations;
		private System.Collections.Generic.ICollection<UserByFacilityDO> _userByFacilities;
		private System.Collections.Generic.ICollection<MeterCOMServerByFacilityDO> _meterCOMServerByFacilities;
		private System.Collections.Generic.ICollection<QCFileDefDO> _qCFileDefs;
		private System.Collections.Generic.ICollection<CartridgeLotByLocationDO> _cartridgeLotByLocations;
        /// <summary>
        /// Protected key fields for the two OCMProfileDO links; each is reached publicly through
        /// its own wrapper property.
        /// </summary>
        private Nullable<Int64> _oCMInitialcertProfilePKID;
        private Nullable<Int64> _oCMRecertProfilePKID;
        private OCMProfileDO _initOCMProfile;
        private OCMProfileDO _recertOCMProfile;
		private System.Collections.Generic.ICollection<LocationOCMProfileDO> _locationOCMProfiles;
        private System.Collections.Generic.ICollection<QCFileDefByLocationDO> _qCFileDefByLocations;
		#endregion

		#region Constructors

		#endregion

		#region Public Properties

		/// <summary>
		/// Reads and writes the protected OCMInitialcertProfilePKID, so the mismatch check runs
		/// twice on a change: here, then again inside that setter, both clearing InitOCMProfile
		/// when its ID disagrees. Example: with InitOCMProfile.ID 7, setting 9 clears
		/// InitOCMProfile and stores 9.
		/// </summary>
		public virtual Nullable<long> OCMInitialcertProfileID
        {
            get { return OCMInitialcertProfilePKID;  }
            set
            {
                if (OCMInitialcertProfilePKID != value)
                {
                    if(InitOCMProfile != null && InitOCMProfile.ID !=value )
                    {
                        InitOCMProfile = null;
                    }
                    
                    OCMInitialcertProfilePKID = value;
                }
            }
        }
		/// <summary>
		/// Public wrapper for OCMRecertProfilePKID with the same rule: a new value, including null,
		/// drops a loaded RecertOCMProfile whose ID is different.
		/// </summary>
		public virtual Nullable<long> OCMRecertProfileID
        {
            get { return OCMRecertProfilePKID;  }
            set
            {
                if (OCMRecertProfilePKID != value)
                {
                    if(RecertOCMProfile != null && RecertOCMProfile.ID !=value )
                    {
                        RecertOCMProfile = null;
                    }
                    
                    OCMRecertProfilePKID = value;
                }
            }
        }

		public virtual Nullable<System.DateTimeOffset> CreateTime 
        {
            get;
            set;
        }

		/// <summary>
		/// Setting null while LocationParent has a non-null ID clears LocationParent, since a
		/// lifted comparison with null is unequal. Example: parent key 3 with LocationParent.ID 3,
		/// then setting null clears both.
		/// </summary>
		protected virtual Nullable<Int64> LocationParentPKID
        {
            get { return _locationParentPKID;  }
            set
            {
                if (_locationParentPKID != value)
                {
                    if(LocationParent != null && LocationParent.ID !=value )
                    {
                        LocationParent = null;
                    }
                    
                    _locationParentPKID = value;
                }
            }
        }
		/// <summary>
		/// Reads the bool field, so it never returns null. Assigning null keeps the previous value:
		/// after false then null, Active still reads false.
		/// </summary>
		public virtual Nullable<bool> Active
        {
            get { return _Active;  }
            set
            {
                if (value != null)
                    _Active = (bool)value;
            }
        }
		/// <summary>
		/// Example: with LocationType.ID 2, setting 5 clears LocationType; setting 2 again changes
		/// nothing.
		/// </summary>
		protected virtual Int64 LocationTypePKID
        {
            get { return _locationTypePKID;  }
            set
            {
                if (_locationTypePKID != value)
                {
                    if(LocationType != null && LocationType.ID !=value )
                    {
                        LocationType = null;
                    }
                    
                    _locationTypePKID = value;
                }
            }
        }
		public virtual string Info 
        {
            get;
            set;
        }
		/// <summary>
		/// Nullable because a location may have no address; a change clears a loaded Address whose
		/// ID no longer matches.
		/// </summary>
		protected virtual Nullable<Int64> AddressPKID
        {
            get { return _addressPKID;  }
            set
            {
                if (_addressPKID != value)
                {
                    if(Address != null && Address.ID !=value )
                    {
                        Address = null;
                    }
                    
                    _addressPKID = value;
                }
            }
        }
		public virtual string Key 
        {
            get;
            set;
        }
		public virtual string ADTLocationName 
        {
            get;
            set;
        }
		public virtual bool AllowDelete
        {
            get { return _AllowDelete;  }
            set
            {
                _AllowDelete = value;
            }
        }
        /// <summary>
        /// LISForward, LISForwardStartDate and TransferQC are independent nullable settings; none
        /// is derived from or checked against another.
        /// </summary>
        public virtual Nullable<bool> LISForward
        {
            get;
            set;
        }
        public virtual Nullable<DateTime> LISForwardStartDate
        {
            get;
            set;
        }
        public virtual Nullable<bool> TransferQC
        {
            get;
            set;
        }
        /// <summary>
        /// Devices and the other collections below store the caller's instance; assigning the same
        /// instance again is a no-op, and nothing copies or validates the items.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<DeviceDO> Devices
		{
		  get
		  {
				return _devices; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_devices, value)) _devices = value; 
		  }
		}
		public virtual System.Collections.Generic.ICollection<OperatorByLocationDO> OperatorByLocations
		{
		  get
		  {
				return _operatorByLocations; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_operatorByLocations, value)) _operatorByLocations = value; 
		  }
		}
		public virtual LocationTypeDO LocationType
		{
		  get
		  {
				return _locationType;
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_locationType, value)) _locationType = value; 
		  }
		}
		/// <summary>
		/// LocationChildren and LocationParent are separate properties; assigning one does not
		/// update the other, so both sides of the tree must be set by the caller.
		/// </summary>
		public virtual System.Collections.Generic.ICollection<LocationDO> LocationChildren
		{
		  get
		  {
				return _locationChildren; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_locationChildren, value)) _locationChildren = value; 
		  }
		}
		/// <summary>
		/// Assigning a parent does not update LocationParentPKID; set the key as well to keep them
		/// consistent.
		/// </summary>
		public virtual LocationDO LocationParent
		{
		  get
		  {
				return _locationParent;
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_locationParent, value)) _locationParent = value; 
		  }
		}
		public virtual System.Collections.Generic.ICollection<ConsumptionDO> Consumptions
		{
		  get
		  {
				return _consumptions; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_consumptions, value)) _consumptions = value; 
		  }
		}
		public virtual System.Collections.Generic.ICollection<LocationInventoryDO> LocationInventories
		{
		  get
		  {
				return _locationInventories; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_locationInventories, value)) _locationInventories = value; 
		  }
		}
		public virtual System.Collections.Generic.ICollection<ReplenishDO> ReplenisheFrom
		{
		  get
		  {
				return _replenisheFrom; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_replenisheFrom, value)) _replenisheFrom = value; 
		  }
		}
		public virtual System.Collections.Generic.ICollection<ReplenishDO> ReplenishesTo
		{
		  get
		  {
				return _replenishesTo; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_replenishesTo, value)) _replenishesTo = value; 
		  }
		}
		public virtual System.Collections.Generic.ICollection<TestRecordDO> TestRecords
		{
		  get
		  {
				return _testRecords; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_testRecords, value)) _testRecords = value; 
		  }
		}
		/// <summary>
		/// Assigning an address does not update AddressPKID.
		/// </summary>
		public virtual AddressDO Address
		{
		  get
		  {
				return _address;
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_address, value)) _address = value; 
		  }
		}
		public virtual System.Collections.Generic.ICollection<OperatorDO> OperatorsAsHomeLocation
		{
		  get
		  {
				return _operatorsAsHomeLocation; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_operatorsAsHomeLocation, value)) _operatorsAsHomeLocation = value; 
		  }
		}
		public virtual System.Collections.Generic.ICollection<DeviceDO> DevicesDownload
		{
		  get
		  {
				return _devicesDownload; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_devicesDownload, value)) _devicesDownload = value; 
		  }
		}
		public virtual System.Collections.Generic.ICollection<RepeatEvaluatorByLocationDO> RepeatEvaluatorByLocations
		{
		  get
		  {
				return _repeatEvaluatorByLocations; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_repeatEvaluatorByLocations, value)) _repeatEvaluatorByLocations = value; 
		  }
		}
		public virtual System.Collections.Generic.ICollection<UserByFacilityDO> UserByFacilities
		{
		  get
		  {
				return _userByFacilities; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_userByFacilities, value)) _userByFacilities = value; 
		  }
		}
		public virtual System.Collections.Generic.ICollection<MeterCOMServerByFacilityDO> MeterCOMServerByFacilities
		{
		  get
		  {
				return _meterCOMServerByFacilities; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_meterCOMServerByFacilities, value)) _meterCOMServerByFacilities = value; 
		  }
		}
		public virtual System.Collections.Generic.ICollection<QCFileDefDO> QCFileDefs
		{
		  get
		  {
				return _qCFileDefs; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_qCFileDefs, value)) _qCFileDefs = value; 
		  }
		}
		public virtual System.Collections.Generic.ICollection<CartridgeLotByLocationDO> CartridgeLotByLocations
		{
		  get
		  {
				return _cartridgeLotByLocations; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_cartridgeLotByLocations, value)) _cartridgeLotByLocations = value; 
		  }
		}
		/// <summary>
		/// Protected key shared with the public OCMInitialcertProfileID; changing it clears a
		/// loaded InitOCMProfile whose ID differs.
		/// </summary>
		protected virtual Nullable<Int64> OCMInitialcertProfilePKID
        {
            get { return _oCMInitialcertProfilePKID;  }
            set
            {
                if (_oCMInitialcertProfilePKID != value)
                {
                    if(InitOCMProfile != null && InitOCMProfile.ID !=value )
                    {
                        InitOCMProfile = null;
                    }
                    
                    _oCMInitialcertProfilePKID = value;
                }
            }
        }
		/// <summary>
		/// Protected key shared with the public OCMRecertProfileID, with the same clearing rule for
		/// RecertOCMProfile.
		/// </summary>
		protected virtual Nullable<Int64> OCMRecertProfilePKID
        {
            get { return _oCMRecertProfilePKID;  }
            set
            {
                if (_oCMRecertProfilePKID != value)
                {
                    if(RecertOCMProfile != null && RecertOCMProfile.ID !=value )
                    {
                        RecertOCMProfile = null;
                    }
                    
                    _oCMRecertProfilePKID = value;
                }
            }
        }
		/// <summary>
		/// Assigning a profile leaves OCMInitialcertProfilePKID unchanged, so the key and the
		/// object can disagree until the key is set.
		/// </summary>
		public virtual OCMProfileDO InitOCMProfile
		{
		  get
		  {
				return _initOCMProfile;
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_initOCMProfile, value)) _initOCMProfile = value; 
		  }
		}
		/// <summary>
		/// Assigning a profile leaves OCMRecertProfilePKID unchanged.
		/// </summary>
		public virtual OCMProfileDO RecertOCMProfile
		{
		  get
		  {
				return _recertOCMProfile;
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_recertOCMProfile, value)) _recertOCMProfile = value; 
		  }
		}
		public virtual System.Collections.Generic.ICollection<LocationOCMProfileDO> LocationOCMProfiles
		{
		  get
		  {
				return _locationOCMProfiles; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_locationOCMProfiles, value)) _locationOCMProfiles = value; 
		  }
		}
		public virtual System.Collections.Generic.ICollection<QCFileDefByLocationDO> QCFileDefByLocations
		{
		  get
		  {
				return _qCFileDefByLocations; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_qCFileDefByLocations, value)) _qCFileDefByLocations = value; 
		  }
		}

		#endregion


		#region Business Logic
		#endregion		
	}
}
