/*
 * Joins one alert type to one reminder option, so a type can have many options and an option many
 * types. Each side is kept as a protected nullable key and a loaded object; changing a key to a
 * value that differs from the loaded object's ID clears that object, while setting an object
 * leaves the key unchanged.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class BDAlertTypeByReminderOptionDO : BaseDO
    {
        private Nullable<Int64> _bDAlertTypePKID;
        private Nullable<Int64> _bDAlertReminderOptionPKID;
        private BDAlertReminderOptionDO _bDAlertReminderOption;
        private BDAlertTypeDO _bDAlertType;

        /// <summary>
        /// With BDAlertType.ID of 3, setting 3 keeps the object and setting 4 or null clears it;
        /// repeating the current key does nothing.
        /// </summary>
        protected virtual Nullable<Int64> BDAlertTypePKID
        {
            get { return this._bDAlertTypePKID; } 
            set
            {
                if (this._bDAlertTypePKID != value)
                {
                    if (this.BDAlertType != null)
                        if (this.BDAlertType.ID != value)
                            this.BDAlertType = null;
                    this._bDAlertTypePKID = value;
                }
            }
        }

        protected virtual Nullable<Int64> BDAlertReminderOptionPKID
        {
            get { return this._bDAlertReminderOptionPKID; } 
            set
            {
                if (this._bDAlertReminderOptionPKID != value)
                {
                    if (this.BDAlertReminderOption != null)
                        if (this.BDAlertReminderOption.ID != value)
                            this.BDAlertReminderOption = null;
                    this._bDAlertReminderOptionPKID = value;
                }
            }
        }

        /// <summary>
        /// Reference check only; the new option's ID is not copied into BDAlertReminderOptionPKID.
        /// </summary>
        public virtual BDAlertReminderOptionDO BDAlertReminderOption
        {
            get { return this._bDAlertReminderOption; } 
            set
            {
                if (!object.ReferenceEquals(this._bDAlertReminderOption,value))
                {
                    this._bDAlertReminderOption = value;
                }
            }
        }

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
