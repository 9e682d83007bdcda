/*
 * Holds one named configuration item for an alert type, linked through a protected nullable
 * AlertTypePKID and a loaded BDAlertType object.
 */
using System;


namespace Cytebex.POC.Framework
{
    public class BDAlertTypeConfigurationDO : BaseDO
    {
        private Nullable<Int64> _alertTypePKID;
        private BDAlertTypeDO _bDAlertType;

        /// <summary>
        /// Clears BDAlertType when the new key differs from its ID; assigning BDAlertType does not
        /// update this key.
        /// </summary>
        protected virtual Nullable<Int64> AlertTypePKID
        {
            get { return this._alertTypePKID; } 
            set
            {
                if (this._alertTypePKID != value)
                {
                    if (this.BDAlertType != null)
                        if (this.BDAlertType.ID != value)
                            this.BDAlertType = null;
                    this._alertTypePKID = value;
                }
            }
        }

        /// <summary>
        /// No check is made here, so null or empty names are accepted.
        /// </summary>
        public virtual string ConfigItemName { get; set; }

        public virtual BDAlertTypeDO BDAlertType
        {
            get { return this._bDAlertType; } 
            set
            {
                if (!object.ReferenceEquals(this._bDAlertType,value))
                {
                    this._bDAlertType = value;
                }
            }
        }
    }
}
