/*
 * Holds connectivity-setting content and type records as data objects derived from BaseDO, with
 * every member virtual. ConnSettingContentDO keeps a typed, activatable string value that points
 * at its ConnectivitySettingDO two ways: by a numeric key and by an object reference. Changing the
 * key drops a linked object whose ID no longer matches, so the two links cannot disagree.
 * ConnSettingTypeDO carries an active flag, a creation time and two option collections. Each
 * reference setter writes only when the incoming instance differs.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class ConnSettingContentDO : BaseDO
    {
        private long _connectivitySettingPKID;
        private ConnectivitySettingDO _connectivitySetting;

        /// <summary>
        /// Setting a new key clears a linked ConnectivitySetting with a different ID. For example,
        /// key 5 with linked ID 5, then set to 7, leaves the reference null and the key 7. Setting
        /// the same key does nothing.
        /// </summary>
        protected virtual long ConnectivitySettingPKID
        {
            get { return _connectivitySettingPKID; }
            set
            {
                if (_connectivitySettingPKID != value)
                {
                    if (ConnectivitySetting != null && ConnectivitySetting.ID != value)
                {
                        ConnectivitySetting = null;
                    }
                    _connectivitySettingPKID = value;
                }
            }
        }
 
        public virtual string Type { get; set; }

        public virtual bool Active { get; set; }

        public virtual string Value { get; set; }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }
 
        public virtual ConnectivitySettingDO ConnectivitySetting
        {
            get { return _connectivitySetting; }
            set
            {
                // Assigning an object never updates ConnectivitySettingPKID, so the key only
                // follows the object if a caller sets it too.
                if (!ReferenceEquals(_connectivitySetting, value))
                {
                    _connectivitySetting = value;
                }
            }
        }

    } 

   public class ConnSettingTypeDO : BaseDO
    {
        private ICollection<ConSettingOptionDO> _conSettingOptions;
        private ICollection<ConSettingOptionMapDO> _conSettingOptionMaps;
       
        public virtual bool Active { get; set; }
 
        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }
  
        public virtual ICollection<ConSettingOptionDO> ConSettingOptions
        {
            get { return _conSettingOptions; }
            set
            {
                // The collections start as null and are never created here, so a caller must
                // assign them before adding items.
                if (!ReferenceEquals(_conSettingOptions, value))
                {
                    _conSettingOptions = value;
                }
            }
        }
  
        public virtual ICollection<ConSettingOptionMapDO> ConSettingOptionMaps
        {
            get { return _conSettingOptionMaps; }
            set
            {
                if (!ReferenceEquals(_conSettingOptionMaps, value))
                {
                    _conSettingOptionMaps = value;
                }
            }
        }
  }
}
