/*
 * Links a parent and a child ConSettingOptionDO under one setting type, and records a creation
 * time. Each of the three relations is held both as a numeric key and as an object reference. Each
 * key setter clears its reference when the reference's ID differs from the new key, so a changed
 * key never stays paired with a stale object. The reference setters store the object without
 * touching any key.
 */
using System;
namespace Cytebex.POC.Framework
{
    public class ConSettingOptionMapDO:BaseDO
    {
        private long _parentPKID;
        private long _childPKID;
        private long _connSettingTypePKID;
        private ConnSettingTypeDO _connSettingType;
        private ConSettingOptionDO _conSettingOptionChild;
        private ConSettingOptionDO _conSettingOptionParent;
        /// <summary>
        /// The three protected key properties share one rule. An unchanged value returns at once;
        /// otherwise a reference whose ID differs is set to null before the key is stored. For
        /// example, with a parent ID of 3, a new key of 4 leaves ConSettingOptionParent null.
        /// </summary>
        protected virtual long ParentPKID
        {
            get { return _parentPKID; }
            set
            {
                if (_parentPKID != value)
                {
                    if (ConSettingOptionParent != null && ConSettingOptionParent.ID != value)
                        ConSettingOptionParent = null;
                    _parentPKID = value;
                }
            }
        }
        protected virtual long ChildPKID
        {
            get { return _childPKID; }
            set
            {
                if (_childPKID != value)
                {
                    if (ConSettingOptionChild != null && ConSettingOptionChild.ID != value)
                        ConSettingOptionChild = null;
                    _childPKID = value;
                }
            }
        }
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
    
        public virtual Nullable<System.DateTimeOffset> CreateTime { get; set; }
    
    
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
    
        /// <summary>
        /// Child and parent are both ConSettingOptionDO, so no type check catches the two
        /// references being swapped.
        /// </summary>
        public virtual ConSettingOptionDO ConSettingOptionChild
        {
            get { return _conSettingOptionChild; }
            set
            {
                if (!ReferenceEquals(_conSettingOptionChild, value))
                {
                    _conSettingOptionChild = value;
                }
            }
        }
    
        public virtual ConSettingOptionDO ConSettingOptionParent
        {
            get { return _conSettingOptionParent; }
            set
            {
                if (!ReferenceEquals(_conSettingOptionParent, value))
                {
                    _conSettingOptionParent = value;
                }
            }
        }
    }
}
