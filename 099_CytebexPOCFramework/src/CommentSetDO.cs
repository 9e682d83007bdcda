/*
 * Groups method-comment-definition rows under a set type and a device model name, which is stored
 * as text rather than as a key to a device-model object.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace Cytebex.POC.Framework
{
    public class CommentSetDO : BaseDO
    {
    	#region Primitive properties
		
		public virtual string Type { get; set; }
		
		public virtual DateTimeOffset? CreateTime { get; set; }
		
		public virtual string DeviceModelName { get; set; }

    	#endregion

    	#region Navigation properties

    	/// <summary>
    	/// Uses the same element type as the list in CommentDefDO, but the two lists are separate
    	/// fields and nothing keeps them in step.
    	/// </summary>
    	public virtual ICollection<MethodCommentDefDO> MethodCommentDefs
    	{
    	    get { return _methodCommentDefs; }
    	    set
    	    {
    	        if (!ReferenceEquals(_methodCommentDefs, value))
    	        {
    	            _methodCommentDefs = value;
    	        }
    	    }
        }
    	#endregion

    	#region Fields

    	private ICollection<MethodCommentDefDO> _methodCommentDefs;
    	#endregion
    }
}
