/*
 * Defines a comment entry with a type, active flag, sort order and creation time, and lists the
 * method-comment-definition rows that use it.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace Cytebex.POC.Framework
{
    public class CommentDefDO : BaseDO
    {
    	#region Primitive properties
		
		public virtual string Type { get; set; }
		
		public virtual bool? Active { get; set; }
		
		/// <summary>
		/// Nullable, so entries without a sort position are possible, and callers ordering by this
		/// value must handle null.
		/// </summary>
		public virtual int? SortOrder { get; set; }
		
		public virtual DateTimeOffset? CreateTime { get; set; }

    	#endregion

    	#region Navigation properties

    	/// <summary>
    	/// Replaced as a whole reference; the ReferenceEquals guard only skips assigning the same
    	/// list again.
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
