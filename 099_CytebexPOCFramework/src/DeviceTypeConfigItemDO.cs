/*
 * Defines one configuration setting for a device type: its code, value type, change frequency, UI
 * and layout hints, bounds, required flag and instructions. Items can disable one another through
 * a self-reference, made of a DisabledByAttrib key plus a DisablingParent object, with
 * Children2Disable listing items on the other side and DisabledByAttribValue stored alongside.
 * Both key setters keep key and object from disagreeing by clearing the object when the key moves
 * to a different ID.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class DeviceTypeConfigItemDO : BaseDO 
    {
		long _deviceTypePKID;
        /// <summary>
        /// This key is public and non-nullable, so an unset item has key 0. A change clears a
        /// loaded DeviceType with another ID: DeviceType.ID 2 with the key set to 9 leaves
        /// DeviceType null.
        /// </summary>
        public virtual long DeviceTypePKID{
            get { return _deviceTypePKID; }
            set {
                if(_deviceTypePKID != value)
                {
                    if (DeviceType != null && DeviceType.ID != value)
                        DeviceType = null;
                    _deviceTypePKID = value;
                }
            }
        }
                      
        public virtual string ConfigCode{set;get;}
        public virtual string KeyValueType{set;get;}
        public virtual System.Nullable<Int32> ChangeFreq{set;get;}
        public virtual string UIType{set;get;}
        public virtual string MarkupStyle{set;get;}
        /// <summary>
        /// Min and Max are nullable and unrelated here, so either may be missing and a Min above
        /// Max is not rejected.
        /// </summary>
        public virtual System.Nullable<Int32> Min{set;get;}
        public virtual System.Nullable<Int32> Max{set;get;}
        /// <summary>
        /// ColSpan is a plain Int32, so it reads 0 until set, unlike the nullable hints around it.
        /// </summary>
        public virtual System.Int32 ColSpan{set;get;}
        /// <summary>
        /// IsRequired has three states, and null is neither true nor false, so callers must pick a
        /// default.
        /// </summary>
        public virtual System.Nullable<System.Boolean> IsRequired{set;get;}
        public virtual string SetName{set;get;}
        public virtual string StakeholderText{set;get;}
        public virtual string LayoutPosition{set;get;}
		System.Nullable<Int64> _disabledByAttrib;
        /// <summary>
        /// A null key means no disabling parent. Changing the key clears a loaded DisablingParent
        /// whose ID differs, so the object must be reassigned to match the new key.
        /// </summary>
        public virtual System.Nullable<Int64> DisabledByAttrib{
            get { return _disabledByAttrib; }
            set {
                if(_disabledByAttrib != value)
                {
                    if (DisablingParent != null && DisablingParent.ID != value)
                        DisablingParent = null;
                    _disabledByAttrib = value;
                }
            }
        }
                      
        public virtual string DisabledByAttribValue{set;get;}
        public virtual string SpecialInstruction{set;get;}
        public virtual System.Nullable<System.DateTimeOffset> CreateTime{set;get;}
        public virtual System.Nullable<System.Boolean> Active{set;get;}
                      
        ICollection<DeviceModelConfigItemDO> _deviceModelConfigItems;
        public virtual ICollection<DeviceModelConfigItemDO> DeviceModelConfigItems{
            get {
                return _deviceModelConfigItems; 
            }
            set {
                if(!object.ReferenceEquals(_deviceModelConfigItems, value))
                {
                    _deviceModelConfigItems = value; 
                }
            }
        }
                      
        DeviceTypeDO _deviceType;
        public virtual DeviceTypeDO DeviceType{ get{return _deviceType;} set{
                if(!object.ReferenceEquals(_deviceType, value))
                {
                    _deviceType = value;
                }
            }}
                      
        /// <summary>
        /// Nothing here adds this item to a parent's Children2Disable when DisablingParent is set,
        /// so each side is assigned on its own.
        /// </summary>
        ICollection<DeviceTypeConfigItemDO> _children2Disable;
        public virtual ICollection<DeviceTypeConfigItemDO> Children2Disable{
            get {
                return _children2Disable; 
            }
            set {
                if(!object.ReferenceEquals(_children2Disable, value))
                {
                    _children2Disable = value; 
                }
            }
        }
                      
        DeviceTypeConfigItemDO _disablingParent;
        public virtual DeviceTypeConfigItemDO DisablingParent{ get{return _disablingParent;} set{
                if(!object.ReferenceEquals(_disablingParent, value))
                {
                    _disablingParent = value;
                }
            }}
                      
        /// <summary>
        /// Options are held only as an assigned collection, and nothing here checks them against
        /// KeyValueType, Min or Max.
        /// </summary>
        ICollection<ConfigItemOptionDO> _configItemOptions;
        public virtual ICollection<ConfigItemOptionDO> ConfigItemOptions{
            get {
                return _configItemOptions; 
            }
            set {
                if(!object.ReferenceEquals(_configItemOptions, value))
                {
                    _configItemOptions = value; 
                }
            }
        }
    }
}
