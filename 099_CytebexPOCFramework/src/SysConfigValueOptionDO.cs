/*
 * One selectable option of a SysConfigValueDO, with its value, a default flag and a creation time.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class SysConfigValueOptionDO : BaseDO
    {
        #region Properties
        private Nullable<Int64> _sysConfigValuePKID;

        /// <summary>
        /// Protected, so only derived classes assign it. Changing the key to one that differs from
        /// a loaded SysConfigValue's ID clears that reference; for example, key 3 to 4 with a
        /// parent of ID 3 drops the parent. Setting an unchanged key does nothing, and setting
        /// SysConfigValue never updates this key.
        /// </summary>
        protected virtual Nullable<Int64> SysConfigValuePKID
        { 
            get { return _sysConfigValuePKID; }
            set
            {
                if (Nullable.Equals(_sysConfigValuePKID, value) == false)
                {
                    if (this.SysConfigValue != null && this.SysConfigValue.ID != value)
                    {
                        this.SysConfigValue = null;
                    }

                    _sysConfigValuePKID = value;
                }
            }
        }

        public virtual Nullable<bool> IsDefault { get; set; } 
        public virtual string Value { get; set; } 

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }


        private SysConfigValueDO _sysConfigValue; 

        public virtual SysConfigValueDO SysConfigValue
        { 
            get
            {
                return _sysConfigValue;
            }
            set
            { 
                if (!object.ReferenceEquals(_sysConfigValue, value))
                {
                    _sysConfigValue = value;
                }
            }
        } 
        #endregion

    }
}
