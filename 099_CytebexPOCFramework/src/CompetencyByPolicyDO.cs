/*
 * Links one competency definition to one certification policy and stores each link twice: as a
 * numeric key and as an object reference. The protected key setters keep each pair consistent.
 * When a key changes, they drop a loaded reference whose ID no longer matches the new key. The
 * public reference setters store the object without touching the key. So a caller that swaps a
 * reference has to keep the key in step some other way.
 */
using System;

namespace Cytebex.POC.Framework
{
public

      class CompetencyByPolicyDO : BaseDO
      {       
                  #region Attributes

              public virtual DateTimeOffset CreateTime { get; set; }

        #endregion Attributes
   
        #region Association Fields
        
	        private Int64 _certPolicyPKID;
	       
      protected virtual System.Int64 CertPolicyPKID { 
                    get { return _certPolicyPKID;  }
                    set
                    {              	   
                       // Setting the same key again returns early, so a reference that already
                       // disagrees with the key is left as it is.
                       if (_certPolicyPKID != value)
                       {
                          // Example: CertPolicy is loaded with ID 5 and the key is set to 7, so
                          // CertPolicy becomes null and 7 is stored. If CertPolicy already had ID
                          // 7, it would be kept.
                          if (CertPolicy != null && CertPolicy.ID != value)
                          {
                              CertPolicy = null;
                          }
                          
                          _certPolicyPKID = value;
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
                   // Only reference identity is checked, so an equal but distinct object still
                   // replaces the stored one. CompetencyDefPKID is not changed.
                   if (!ReferenceEquals(_competencyDef, value))
                   {                         
                       _competencyDef = value;                     
                   }			  
          }
        }
		private CertPolicyDO _certPolicy;
        public virtual CertPolicyDO CertPolicy
        {
          get { return _certPolicy; }
          set
          {
                   if (!ReferenceEquals(_certPolicy, value))
                   {                         
                       _certPolicy = value;                     
                   }			  
          }
        }

        #endregion Association Fields

      }

}
