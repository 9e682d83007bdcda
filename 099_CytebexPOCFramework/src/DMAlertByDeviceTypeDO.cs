/*
 * Links one DMAlertDO to one DeviceTypeDO with a Subscribe flag and creation time. Each link is
 * held both as a raw key and as a navigation object, and the key setters stop the two from
 * disagreeing.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class DMAlertByDeviceTypeDO : BaseDO 
    {
		long _dMAlertPKID;
        /// <summary>
        /// Changing the key drops a loaded DMAlert whose ID differs. For example, DMAlert.ID 5 and
        /// a new key 7 leave DMAlert null and the key at 7. An equal value does nothing, and a null
        /// DMAlert is left alone.
        /// </summary>
        protected virtual long DMAlertPKID{
            get { return _dMAlertPKID; }
            set {
                if(_dMAlertPKID != value)
                {
                    if (DMAlert != null && DMAlert.ID != value)
                        DMAlert = null;
                    _dMAlertPKID = value;
                }
            }
        }
                      
		long _deviceTypePKID;
        protected virtual long DeviceTypePKID{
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
                      
        public virtual System.Boolean Subscribe{set;get;}
        public virtual System.Nullable<System.DateTimeOffset> CreateTime{set;get;}
        DeviceTypeDO _deviceType;
        /// <summary>
        /// Assigning DeviceType never changes DeviceTypePKID, and assigning the same instance again
        /// does nothing.
        /// </summary>
        public virtual DeviceTypeDO DeviceType{ get{return _deviceType;} set{
                if(!object.ReferenceEquals(_deviceType, value))
                {
                    _deviceType = value;
                }
            }}
                      
        DMAlertDO _dMAlert;
        public virtual DMAlertDO DMAlert{ get{return _dMAlert;} set{
                if(!object.ReferenceEquals(_dMAlert, value))
                {
                    _dMAlert = value;
                }
            }}
    }
}
