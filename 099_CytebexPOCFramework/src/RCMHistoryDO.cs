/*
 * History entry for the QC requirements of a device model: phase, frequency, grace period, credit
 * window, credit window start, QC due time, who accepted it, and the QC records tied to it.
 * DeviceModelPKID is a plain long with no navigation object in this class. RCMQCRecords starts
 * null and is replaced only by a different instance.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// QC requirement history
    /// </summary>
    public partial class RCMHistoryDO : BaseDO
    {


        #region properties
        /// <summary>
        /// Phase length setting in days
        /// </summary>
        public virtual string Phase
        {
            get;
            set;
        }

        /// <summary>
        /// A DateTime without an offset, as is QCDueDTT, while CreateTime is a DateTimeOffset, so
        /// comparing them needs an explicit conversion.
        /// </summary>
        public virtual Nullable<System.DateTime> CreditWindowStartDTT
        {
            get;
            set;
        }
        public virtual Nullable<System.DateTime> QCDueDTT
        {
            get;
            set;
        }
        public virtual long DeviceModelPKID
        {
            get;
            set;
        }
        public virtual string AcceptedBy
        {
            get;
            set;
        }
        public virtual string Frequency
        {
            get;
            set;
        }
        /// <summary>
        /// Null means not set; no range checks are applied here or to CreditWindow.
        /// </summary>
        public virtual Nullable<int> GracePeriod
        {
            get;
            set;
        }
        public virtual Nullable<int> CreditWindow
        {
            get;
            set;
        }
        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }

        /// <summary>
        /// RCMQCRecordDO points back through its RCMHistory property, and this setter does not
        /// update that side.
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
        public RCMHistoryDO() : base()
        {
        }
        #endregion


    }
}
