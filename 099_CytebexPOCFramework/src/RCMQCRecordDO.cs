/*
 * One QC test record with a credited flag, completion and test times, operator name, device serial
 * and a result status, linked to a cartridge lot, an RCM history entry and a QC setup. Each link
 * is a protected key plus a public navigation reference. Changing a key drops a loaded reference
 * whose ID differs, while assigning a reference never changes the key. The history key is
 * nullable, so a record can exist without a history entry; the lot and setup keys are plain longs
 * that default to 0.
 */
using System;

namespace Cytebex.POC.Framework
{
    public partial class RCMQCRecordDO : BaseDO
    {

        #region fields
        private long _cartridgeLotPKID;
        private Nullable<long> _rCMHistoryPKID;
        private long _rCMQCSetupPKID;
        #endregion


        #region properties
        /// <summary>
        /// Protected, so only this class and its subclasses can change the key; outside code sets
        /// the CartridgeLot reference instead.
        /// </summary>
        protected virtual long CartridgeLotPKID
        {
            get { return _cartridgeLotPKID; }
            set
            {


                // Example: with the key at 10 and CartridgeLot.ID 10, setting 11 clears
                // CartridgeLot and stores 11; setting 10 while the key is already 10 does nothing.
                if (_cartridgeLotPKID != value)
                {
                    if (CartridgeLot != null)
                    {
                        if (CartridgeLot.ID != value)
                        {
                            CartridgeLot = null;
                        }
                    }


                    _cartridgeLotPKID = value;

                }
            }
        }



        protected virtual Nullable<long> RCMHistoryPKID
        {
            get { return _rCMHistoryPKID; }
            set
            {

                // Lifted comparison on a nullable key: a change from a value to null enters the
                // block, while null to null skips it.
                if (_rCMHistoryPKID != value)
                {
                    if (RCMHistory != null)
                    {
                        // When the new key is null, a loaded RCMHistory with a non-null ID is
                        // always cleared.
                        if (RCMHistory.ID != value)
                        {
                            RCMHistory = null;
                        }
                    }


                    _rCMHistoryPKID = value;

                }
            }
        }
        /// <summary>
        /// Nullable bools give a third, unset state besides true and false; QCResultStatus works
        /// the same way.
        /// </summary>
        public virtual Nullable<bool> Credited
        {
            get;
            set;
        }

        public virtual Nullable<System.DateTime> CompleteDate
        {
            get;
            set;
        }
        public virtual Nullable<System.DateTime> QCTestTime
        {
            get;
            set;
        }
        public virtual string OperatorName
        {
            get;
            set;
        }
        public virtual string DeviceSerialNum
        {
            get;
            set;
        }

        protected virtual long RCMQCSetupPKID
        {
            get { return _rCMQCSetupPKID; }
            set
            {


                // Same pattern as CartridgeLotPKID, applied to RCMQCSetup.
                if (_rCMQCSetupPKID != value)
                {
                    if (RCMQCSetup != null)
                    {
                        if (RCMQCSetup.ID != value)
                        {
                            RCMQCSetup = null;
                        }
                    }


                    _rCMQCSetupPKID = value;

                }
            }
        }



        public virtual Nullable<bool> QCResultStatus
        {
            get;
            set;
        }

        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }


        private CartridgeLotDO _cartridgeLot = null;
        public virtual CartridgeLotDO CartridgeLot
        {
            get
            {

                return _cartridgeLot;

            }
            set
            {
                if (!object.ReferenceEquals(_cartridgeLot, value))
                {
                    _cartridgeLot = value;
                }
            }
        }


        private RCMHistoryDO _rCMHistory = null;
        public virtual RCMHistoryDO RCMHistory
        {
            get
            {

                return _rCMHistory;

            }
            set
            {
                // Setting RCMHistory here does not add this record to RCMHistory.RCMQCRecords; the
                // two sides are maintained separately.
                if (!object.ReferenceEquals(_rCMHistory, value))
                {
                    _rCMHistory = value;
                }
            }
        }


        private RCMQCSetupDO _rCMQCSetup = null;
        public virtual RCMQCSetupDO RCMQCSetup
        {
            get
            {

                return _rCMQCSetup;

            }
            set
            {
                // Likewise independent of RCMQCSetup.RCMQCRecords, and the RCMQCSetupPKID key is
                // left unchanged.
                if (!object.ReferenceEquals(_rCMQCSetup, value))
                {
                    _rCMQCSetup = value;
                }
            }
        }




        #endregion
        #region constructors
        public RCMQCRecordDO() : base()
        {
        }
        #endregion


    }
}
