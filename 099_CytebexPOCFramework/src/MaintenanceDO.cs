/*
 * Data object for a device maintenance record: a reason, down and back-up dates, the action taken
 * and a creation time. It is tied to a device, a user and a maintenance type by nullable keys. The
 * device and maintenance type keys clear their loaded objects when set to a value that differs
 * from the object's ID, and the user key has no object. Unlike the other keys, the maintenance
 * type key is public.
 */
using System;
using System.Linq.Expressions;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Framework
{
    public class MaintenanceDO : BaseDO
    {
        public virtual string Reason
        {
            get;
            set;
        }
        
        public virtual DateTime? DownDate
        {
            get;
            set;
        }
        
        public virtual string Action
        {
            get;
            set;
        }
        
        public virtual DateTime? UpRunDate
        {
            get;
            set;
        }
        
        public virtual DateTimeOffset? CreateTime
        {
            get;
            set;
        }


        #region Relations

        private long? _devicePKID;
        /// <summary>
        /// Protected key. A loaded Device survives a change only when its ID equals the new value.
        /// </summary>
        protected virtual long? DevicePKID
        {
            get{return _devicePKID;}
            set
            {
                if (_devicePKID != value)
                    { 
                        if(Device != null)
                	    {
    			            if(Device.ID != value)
    			            {
    				            Device = null;
    			            }
                        }
                    	_devicePKID = value;
                    }
            }
        }
        /// <summary>
        /// Stored as given, with no user object kept alongside it.
        /// </summary>
        protected virtual long? UserPKID
        {
            get;
            set;
        }
        private long? _maintenaceTypeId;
        /// <summary>
        /// Public, so any caller can change it. Example: setting 3 while MaintenanceType.ID is 2
        /// clears MaintenanceType before storing 3, and setting the current value again does
        /// nothing.
        /// </summary>
        public virtual long? MaintenaceTypeId
        {
            get{return _maintenaceTypeId;}
            set
            {
                if (_maintenaceTypeId != value)
                    { 
                        if(MaintenanceType != null)
                	    {
    			            if(MaintenanceType.ID != value)
    			            {
    				            MaintenanceType = null;
    			            }
                        }
                    	_maintenaceTypeId = value;
                    }
            }
        }
        
    	/// <summary>
    	/// Not written by serialization that honors NonSerializedAttribute, while the key field is.
    	/// </summary>
    	[NonSerialized]
    	private DeviceDO _device;
        public virtual DeviceDO Device 
        {
            get{return _device;}
    		set
    		{
                if(!ReferenceEquals( _device, value))
                {
                    _device = value;
                }
            }
        }
        
    	[NonSerialized]
    	private MaintenanceTypeDO _maintenanceType;
        /// <summary>
        /// Assigning a MaintenanceType does not set MaintenaceTypeId, so callers must set both to
        /// keep them in step.
        /// </summary>
        public virtual MaintenanceTypeDO MaintenanceType 
        {
            get{return _maintenanceType;}
    		set
    		{
                if(!ReferenceEquals( _maintenanceType, value))
                {
                    _maintenanceType = value;
                }
            }
        }

        #endregion
    }
}
