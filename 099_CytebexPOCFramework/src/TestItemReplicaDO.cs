/*
 * Holds one stored replica measurement, a nullable decimal Value and its capture time, linked to a
 * parent TestItemDO through both a protected key and a navigation reference. Changing the key to a
 * value that differs from the loaded TestItem's ID drops that TestItem, so key and object never
 * point at different items. Setting TestItem never updates the key.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Individual replica measurements that make of test items.
    /// </summary>
    public class TestItemReplicaDO : BaseDO
    {
        private Int64 _testItemPKID;
        private TestItemDO _testItem;

        #region Properties.
        protected virtual Int64 TestItemPKID
        {
            get
            {
                return _testItemPKID;
            }
            set
            {
                // Assigning the current key again changes nothing and keeps the loaded TestItem.
                if (_testItemPKID != value)
                {
                    if (this.TestItem != null && this.TestItem.ID != value)
                    {
                        this.TestItem = null;
                    }

                    _testItemPKID = value;
                }
            }
        }

        /// <summary>
        /// Replica value
        /// </summary>
        public virtual Decimal? Value { get; set; }

        /// <summary>
        /// The time when the replica that was captured.
        /// </summary>
        public virtual DateTimeOffset? CreateTime { get; set; }

        public virtual TestItemDO TestItem
        {
            get
            {
                return _testItem;
            }
            set
            {
                if (!Object.ReferenceEquals(_testItem, value))
                    _testItem = value;
            }
        }
        #endregion
    }
}
