/*
 * Records one competency definition against one certification policy profile, with completion
 * state, a note, an input source, notification info and a creation time. Each association is held
 * as a protected numeric key plus a public object reference. Changing a key clears a loaded
 * reference whose ID differs from the new key. Setting a reference leaves the key alone.
 */
using System;

namespace Cytebex.POC.Framework
{
public

      class CompetencyByPolicyProfileDO : BaseDO
      {       
                  #region Attributes

              /// <summary>
              /// Nullable, so the flag has three states: true, false and unset. Nothing in this
              /// class ties it to CompleteDate being filled in.
              /// </summary>
              public virtual Nullable<Boolean> Complete { get; set; }

              public virtual Nullable<DateTime> CompleteDate { get; set; }

              public virtual String Note { get; set; }

              public virtual String InputSource { get; set; }

              public virtual String NotificationInfo { get; set; }

              public virtual DateTimeOffset CreateTime { get; set; }

                    #endregion Attributes
   
        #region Association Fields
        
	        private Int64 _certPolicyProfilePKID;
	       
      protected virtual System.Int64 CertPolicyProfilePKID { 
                    get { return _certPolicyProfilePKID;  }
                    set
                    {              	   
                       // The mismatch check runs only when the key actually changes. Example: with
                       // CertPolicyProfile loaded at ID 12, setting the key to 12 again does
                       // nothing, while setting it to 13 clears CertPolicyProfile and stores 13.
                       if (_certPolicyProfilePKID != value)
                       {
                          if (CertPolicyProfile != null && CertPolicyProfile.ID != value)
                          {
                              CertPolicyProfile = null;
                          }
                          
                          _certPolicyProfilePKID = value;
                       }
                        
                    }                    
                      }
	        private Int64 _competencyDefPKID;
	       
      protected virtual System.Int64 CompetencyDefPKID { 
                    get { return _competencyDefPKID;  }
                    set
                    {              	   
                       if (_competencyDefPKID != value)
                       {
                          if (CompetencyDef != null && CompetencyDef.ID != value)
                          {
                              CompetencyDef = null;
                          }
                          
                          _competencyDefPKID = value;
                       }
                        
                    }                    
                      }
		private CompetencyDefDO _competencyDef;
        public virtual CompetencyDefDO CompetencyDef
        {
          get { return _competencyDef; }
          set
          {
                   // Assigning a reference never updates CompetencyDefPKID, so after a swap the
                   // key can point at another definition until the key is set too.
                   if (!ReferenceEquals(_competencyDef, value))
                   {                         
                       _competencyDef = value;                     
                   }			  
          }
        }
		private CertPolicyProfileDO _certPolicyProfile;
        public virtual CertPolicyProfileDO CertPolicyProfile
        {
          get { return _certPolicyProfile; }
          set
          {
                   if (!ReferenceEquals(_certPolicyProfile, value))
                   {                         
                       _certPolicyProfile = value;                     
                   }			  
          }
        }

        #endregion Association Fields

      }

}
