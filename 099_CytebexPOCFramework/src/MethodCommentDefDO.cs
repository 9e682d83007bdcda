/*
 * Data object that attaches a comment definition to a comment set. It carries chartable, review
 * and text-appendable flags, a code and a creation time. Its two nullable keys are protected, and
 * each setter clears the loaded CommentSet or CommentDef when the new key no longer equals that
 * object's ID. Assigning those objects does not touch the keys, and both object fields are skipped
 * by serialization.
 */
using System;
using System.Linq.Expressions;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Framework
{
    public class MethodCommentDefDO : BaseDO
    {
        public virtual bool? Chartable
        {
            get;
            set;
        }
        
        public virtual int? Code
        {
            get;
            set;
        }
        
        public virtual bool? FlagForReview
        {
            get;
            set;
        }
        
        public virtual DateTimeOffset? CreateTime
        {
            get;
            set;
        }
        
        public virtual bool? IsTextAppendable
        {
            get;
            set;
        }


        #region Relations

        private long? _commentSetPKID;
        /// <summary>
        /// Null counts as a key value. Setting null over null does nothing, while setting null with
        /// a CommentSet whose ID has a value clears that CommentSet.
        /// </summary>
        protected virtual long? CommentSetPKID
        {
            get{return _commentSetPKID;}
            set
            {
                if (_commentSetPKID != value)
                    { 
                        if(CommentSet != null)
                	    {
    			            if(CommentSet.ID != value)
    			            {
    				            CommentSet = null;
    			            }
                        }
                    	_commentSetPKID = value;
                    }
            }
        }
        private long? _commentDefPKID;
        /// <summary>
        /// Same as CommentSetPKID but checked against CommentDef. Example: changing 11 to 12 while
        /// CommentDef.ID is 11 clears CommentDef.
        /// </summary>
        protected virtual long? CommentDefPKID
        {
            get{return _commentDefPKID;}
            set
            {
                if (_commentDefPKID != value)
                    { 
                        if(CommentDef != null)
                	    {
    			            if(CommentDef.ID != value)
    			            {
    				            CommentDef = null;
    			            }
                        }
                    	_commentDefPKID = value;
                    }
            }
        }
        
    	[NonSerialized]
    	private CommentDefDO _commentDef;
        /// <summary>
        /// Setting CommentDef leaves CommentDefPKID unchanged.
        /// </summary>
        public virtual CommentDefDO CommentDef 
        {
            get{return _commentDef;}
    		set
    		{
                if(!ReferenceEquals( _commentDef, value))
                {
                    _commentDef = value;
                }
            }
        }
        
    	[NonSerialized]
    	private CommentSetDO _commentSet;
        /// <summary>
        /// Setting CommentSet leaves CommentSetPKID unchanged.
        /// </summary>
        public virtual CommentSetDO CommentSet 
        {
            get{return _commentSet;}
    		set
    		{
                if(!ReferenceEquals( _commentSet, value))
                {
                    _commentSet = value;
                }
            }
        }

        #endregion
    }
}
