/*
 * Data object for a partition view row, linked to a table partition both by key and by navigation
 * object. Changing the key to a value that differs from the loaded partition's ID clears that
 * reference, so a key change never leaves a loaded partition with a different ID.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class PartitionViewDO : BaseDO
    {
        #region fields
        private long _tablePartitionPKID = 0;
        #endregion
        #region properties
        protected virtual long TablePartitionPKID
        {
            get { return _tablePartitionPKID ; }
            set
            {
                if (_tablePartitionPKID != value)
                {
                    // Example: with TablePartition.ID 5, setting the key to 7 sets TablePartition
                    // to null and then stores 7; with no partition loaded, only the key changes.
                    if ((TablePartition != null) && (TablePartition.ID !=value))
                    {
                        TablePartition=null;
                    }
                    _tablePartitionPKID = value;
                }
            }
        }
        public virtual string FunctionName
        { get; set; }
        public virtual string Type
        { get; set; }
        public virtual Nullable<DateTimeOffset> CreateTime
        { get; set; }
        public virtual Nullable<long> RangeStartViewPKID
        { get; set; }
        private TablePartitionDO _tablePartition;
        public virtual TablePartitionDO TablePartition
        {
            get
            {
                return _tablePartition;
            }
            set
            {
                // Assigning the same instance does nothing, and assigning a different one does not
                // update TablePartitionPKID.
                if (!object.ReferenceEquals(_tablePartition, value))
                {
                    _tablePartition = value;
                }
            }
        }
        #endregion
        #region constructors
        public PartitionViewDO() :base()
        {
        }
        #endregion
    }
}
