/*
 * Joins one operator to one role, and each side can be reached as a nullable key or as a loaded
 * object. Writing a key that no longer matches the loaded object's ID drops that object, so the
 * key and the object never name different rows. Writing the object, by contrast, leaves the key
 * untouched.
 */
namespace Cytebex.POC.Framework
{
using System;
    
public class RoleByOperatorDO : BaseDO
    {
        public virtual Nullable<long> OperatorPKID {
            get
            {
                return _operatorPKID;
            }
            set
            {
                // Only a real change is handled, so assigning the current value again, including
                // null over null, does nothing.
                if (_operatorPKID != value)
                {
                    // Example: Operator is loaded with ID 7 and the key is set to 9, so Operator
                    // is cleared and must be loaded again for 9.
                    if (Operator != null && Operator.ID != value)
                    {
                        Operator = null;
                    }
                    _operatorPKID = value;
                }
            }
        }
        private Nullable<long> _operatorPKID;
        public virtual Nullable<long> RolePKID {
            get
            {
                return _rolePKID;
            }
            set
            {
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
        public virtual Nullable<System.DateTimeOffset> CreateTime {
            get;
            set;
        }

        private OperatorDO _operator;
        private RoleDO _role;
        /// <summary>
        /// Changes only the reference, so the caller must also set OperatorPKID if the key is to
        /// follow.
        /// </summary>
        public virtual OperatorDO Operator
        {
            get
            {
                return _operator;
            }
            set
            {
                if (!object.ReferenceEquals(_operator, value))
                {
                    _operator = value;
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
