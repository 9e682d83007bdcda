/*
 * Data object for a clinical comment on a test item image. It holds the comment text, a creation
 * time, a clinician key, and the image key paired with a loaded TestItemImage object. Changing the
 * key drops a loaded image whose ID no longer matches, so a key change cannot leave an older image
 * attached.
 */
using System;
using System.Linq.Expressions;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Framework
{
    public class ImageCommentDO : BaseDO
    {
        public virtual string ClinicalComment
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


        private long _testItemImagePKID;
        /// <summary>
        /// A new key first checks the loaded TestItemImage: if its ID differs from the new value,
        /// the image is cleared, and then the key is stored. Example: with key 5 and image ID 5,
        /// setting 7 clears the image; setting 5 again does nothing.
        /// </summary>
        protected virtual long TestItemImagePKID
        {
            get{return _testItemImagePKID;}
            set
            {
                if (_testItemImagePKID != value)
                    { 
                        if(TestItemImage != null)
                	    {
    			            if(TestItemImage.ID != value)
    			            {
    				            TestItemImage = null;
    			            }
                        }
                    	_testItemImagePKID = value;
                    }
            }
        }
        protected virtual long? ClinicianPKID
        {
            get;
            set;
        }
        
    	/// <summary>
    	/// Skipped by serialization that honors NonSerializedAttribute, so the linked image is not
    	/// written together with the comment.
    	/// </summary>
    	[NonSerialized]
    	private TestItemImageDO _testItemImage;
        /// <summary>
        /// Assigning an image does not update TestItemImagePKID. Key and object are only reconciled
        /// when the key itself changes.
        /// </summary>
        public virtual TestItemImageDO TestItemImage 
        {
            get{return _testItemImage;}
    		set
    		{
                if(!ReferenceEquals( _testItemImage, value))
                {
                    _testItemImage = value;
                }
            }
        }



        #endregion
    }
}
