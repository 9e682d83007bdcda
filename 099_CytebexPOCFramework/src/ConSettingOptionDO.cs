/*
 * Describes one connection-setting option: its current and default value, its UI type, and
 * optional validation limits. The option is tied to a setting type both by numeric key and by
 * object reference, and it links to other options through ConSettingOptionMapDO collections in two
 * directions. The key setter keeps key and reference consistent by dropping a reference whose ID
 * no longer matches. The reference and collection setters only store what they are given.
 */
using System;
using System.Collections.Generic;
namespace Cytebex.POC.Framework
{
    public class ConSettingOptionDO : BaseDO
    {
        private long _connSettingTypePKID;
        private ConnSettingTypeDO _connSettingType;
        private System.Collections.Generic.ICollection<ConSettingOptionMapDO> _conSettingOptionMapChildren;
        private System.Collections.Generic.ICollection<ConSettingOptionMapDO> _conSettingOptionMapParents;
        /// <summary>
        /// This property is protected, so only this class and its subclasses change the key. For
        /// example, with ConnSettingType.ID at 5, setting 7 clears ConnSettingType to null and
        /// stores 7, while setting 5 again changes nothing.
        /// </summary>
        protected virtual long ConnSettingTypePKID
        {
            get { return _connSettingTypePKID; }
            set
            {
                if (_connSettingTypePKID != value)
                {
                    if (ConnSettingType != null && ConnSettingType.ID != value)
                        ConnSettingType = null;
                    _connSettingTypePKID = value;
                }
            }
        }
    
        public virtual string Value { get; set; }
    
        public virtual string DefaultValue { get; set; }
    
        public virtual string UIType { get; set; }
    
        /// <summary>
        /// The three validation limits are nullable ints that this class only stores; it never
        /// checks Value against them.
        /// </summary>
        public virtual Nullable<int> MaxCharLeng4Validation { get; set; }
    
        public virtual Nullable<int> MinValue4Validation { get; set; }
    
        public virtual Nullable<int> MaxValue4Validation { get; set; }
    
        public virtual Nullable<System.DateTimeOffset> CreateTime { get; set; }
    
        /// <summary>
        /// Assigning a reference here leaves ConnSettingTypePKID unchanged, so the sync runs one
        /// way only, from key to reference.
        /// </summary>
        public virtual ConnSettingTypeDO ConnSettingType
        {
            get { return _connSettingType; }
            set
            {
                if (!ReferenceEquals(_connSettingType, value))
                {
                    _connSettingType = value;
                }
            }
        }
    
        public virtual System.Collections.Generic.ICollection<ConSettingOptionMapDO> ConSettingOptionMapChildren
        {
            get { return _conSettingOptionMapChildren ; }
            set
            {
                if (!ReferenceEquals(_conSettingOptionMapChildren, value))
                {
                    _conSettingOptionMapChildren = value;
                }
            }
        }
    
        public virtual System.Collections.Generic.ICollection<ConSettingOptionMapDO> ConSettingOptionMapParents
        {
            get { return _conSettingOptionMapParents ; }
            set
            {
                if (!ReferenceEquals(_conSettingOptionMapParents, value))
                {
                    _conSettingOptionMapParents = value;
                }
            }
        }
    }
}
