/*
 * Links one comment setting to one device. Both keys are nullable and protected, so outside code
 * sets the relation through the Device and CommentSetting objects. Each key setter drops its
 * loaded object when the new key no longer matches that object's ID.
 */
using System;
using System.CodeDom.Compiler;

namespace Cytebex.POC.Framework
{
    public class CommentSettingByDeviceDO : BaseDO
    {
        #region Primitive properties
    	
    	/// <summary>
    	/// For example, with Device ID 10 loaded, changing the key to 11 leaves Device null and the
    	/// key at 11. Changing it to null also clears Device, because an ID with a value differs
    	/// from null.
    	/// </summary>
    	protected virtual long? DevicePKID
    	{
    	    get { return _devicePKID; }
    	    set
    	    {
    	        if (_devicePKID != value)
    	        {
    	            if (Device != null && Device.ID != value)
    	            {
    	                Device = null;
    	            }
    	            _devicePKID = value;
    	        }
    	    }
        }
    	
    	/// <summary>
    	/// Applies the same rule to CommentSetting; setting the key to its current value does
    	/// nothing.
    	/// </summary>
    	protected virtual long? CommentSettingPKID
    	{
    	    get { return _commentSettingPKID; }
    	    set
    	    {
    	        if (_commentSettingPKID != value)
    	        {
    	            if (CommentSetting != null && CommentSetting.ID != value)
    	            {
    	                CommentSetting = null;
    	            }
    	            _commentSettingPKID = value;
    	        }
    	    }
        }
		
		public virtual DateTimeOffset? CreateTime { get; set; }

    	#endregion

    	#region Navigation properties

    	public virtual CommentSettingDO CommentSetting
    	{
    	    get { return _commentSetting; }
    	    set
    	    {
    	        if (!ReferenceEquals(_commentSetting, value))
    	        {
    	            _commentSetting = value;
    	        }
    	    }
        }
    	
    	/// <summary>
    	/// Assigning a device does not copy its ID into the protected key.
    	/// </summary>
    	public virtual DeviceDO Device
    	{
    	    get { return _device; }
    	    set
    	    {
    	        if (!ReferenceEquals(_device, value))
    	        {
    	            _device = value;
    	        }
    	    }
        }
    	#endregion

    	#region Fields

    	private long? _devicePKID;
    	private long? _commentSettingPKID;
    	private CommentSettingDO _commentSetting;
    	private DeviceDO _device;
    	#endregion
    }
}
