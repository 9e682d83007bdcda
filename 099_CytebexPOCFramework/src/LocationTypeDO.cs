/*
 * Data object for a location type arranged as a tree. Each type may name a parent through
 * TypeParentPKID and the loaded LocationTypeParent, and it holds its child types and the locations
 * of that type. IsBase is a plain bool, so it defaults to false. Changing the parent key drops a
 * loaded parent whose ID is different.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Framework
{
    public class LocationTypeDO : BaseDO
    {
        public virtual bool IsBase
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

        private long? _typeParentPKID;
        /// <summary>
        /// Null means there is no parent key. Example: setting 2 while LocationTypeParent.ID is 1
        /// clears the parent and stores 2, while a parent whose ID is already 2 is kept.
        /// </summary>
        protected virtual long? TypeParentPKID
        {
            get{return _typeParentPKID;}
            set
            {
                if (_typeParentPKID != value)
                    { 
                        if(LocationTypeParent != null)
                	    {
    			            if(LocationTypeParent.ID != value)
    			            {
    				            LocationTypeParent = null;
    			            }
                        }
                    	_typeParentPKID = value;
                    }
            }
        }

    	private ICollection<LocationDO> _locations;
        /// <summary>
        /// Locations of this type. The setter stores the reference as given.
        /// </summary>
        public virtual ICollection<LocationDO> Locations
        {
            get{return _locations;}
    		set
    		{
                if(!ReferenceEquals( _locations, value))
                {
                    _locations = value;
                }
            }
        }

    	private ICollection<LocationTypeDO> _locationTypeChildren;
        /// <summary>
        /// Child types. Assigning this collection does not set TypeParentPKID or LocationTypeParent
        /// on the children.
        /// </summary>
        public virtual ICollection<LocationTypeDO> LocationTypeChildren
        {
            get{return _locationTypeChildren;}
    		set
    		{
                if(!ReferenceEquals( _locationTypeChildren, value))
                {
                    _locationTypeChildren = value;
                }
            }
        }
        
    	/// <summary>
    	/// Skipped by serialization that honors the mark, so the parent key is written but the
    	/// parent object is not.
    	/// </summary>
    	[NonSerialized]
    	private LocationTypeDO _locationTypeParent;
        public virtual LocationTypeDO LocationTypeParent 
        {
            get{return _locationTypeParent;}
    		set
    		{
                if(!ReferenceEquals( _locationTypeParent, value))
                {
                    _locationTypeParent = value;
                }
            }
        }

        #endregion
    }
}
