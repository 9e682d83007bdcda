/*
 * Grants one privilege to one role, with an optional start and end date and a maximum and current
 * execution count. Both keys are protected and kept consistent with their loaded objects: a new
 * key that differs from the loaded object's ID clears that object. The class only stores the dates
 * and counts. Nothing here compares ExecuteCount with ExecuteMaxCount or checks the date window.
 */
namespace Cytebex.POC.Framework
{
using System;
    
public class RolePrivilegeDO : BaseDO
    {
        protected virtual Nullable<long> RolePKID {
            get
            {
                return _rolePKID;
            }
            set
            {
                // Assigning the same key again keeps a loaded Role in place.
                if (_rolePKID != value)
                {
                    if (Role != null && Role.ID != value)
                    {
                        Role = null;
                    }
                    _rolePKID = value;
                }
            }
        }
        private Nullable<long> _rolePKID;
        protected virtual Nullable<long> PrivilegePKID {
            get
            {
                return _privilegePKID;
            }
            set
            {
                if (_privilegePKID != value)
                {
                    // Example: Privilege is loaded with ID 12 and the key is set to 15, so
                    // Privilege becomes null.
                    if (Privilege != null && Privilege.ID != value)
                    {
                        Privilege = null;
                    }
                    _privilegePKID = value;
                }
            }
        }
        private Nullable<long> _privilegePKID;
        public virtual Nullable<System.DateTime> StartDate {
            get;
            set;
        }
        public virtual Nullable<System.DateTime> EndDate {
            get;
            set;
        }
        public virtual Nullable<int> ExecuteMaxCount {
            get;
            set;
        }
        public virtual Nullable<int> ExecuteCount {
            get;
            set;
        }
        public virtual Nullable<System.DateTimeOffset> CreateTime {
            get;
            set;
        }

        private PrivilegeDO _privilege;
        private RoleDO _role;
        /// <summary>
        /// Setting the object does not write PrivilegePKID, which only subclasses can set.
        /// </summary>
        public virtual PrivilegeDO Privilege
        {
            get
            {
                return _privilege;
            }
            set
            {
                if (!object.ReferenceEquals(_privilege, value))
                {
                    _privilege = value;
                }
            }

        }
        public virtual RoleDO Role
        {
            get
            {
                return _role;
            }
            set
            {
                if (!object.ReferenceEquals(_role, value))
                {
                    _role = value;
                }
            }

        }
    }

}
