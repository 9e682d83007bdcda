/*
 * Describes one partition of a table: its table and schema names, type and creator, the ranges it
 * covers by test time, creation time and PKID, and its related partition views.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class TablePartitionDO : BaseDO
    {
        #region Properties

        public virtual string TableName { get; set; } 

        /// <summary>
        /// The test-time bounds are nullable; the creation-time and PKID bounds are not, so when
        /// unset they read DateTime.MinValue and 0.
        /// </summary>
        public virtual Nullable<DateTime> TestTimeStart { get; set; } 

        public virtual Nullable<DateTime> TestTimeEnd { get; set; } 

        public virtual DateTime CreateTimeStart { get; set; } 

        public virtual DateTime CreateTimeEnd { get; set; } 

        public virtual long PKIDStart { get; set; } 

        public virtual long PKIDEnd { get; set; } 
        public virtual string Creator { get; set; } 
        public virtual string Type { get; set; } 

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; } 
        public virtual string SchemaName { get; set; } 
        private ICollection<PartitionViewDO> _aPOCDMPartitionViews;

        /// <summary>
        /// Replaced only when a different collection instance is assigned.
        /// </summary>
        public virtual ICollection<PartitionViewDO> APOCDMPartitionViews
        { 
            get
            {
                return _aPOCDMPartitionViews;
            }
            set
            { 
                if (!object.ReferenceEquals(_aPOCDMPartitionViews, value))
                {
                    _aPOCDMPartitionViews = value;
                }
            }
        } 
        #endregion

    }
}
