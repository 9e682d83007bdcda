/*
 * Describes a policy record with default, active and initial-certification flags, tied to one
 * device model and carrying a collection of competency-by-policy entries. The key's setter keeps
 * the device-model key and the DeviceModel object from disagreeing. The other navigation members
 * are plain reference-guarded fields.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace Cytebex.POC.Framework
{
    public class CertPolicyDO : BaseDO
    {
        

        #region Primitive properties
		
		public virtual bool? IsDefault { get; set; }
		
		public virtual bool? Active { get; set; }
		
		public virtual bool? IsInitialCert { get; set; }
    	
    	/// <summary>
    	/// Changing the key drops a loaded DeviceModel whose ID differs, so no stale object is left
    	/// behind. For example, with DeviceModel ID 4 and the key set to 9, DeviceModel becomes
    	/// null and the key becomes 9. Setting the current value does nothing. The property is
    	/// protected, so outside code links a model through DeviceModel instead.
    	/// </summary>
    	protected virtual long DeviceModelPKID
    	{
    	    get { return _deviceModelPKID; }
    	    set
    	    {
    	        if (_deviceModelPKID != value)
    	        {
    	            if (DeviceModel != null && DeviceModel.ID != value)
    	            {
    	                DeviceModel = null;
    	            }
    	            _deviceModelPKID = value;
    	        }
    	    }
        }
		
		public virtual DateTimeOffset? CreateTime { get; set; }

    	#endregion

    	#region Navigation properties

    	/// <summary>
    	/// Assigning here leaves the key field untouched; the guard only skips reassigning the same
    	/// reference.
    	/// </summary>
    	public virtual DeviceModelDO DeviceModel
    	{
    	    get { return _deviceModel; }
    	    set
    	    {
    	        if (!ReferenceEquals(_deviceModel, value))
    	        {
    	            _deviceModel = value;
    	        }
    	    }
        }
    	
    	public virtual ICollection<CompetencyByPolicyDO> CompetencyByPolicies
    	{
    	    get { return _competencyByPolicies; }
    	    set
    	    {
    	        if (!ReferenceEquals(_competencyByPolicies, value))
    	        {
    	            _competencyByPolicies = value;
    	        }
    	    }
        }
    	#endregion

        #region Fields
        private long _deviceModelPKID;
        private DeviceModelDO _deviceModel;
        private ICollection<CompetencyByPolicyDO> _competencyByPolicies;
    	#endregion
    }
}
