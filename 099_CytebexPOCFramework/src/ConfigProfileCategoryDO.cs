/*
 * Joins one configuration profile to one category header and carries only a creation time beside
 * the two links. Each link is a protected key plus a public reference. Changing a key clears a
 * loaded reference whose ID differs, while setting a reference leaves the key untouched. So code
 * that swaps a reference must also set the key to keep the two aligned.
 */
using System;

namespace Cytebex.POC.Framework
{
public

      class ConfigProfileCategoryDO : BaseDO
      {       
                  #region Attributes

              public virtual DateTimeOffset? CreateTime { get; set; }

                    #endregion Attributes
   
        #region Association Fields
        
	        private Int64 _configProfilePKID;
	       
      protected virtual System.Int64 ConfigProfilePKID { 
                    get { return _configProfilePKID;  }
                    set
                    {              	   
                       // An unchanged key returns at once, so re-setting it does not clear a
                       // reference that is already out of step with the key.
                       if (_configProfilePKID != value)
                       {
                          // Example: ConfigProfile is loaded with ID 20 and the key is set to 21,
                          // so the profile becomes null. Had the profile's ID been 21, it would be
                          // kept.
                          if (ConfigProfile != null && ConfigProfile.ID != value)
                          {
                              ConfigProfile = null;
                          }
                          
                          _configProfilePKID = value;
                       }
                        
                    }                    
                      }
	        private Int64 _configCategoryHeaderPKID;
	       
      protected virtual System.Int64 ConfigCategoryHeaderPKID { 
                    get { return _configCategoryHeaderPKID;  }
                    set
                    {              	   
                       if (_configCategoryHeaderPKID != value)
                       {
                          // Same check for the header: a loaded header with a different ID is
                          // dropped before the new key is stored.
                          if (ConfigCategoryHeader != null && ConfigCategoryHeader.ID != value)
                          {
                              ConfigCategoryHeader = null;
                          }
                          
                          _configCategoryHeaderPKID = value;
                       }
                        
                    }                    
                      }
		private ConfigCategoryHeaderDO _configCategoryHeader;
        public virtual ConfigCategoryHeaderDO ConfigCategoryHeader
        {
          get { return _configCategoryHeader; }
          set
          {
                   // Reference identity only. ConfigCategoryHeaderPKID is not changed.
                   if (!ReferenceEquals(_configCategoryHeader, value))
                   {                         
                       _configCategoryHeader = value;                     
                   }			  
          }
        }
		private ConfigProfileDO _configProfile;
        public virtual ConfigProfileDO ConfigProfile
        {
          get { return _configProfile; }
          set
          {
                   // Same rule for the profile: assigning it never updates ConfigProfilePKID.
                   if (!ReferenceEquals(_configProfile, value))
                   {                         
                       _configProfile = value;                     
                   }			  
          }
        }

        #endregion Association Fields

      }

}
