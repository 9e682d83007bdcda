/*
 * Describes a role through the Active, CertRequired and PWPolicyRequired text flags, a status, the
 * POCT1Code and device role code and name, and an optional password policy. It also holds the
 * collections that join the role to panels, functions, privileges, operators, device models and
 * certifications. The password policy key and object follow the same rule as the other key/object
 * pairs here: changing the key to one that differs from the loaded policy's ID clears the policy,
 * while setting the policy never changes the key. Each collection setter just swaps the reference,
 * and no collection is created by the class, so each stays null until assigned.
 */
namespace Cytebex.POC.Framework
{
using System;
    using System.Collections.Generic;
    
public class RoleDO : BaseDO
    {
        /// <summary>
        /// Active, CertRequired and PWPolicyRequired are stored as strings, and the class places no
        /// rule on which values are allowed.
        /// </summary>
        public virtual string Active {
            get;
            set;
        }
        public virtual string CertRequired {
            get;
            set;
        }
        public virtual string PWPolicyRequired {
            get;
            set;
        }
        /// <summary>
        /// Protected, so only the class hierarchy can write the key; other code reaches the policy
        /// through PasswordPolicy.
        /// </summary>
        protected virtual Nullable<long> PasswordPolicyPKID {
            get
            {
                return _passwordPolicyPKID;
            }
            set
            {
                if (_passwordPolicyPKID != value)
                {
                    // Clears a loaded policy whose ID no longer matches the new key. For example,
                    // a policy with ID 3 is dropped when the key is set to 4.
                    if (PasswordPolicy != null && PasswordPolicy.ID != value)
                    {
                        PasswordPolicy = null;
                    }
                    _passwordPolicyPKID = value;
                }
            }
        }
        private Nullable<long> _passwordPolicyPKID;
        public virtual Nullable<System.DateTimeOffset> CreateTime {
            get;
            set;
        }
        public virtual string Status {
            get;
            set;
        }
        public virtual Nullable<int> POCT1Code {
            get;
            set;
        }
        public virtual Nullable<int> DeviceRoleCode {
            get;
            set;
        }
        public virtual string DeviceRoleName {
            get;
            set;
        }

        private System.Collections.Generic.ICollection<PanelByRoleDO> _panelByRoles;
        private System.Collections.Generic.ICollection<RoleByFunctionDO> _roleByFunctions;
        private System.Collections.Generic.ICollection<RolePrivilegeDO> _rolePrivileges;
        private PasswordPolicyDO _passwordPolicy;
        private System.Collections.Generic.ICollection<RoleByOperatorDO> _roleByOperators;
        private System.Collections.Generic.ICollection<RoleByDeviceModelDO> _roleByDeviceModels;
        private System.Collections.Generic.ICollection<CertificationDO> _certifications;
        /// <summary>
        /// The getter hands out the stored collection itself, so adding to it changes this role's
        /// set directly.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<PanelByRoleDO> PanelByRoles
        {
            get
            {
                return _panelByRoles;
            }
            set
            {
                if (!object.ReferenceEquals(_panelByRoles, value))
                {
                    _panelByRoles = value;
                }
            }

        }
        public virtual System.Collections.Generic.ICollection<RoleByFunctionDO> RoleByFunctions
        {
            get
            {
                return _roleByFunctions;
            }
            set
            {
                if (!object.ReferenceEquals(_roleByFunctions, value))
                {
                    _roleByFunctions = value;
                }
            }

        }
        public virtual System.Collections.Generic.ICollection<RolePrivilegeDO> RolePrivileges
        {
            get
            {
                return _rolePrivileges;
            }
            set
            {
                if (!object.ReferenceEquals(_rolePrivileges, value))
                {
                    _rolePrivileges = value;
                }
            }

        }
        /// <summary>
        /// Replacing the policy object leaves the protected key as it was, so set both when moving
        /// the role to another policy.
        /// </summary>
        public virtual PasswordPolicyDO PasswordPolicy
        {
            get
            {
                return _passwordPolicy;
            }
            set
            {
                if (!object.ReferenceEquals(_passwordPolicy, value))
                {
                    _passwordPolicy = value;
                }
            }

        }
        /// <summary>
        /// The RoleByOperatorDO entries on the other side hold their own Role references, and this
        /// setter does not update them.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<RoleByOperatorDO> RoleByOperators
        {
            get
            {
                return _roleByOperators;
            }
            set
            {
                if (!object.ReferenceEquals(_roleByOperators, value))
                {
                    _roleByOperators = value;
                }
            }

        }
        public virtual System.Collections.Generic.ICollection<RoleByDeviceModelDO> RoleByDeviceModels
        {
            get
            {
                return _roleByDeviceModels;
            }
            set
            {
                if (!object.ReferenceEquals(_roleByDeviceModels, value))
                {
                    _roleByDeviceModels = value;
                }
            }

        }
        public virtual System.Collections.Generic.ICollection<CertificationDO> Certifications
        {
            get
            {
                return _certifications;
            }
            set
            {
                if (!object.ReferenceEquals(_certifications, value))
                {
                    _certifications = value;
                }
            }

        }
    }

}
