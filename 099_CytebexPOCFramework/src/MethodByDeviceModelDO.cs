/*
 * Data object that links a method to a device model and has only a creation time of its own. Both
 * keys are protected non-nullable longs that start at 0. Each key setter clears the matching
 * loaded object when the new key differs from that object's ID, while assigning Method or
 * DeviceModel leaves the keys as they are.
 */
using System;
using System.Linq.Expressions;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Framework
{
    public class MethodByDeviceModelDO : BaseDO
    {
        public virtual DateTimeOffset? CreateTime
        {
            get;
            set;
        }


        #region Relations

        private long _methodPKID;
        /// <summary>
        /// Example: with MethodPKID 2 and Method.ID 2, setting 5 clears Method and stores 5, while
        /// setting 2 again keeps everything.
        /// </summary>
        protected virtual long MethodPKID
        {
            get{return _methodPKID;}
            set
            {
                if (_methodPKID != value)
                    { 
                        if(Method != null)
                	    {
    			            if(Method.ID != value)
    			            {
    				            Method = null;
    			            }
                        }
                    	_methodPKID = value;
                    }
            }
        }
        private long _deviceModelPKID;
        /// <summary>
        /// Same check for DeviceModel: a loaded model with a different ID is dropped before the new
        /// key is saved.
        /// </summary>
        protected virtual long DeviceModelPKID
        {
            get{return _deviceModelPKID;}
            set
            {
                if (_deviceModelPKID != value)
                    { 
                        if(DeviceModel != null)
                	    {
    			            if(DeviceModel.ID != value)
    			            {
    				            DeviceModel = null;
    			            }
                        }
                    	_deviceModelPKID = value;
                    }
            }
        }
        
    	/// <summary>
    	/// Excluded from serialization that honors NonSerializedAttribute, as is the Method field
    	/// below.
    	/// </summary>
    	[NonSerialized]
    	private DeviceModelDO _deviceModel;
        public virtual DeviceModelDO DeviceModel 
        {
            get{return _deviceModel;}
    		set
    		{
                if(!ReferenceEquals( _deviceModel, value))
                {
                    _deviceModel = value;
                }
            }
        }
        
    	[NonSerialized]
    	private MethodDO _method;
        public virtual MethodDO Method 
        {
            get{return _method;}
    		set
    		{
                if(!ReferenceEquals( _method, value))
                {
                    _method = value;
                }
            }
        }

        #endregion
    }
}
