/*
 * Data object for a flag type. It holds a nullable number, a priority, a resource key and a
 * creation time, plus the collection of FlagDO rows linked to it.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Framework
{
    public class FlagTypeDO : BaseDO
    {
        public virtual int? FlagTypeNumber
        {
            get;
            set;
        }
        
        public virtual int? FlagTypePriorityNumber
        {
            get;
            set;
        }
        
        public virtual string ResKey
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

    	private ICollection<FlagDO> _flags;
        /// <summary>
        /// The setter stores the given collection only when it is a different instance, and it
        /// never copies or creates one. The field starts null and this class never fills it, so
        /// Flags stays null until something assigns it.
        /// </summary>
        public virtual ICollection<FlagDO> Flags
        {
            get{return _flags;}
    		set
    		{
                if(!ReferenceEquals( _flags, value))
                {
                    _flags = value;
                }
            }
        }

        #endregion
    }
}
