/*
 * An operator record with identity, contact, login and audit fields, plus links to a home
 * location, a manager who is another operator, and a label UI. Each link is held both as a key and
 * as a loaded object. Changing a key clears a loaded object whose ID no longer matches, while
 * assigning an object leaves its key as it was. The home location and manager keys are public, but
 * the label UI key is protected and reachable only by subclasses. Four collections link the
 * operator to certifications, roles, locations and notes.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// An operator: code, name, contact data, password, home location, manager, label, roles,
    /// certifications, work locations and notes. Active holds "Y" or "N". Collections stay null until
    /// assigned or loaded.
    /// </summary>
    public class OperatorDO : BaseDO
    {
        #region Primitive properties

        public virtual string Code { get; set; }

        public virtual string FirstName { get; set; }

        public virtual string MiddleName { get; set; }

        public virtual string LastName { get; set; }

        public virtual string Active { get; set; }

        public virtual string Status { get; set; }

        /// <summary>
        /// These are nullable, so IsManager and Lockout have a third, unset state besides true and
        /// false.
        /// </summary>
        public virtual Nullable<bool> IsManager { get; set; }

        public virtual Nullable<bool> Lockout { get; set; }

        public virtual string Email { get; set; }

        public virtual string WorkPhone { get; set; }

        public virtual string HomePhone { get; set; }

        public virtual string MobilePhone { get; set; }

        public virtual string Password { get; set; }

        public virtual string RFID { get; set; }

        public virtual Nullable<short> CUDCode { get; set; }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        public virtual Nullable<DateTimeOffset> UpdateTime { get; set; }

        public virtual Nullable<DateTimeOffset> IncrIndicatorTime { get; set; }

        private Nullable<long> _homelocationPKID;
        /// <summary>
        /// The inequality test is the lifted nullable comparison, so null against null counts as
        /// equal. Clearing a key that is already null is therefore a no-op and leaves HomeLocation
        /// alone.
        /// </summary>
        public virtual Nullable<long> HomelocationPKID
        {
            get { return _homelocationPKID; }
            set
            {
                if (_homelocationPKID != value)
                {
                    // A loaded HomeLocation whose ID differs from the new key is dropped.
                    if (HomeLocation != null && HomeLocation.ID != value)
                    {
                        HomeLocation = null;
                    }
                    _homelocationPKID = value;
                }
            }
        }

        private Nullable<long> _managerPKID;
        /// <summary>
        /// Example: with ManagerPKID 3 and a loaded Manager of ID 3, setting 8 clears Manager and
        /// stores 8, while setting 3 again changes nothing.
        /// </summary>
        public virtual Nullable<long> ManagerPKID
        {
            get { return _managerPKID; }
            set
            {
                if (_managerPKID != value)
                {
                    // A loaded Manager whose ID differs from the new key is dropped.
                    if (Manager != null && Manager.ID != value)
                    {
                        Manager = null;
                    }
                    _managerPKID = value;
                }
            }
        }

        private Nullable<long> _labelUIPKID;
        protected virtual Nullable<long> LabelUIPKID
        {
            get { return _labelUIPKID; }
            set
            {
                if (_labelUIPKID != value)
                {
                    // A loaded APOCDMLabelUI whose ID differs from the new key is dropped.
                    if (APOCDMLabelUI != null && APOCDMLabelUI.ID != value)
                    {
                        APOCDMLabelUI = null;
                    }
                    _labelUIPKID = value;
                }
            }
        }

        #endregion

        #region Navigation properties

        private LocationDO _homeLocation;
        /// <summary>
        /// Assigning a HomeLocation with a different ID leaves HomelocationPKID at its old value.
        /// Only setting the key brings them back in line, by clearing the object.
        /// </summary>
        public virtual LocationDO HomeLocation
        {
            get { return _homeLocation; }
            set
            {
                if (!ReferenceEquals(_homeLocation, value))
                {
                    _homeLocation = value;
                }
            }
        }

        private OperatorDO _manager;
        /// <summary>
        /// Manager is itself an OperatorDO, so following Manager repeatedly walks up a chain of
        /// operators. Assigning it leaves ManagerPKID unchanged, so the two can differ until the
        /// key is set.
        /// </summary>
        public virtual OperatorDO Manager
        {
            get { return _manager; }
            set
            {
                if (!ReferenceEquals(_manager, value))
                {
                    _manager = value;
                }
            }
        }

        private LabelUIDO _aPOCDMLabelUI;
        public virtual LabelUIDO APOCDMLabelUI
        {
            get { return _aPOCDMLabelUI; }
            set
            {
                if (!ReferenceEquals(_aPOCDMLabelUI, value))
                {
                    _aPOCDMLabelUI = value;
                }
            }
        }

        private ICollection<CertificationDO> _certifications;
        /// <summary>
        /// Collection setters keep the caller's collection object itself, not a copy, so later
        /// changes to it show through this property. Reassigning the same reference does nothing.
        /// </summary>
        public virtual ICollection<CertificationDO> Certifications
        {
            get { return _certifications; }
            set
            {
                if (!ReferenceEquals(_certifications, value))
                {
                    _certifications = value;
                }
            }
        }

        private ICollection<RoleByOperatorDO> _roleByOperators;
        public virtual ICollection<RoleByOperatorDO> RoleByOperators
        {
            get { return _roleByOperators; }
            set
            {
                if (!ReferenceEquals(_roleByOperators, value))
                {
                    _roleByOperators = value;
                }
            }
        }

        private ICollection<OperatorByLocationDO> _operatorByLocations;
        /// <summary>
        /// The same reference rule as Certifications applies here, and a null value is stored like
        /// any other.
        /// </summary>
        public virtual ICollection<OperatorByLocationDO> OperatorByLocations
        {
            get { return _operatorByLocations; }
            set
            {
                if (!ReferenceEquals(_operatorByLocations, value))
                {
                    _operatorByLocations = value;
                }
            }
        }

        private ICollection<OperatorNoteDO> _operatorNotes;
        public virtual ICollection<OperatorNoteDO> OperatorNotes
        {
            get { return _operatorNotes; }
            set
            {
                if (!ReferenceEquals(_operatorNotes, value))
                {
                    _operatorNotes = value;
                }
            }
        }

        #endregion
    }
}
