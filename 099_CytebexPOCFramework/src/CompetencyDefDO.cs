/*
 * Describes a competency definition: a code, read-only and active flags, a creation time, an
 * optional device model, and two collections of the policy and policy-profile links that point
 * back to it. Unlike the link classes, its device model key is public and nullable, so callers may
 * set or clear it directly. The collections are stored as given, with no copying and no upkeep of
 * back references.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
public

      class CompetencyDefDO : BaseDO
      {       
                  #region Attributes

              public virtual String code { get; set; }

              public virtual Boolean ReadOnly { get; set; }

        /// <summary>
        /// Active starts as true for a new instance and stays nullable, so a caller may set null as
        /// a separate third value.
        /// </summary>
        private Nullable<Boolean> _Active = true;
        public virtual Nullable<Boolean> Active
        {
            get { return _Active; }
            set { _Active = value; }
        }

              public virtual DateTimeOffset? CreateTime { get; set; }

                    #endregion Attributes
   
        #region Association Fields
        
	       private Nullable<Int64> _deviceModelPKID;
	       
     public virtual System.Nullable<System.Int64> DeviceModelPKID { 
                   get { return _deviceModelPKID;  }
                   set
                   {  
                      // Lifted nullable comparison: going from null to 4 or from 4 to null counts
                      // as a change, while null to null does not.
                      if (_deviceModelPKID != value)
                      {
                         // Example: DeviceModel is loaded with ID 2 and the key goes from 2 to 9,
                         // so the reference is cleared and 9 is stored.
                         if (DeviceModel != null && DeviceModel.ID != value)
                         {
                             DeviceModel = null;
                         }
                         
                         _deviceModelPKID = value;
                      }
                   }                   
                 }

        private ICollection<CompetencyByPolicyDO> _aPOCDMCompetencyByPolicies;
        public virtual ICollection<CompetencyByPolicyDO> APOCDMCompetencyByPolicies
        {
            get { return _aPOCDMCompetencyByPolicies; }
            set
            {
                // The setter keeps whatever collection is passed, null included. It does not copy
                // the collection or set each item's CompetencyDef.
                if (!ReferenceEquals(_aPOCDMCompetencyByPolicies, value))
                {
                        _aPOCDMCompetencyByPolicies = value;                    

                }              
            }
        }
        private ICollection<CompetencyByPolicyProfileDO> _aPOCDMCompetencyByPolicyProfiles;
        public virtual ICollection<CompetencyByPolicyProfileDO> APOCDMCompetencyByPolicyProfiles
        {
            get { return _aPOCDMCompetencyByPolicyProfiles; }
            set
            {
                if (!ReferenceEquals(_aPOCDMCompetencyByPolicyProfiles, value))
                {
                        _aPOCDMCompetencyByPolicyProfiles = value;                    

                }              
            }
        }
		private DeviceModelDO _deviceModel;
        public virtual DeviceModelDO DeviceModel
        {
          get { return _deviceModel; }
          set
          {
                   if (!ReferenceEquals(_deviceModel, value))
                   {                         
                       _deviceModel = value;                     
                   }			  
          }
        }

        #endregion Association Fields

      }

}
