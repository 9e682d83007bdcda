/*
 * One configuration value belonging to a SysConfigDO, with display settings such as UI type,
 * tooltip and pattern, and a collection of selectable options. The foreign key and the SysConfig
 * reference are linked in one direction only: changing the key drops a loaded parent whose ID no
 * longer matches, while setting SysConfig leaves the key untouched.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class SysConfigValueDO : BaseDO
    {
        #region Properties
        private Nullable<Int64> _sysConfigPKID;

        /// <summary>
        /// Protected, so only derived classes can set it. When the key changes, for example from 5
        /// to 7 while SysConfig has ID 5, the parent reference is cleared so key and reference
        /// cannot disagree. Changing it to 5 with a parent of ID 5 keeps the parent, and setting
        /// the same key again does nothing.
        /// </summary>
        protected virtual Nullable<Int64> SysConfigPKID
        { 
            get { return _sysConfigPKID; }
            set
            {
                if (Nullable.Equals(_sysConfigPKID, value) == false)
                {
                    if (this.SysConfig != null && this.SysConfig.ID != value)
                    {
                        this.SysConfig = null;
                    }

                    _sysConfigPKID = value;
                }
            }
        }

        public virtual string Value { get; set; }
        /// <summary>
        /// UIType starts as "Text" and Tooltip as "No" until a caller or loader sets them.
        /// </summary>
        private String _UIType = "Text"; 

        public virtual string UIType
        { 
            get { return _UIType; }
            set  { _UIType = value; }
        } 
        private String _Tooltip = "No"; 

        public virtual string Tooltip
        { 
            get { return _Tooltip; }
            set  { _Tooltip = value; }
        } 
        public virtual string Pattern { get; set; } 

        public virtual bool HasSpecialChar { get; set; } 
        public virtual string Unit { get; set; } 
        public virtual bool Visible { get; set; } 

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; } 
        public virtual string DataType { get; set; } 
        private Nullable<Boolean> _Updatable = false;

        /// <summary>
        /// Starts as false; the backing field is nullable, so a null value is stored and read back
        /// as null.
        /// </summary>
        public virtual Nullable<Boolean> Updatable
        { 
            get { return _Updatable; }
            set { _Updatable = value; }
        }


        private SysConfigDO _sysConfig; 

        public virtual SysConfigDO SysConfig
        { 
            get
            {
                return _sysConfig;
            }
            set
            { 
                if (!object.ReferenceEquals(_sysConfig, value))
                {
                    _sysConfig = value;
                }
            }
        } 

        private ICollection<SysConfigValueOptionDO> _sysConfigValueOptions;

        public virtual ICollection<SysConfigValueOptionDO> SysConfigValueOptions
        { 
            get
            {
                return _sysConfigValueOptions;
            }
            set
            { 
                if (!object.ReferenceEquals(_sysConfigValueOptions, value))
                {
                    _sysConfigValueOptions = value;
                }
            }
        } 
        #endregion

    }
}
