/*
 * Record of a data type with its update and creation times, inheriting its other members from
 * BaseDO.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class SPSynchInfoDO : BaseDO
    {
        #region Properties

        public virtual string DataType { get; set; } 

        public virtual DateTime UpdateTime { get; set; } 

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; } 
        #endregion

    }
}
