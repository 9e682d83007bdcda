/*
 * Links one panel to one role. PanelPKID and RolePKID are each paired with a navigation property
 * that may hold the loaded object. Changing a key drops a loaded object that no longer matches it,
 * but assigning an object never changes the key.
 */
using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Grants a role the use of a panel.
    /// </summary>
    public class PanelByRoleDO : BaseDO
    {
        #region Primitive properties

        private Nullable<long> _panelPKID;
        protected virtual Nullable<long> PanelPKID
        {
            get { return _panelPKID; }
            set
            {
                // Setting the key it already holds does nothing, even when a Panel with another ID
                // is loaded. With key 7 and Panel.ID 9, setting 7 again keeps both.
                if (_panelPKID != value)
                {
                    // A loaded Panel whose ID differs from the new key is dropped.
                    if (Panel != null && Panel.ID != value)
                    {
                        Panel = null;
                    }
                    _panelPKID = value;
                }
            }
        }

        private Nullable<long> _rolePKID;
        protected virtual Nullable<long> RolePKID
        {
            get { return _rolePKID; }
            set
            {
                if (_rolePKID != value)
                {
                    // A loaded Role whose ID differs from the new key is dropped.
                    if (Role != null && Role.ID != value)
                    {
                        Role = null;
                    }
                    _rolePKID = value;
                }
            }
        }

        #endregion

        #region Navigation properties

        private PanelDO _panel;
        public virtual PanelDO Panel
        {
            get { return _panel; }
            set
            {
                // Only the reference is stored and PanelPKID keeps its old value. After assigning
                // a Panel with ID 4 over key 7, the two disagree until the key is set to 4.
                if (!ReferenceEquals(_panel, value))
                {
                    _panel = value;
                }
            }
        }

        private RoleDO _role;
        public virtual RoleDO Role
        {
            get { return _role; }
            set
            {
                if (!ReferenceEquals(_role, value))
                {
                    _role = value;
                }
            }
        }

        #endregion
    }
}
