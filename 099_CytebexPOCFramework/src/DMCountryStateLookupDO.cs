/*
 * Stores labelled, typed lookup entries that form a tree through a self-reference. Each entry may
 * name a parent by key and by object, and lists its children.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class DMCountryStateLookupDO : BaseDO 
    {
        public virtual string Label{set;get;}
        public virtual string Type{set;get;}
        public virtual System.Nullable<System.DateTimeOffset> CreateTime{set;get;}
		System.Nullable<Int64> _parentPKID;
        /// <summary>
        /// A null key marks a root. Changing the key clears a loaded Parent whose ID differs.
        /// Setting null also clears a Parent whose ID has a value, since lifted != with one null
        /// operand is true.
        /// </summary>
        protected virtual System.Nullable<Int64> ParentPKID{
            get { return _parentPKID; }
            set {
                if(_parentPKID != value)
                {
                    if (Parent != null && Parent.ID != value)
                        Parent = null;
                    _parentPKID = value;
                }
            }
        }
                      
        ICollection<DMCountryStateLookupDO> _children;
        public virtual ICollection<DMCountryStateLookupDO> Children{
            get {
                return _children; 
            }
            set {
                if(!object.ReferenceEquals(_children, value))
                {
                    _children = value; 
                }
            }
        }
                      
        DMCountryStateLookupDO _parent;
        public virtual DMCountryStateLookupDO Parent{ get{return _parent;} set{
                if(!object.ReferenceEquals(_parent, value))
                {
                    _parent = value;
                }
            }}
    }
}
