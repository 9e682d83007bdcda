using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// TestResult type data object class which represents the persisted image for Test Item 
    /// </summary>
    public class TestItemImageDO : BaseDO
    {
        /// <summary>
        /// Foreign key to the owning test item; kept in step with the TestItem link by the
        /// TestItemPKID setter.
        /// </summary>
        private Int64 _testItemPKID;
        private ICollection<ImageCommentDO> _imageComments;
        private TestItemDO _testItem;

        #region Properties.
        /// <summary>
        /// Setting a new key drops a loaded TestItem whose ID differs, so the key and the link
        /// never point at different items. Setting the same value does nothing, so a loaded link is
        /// kept.
        /// </summary>
        protected virtual Int64 TestItemPKID
        {
            get
            {
                return _testItemPKID;
            }
            set
            {
                if (_testItemPKID != value)
                {
                    // The check runs before the key is stored. A link that already matches the new
                    // key, for example one just assigned together with it, stays in place.
                    if (this.TestItem != null && this.TestItem.ID != value)
                    {
                        this.TestItem = null;
                    }

                    _testItemPKID = value;
                }
            }
        }

        /// <summary>
        /// The date when the image was generated.
        /// </summary>
        public virtual DateTime? DateGenerated { get; set; }


        /// <summary>
        /// The image path (network drive).
        /// </summary>
        public virtual String ExternalURL { get; set; }

        /// <summary>
        /// The time when the image was generated.
        /// </summary>
        public virtual DateTimeOffset? CreateTime { get; set; }


        /// <summary>
        /// Comments attached to this image. The setter only swaps references; it does not copy the
        /// collection.
        /// </summary>
        public virtual ICollection<ImageCommentDO> ImageComments
        {
            get 
            {
                return _imageComments;
            }
            set 
            {
                if (!Object.ReferenceEquals(_imageComments, value))
                {
                    _imageComments = value;
                }
            }
        }

        /// <summary>
        /// Navigation to the owning test item. Assigning it does not update TestItemPKID, so set
        /// the key as well when they must agree.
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
