/*
 * QC setup for a cartridge type and a control type, with phase, replica count, creation time and
 * the QC records produced under it. Both links use a protected long key and a navigation
 * reference. Changing a key clears a loaded reference whose ID no longer matches, and assigning a
 * reference leaves the key untouched. RCMQCRecords starts null and is replaced only when a
 * different instance is assigned.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{

    public partial class RCMQCSetupDO : BaseDO
    {

        #region fields
        /// <summary>
        /// Both keys default to 0 until set.
        /// </summary>
        private long _cartridgeTypePKID;
        private long _controlTypePKID;
        #endregion


        #region properties
        protected virtual long CartridgeTypePKID
        {
            get { return _cartridgeTypePKID; }
            set
            {


                // Example: with the key at 4 and CartridgeType.ID 4, setting 6 sets CartridgeType
                // to null and then stores 6; with no CartridgeType loaded, only the key changes.
                if (_cartridgeTypePKID != value)
                {
                    if (CartridgeType != null)
                    {
                        if (CartridgeType.ID != value)
                        {
                            CartridgeType = null;
                        }
                    }


                    _cartridgeTypePKID = value;

                }
            }
        }



        protected virtual long ControlTypePKID
        {
            get { return _controlTypePKID; }
            set
            {

                // Same pattern as CartridgeTypePKID, applied to ControlType.
                if (_controlTypePKID != value)
                {
                    if (ControlType != null)
                    {
                        if (ControlType.ID != value)
                        {
                            ControlType = null;
                        }
                    }


                    _controlTypePKID = value;

                }
            }
        }
        public virtual string RCMPhase
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable with no bounds check, so zero, negative and null counts pass through unchanged.
        /// </summary>
        public virtual Nullable<int> ReplicaCount
        {
            get;
            set;
        }
        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }


        private CartridgeTypeDO _cartridgeType = null;
        public virtual CartridgeTypeDO CartridgeType
        {
            get
            {

                return _cartridgeType;

            }
            set
            {
                if (!object.ReferenceEquals(_cartridgeType, value))
                {
                    _cartridgeType = value;
                }
            }
        }


        private ControlTypeDO _controlType = null;
        public virtual ControlTypeDO ControlType
        {
            get
            {

                return _controlType;

            }
            set
            {
                if (!object.ReferenceEquals(_controlType, value))
                {
                    _controlType = value;
                }
            }
        }


        /// <summary>
        /// The inverse of RCMQCRecordDO.RCMQCSetup; adding a record here does not set that record's
        /// RCMQCSetup, and setting it does not add the record here.
        /// </summary>
        private ICollection<RCMQCRecordDO> _rCMQCRecords = null;
        public virtual ICollection<RCMQCRecordDO> RCMQCRecords
        {
            get
            {

                return _rCMQCRecords;


            }
            set
            {
                if (!object.ReferenceEquals(_rCMQCRecords, value))
                {
                    _rCMQCRecords = value;
                }
            }
        }




        #endregion
        #region constructors
        public RCMQCSetupDO() : base()
        {
        }
        #endregion


    }
}
