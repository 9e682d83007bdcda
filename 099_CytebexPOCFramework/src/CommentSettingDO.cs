/*
 * Stores a comment setting as resource ID, type and value text, together with the per-device rows
 * that apply it.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace Cytebex.POC.Framework
{
    public class CommentSettingDO : BaseDO
    {
    	#region Primitive properties
		
		public virtual string ResourceID { get; set; }
		
		public virtual string Type { get; set; }
		
		public virtual string Value { get; set; }
		
		public virtual DateTimeOffset? CreateTime { get; set; }

    	#endregion

    	#region Navigation properties

    	/// <summary>
    	/// Each CommentSettingByDeviceDO here links this setting to a device; replacing the list
    	/// reference does not update those rows' keys.
    	/// </summary>
    	public virtual ICollection<CommentSettingByDeviceDO> CommentSettingByDevices
    	{
    	    get { return _commentSettingByDevices; }
    	    set
    	    {
    	        if (!ReferenceEquals(_commentSettingByDevices, value))
    	        {
    	            _commentSettingByDevices = value;
    	        }
    	    }
        }
    	#endregion

    	#region Fields

    	private ICollection<CommentSettingByDeviceDO> _commentSettingByDevices;
    	#endregion
    }
}
