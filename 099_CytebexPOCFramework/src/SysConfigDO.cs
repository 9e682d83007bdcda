/*
 * Configuration group record with a type, a module name, a creation time and an optional
 * visibility flag, owning a collection of SysConfigValueDO entries.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class SysConfigDO : BaseDO
    {
        #region Properties

        public virtual string Type { get; set; } 
        public virtual string ModuleName { get; set; } 

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; } 

        /// <summary>
        /// Nullable, so an unset visibility stays distinct from false.
        /// </summary>
        public virtual Nullable<bool> Visible { get; set; } 
        private ICollection<SysConfigValueDO> _sysConfigValues;

        /// <summary>
        /// Replaced only when a different collection instance is assigned; the collection is
        /// shared, not copied.
        /// </summary>
        public virtual ICollection<SysConfigValueDO> SysConfigValues
        { 
            get
            {
                return _sysConfigValues;
            }
            set
            { 
                if (!object.ReferenceEquals(_sysConfigValues, value))
                {
                    _sysConfigValues = value;
                }
            }
        } 
        #endregion

    }
}
