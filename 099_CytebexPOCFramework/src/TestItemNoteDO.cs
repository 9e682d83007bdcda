using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Represents the technician entered comments on individual test items. A test item can have 0 or more comments.
    /// </summary>
    public class TestItemNoteDO : BaseDO
    {
        /// <summary>
        /// Nullable key, so a note may exist without a test item.
        /// </summary>
        private Int64? _testItemPKID;
        private TestItemDO _testItem;

        #region Properties.
        /// <summary>
        /// Changing the key clears a loaded TestItem whose ID differs. Setting it to null also
        /// clears any loaded item, because a non-null ID never equals null.
        /// </summary>
        protected virtual Int64? TestItemPKID
        {
            get
            {
                return _testItemPKID;
            }
            set
            {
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
        /// The time when the notes generated.
        /// </summary>
        public virtual DateTimeOffset? CreateTime { get; set; }

        /// <summary>
        /// Assigning the link leaves TestItemPKID unchanged.
        /// </summary>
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
