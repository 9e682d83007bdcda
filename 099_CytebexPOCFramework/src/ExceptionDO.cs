/*
 * Data object for one recorded exception, linking it to an operator, a device, an exception
 * definition and a test record, with annotation and outcome text and an audit trail collection.
 * Each link is held twice, as a loaded object and as a nullable key. Each key setter keeps a pair
 * consistent by dropping a loaded object whose ID no longer matches the new key. Setting an object
 * never writes its key.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class ExceptionDO : BaseDO
    {
        /// <summary>
        /// Nullable keys, where null means no link; each is changed through its protected property
        /// so a disagreeing object can be dropped.
        /// </summary>
        private Nullable<long> _exceptionDefPKID;
        private Nullable<long> _userPKID;
        private Nullable<long> _devicePKID;
        private Nullable<long> _testRecordPKID;
        /// <summary>
        /// Loaded related objects; each may be null even while its key is set, since nothing here
        /// loads them.
        /// </summary>
        private DeviceDO _device;
        private ExceptionDefDO _exceptionDef;
        private TestRecordDO _testRecord;
        private OperatorDO _operator;

        #region Extra Properties

        public virtual string Annotation { get; set; }

        public virtual string ActionOutcome { get; set; }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        public virtual OperatorDO Operator
        {
            get { return _operator;}
            set
            {
                // Reference check only; the new object's ID is not compared with UserPKID.
                if (!Object.ReferenceEquals(_operator, value))
                {
                    _operator = value;
                }
            }
        }

        public virtual DeviceDO Device
        {
            get { return _device; }
            set
            {
                if (!Object.ReferenceEquals(_device, value))
                {
                    _device = value;
                }
            }
        }

        public virtual ExceptionDefDO ExceptionDef
        {
            get { return _exceptionDef;}

            set
            {
                if (!Object.ReferenceEquals(_exceptionDef, value))
                {
                    _exceptionDef = value;
                }
            }
        }

        public virtual TestRecordDO TestRecord
        {
            get { return _testRecord;}
            set
            {
                if (!Object.ReferenceEquals(_testRecord,value))
                {
                    _testRecord = value;
                }
            }
        }

        private ICollection<AuditTrailDO> _auditTrails;
        public virtual ICollection<AuditTrailDO> AuditTrails
        {
            get
            {
                // No collection is created on read; AuditTrails is null until one is assigned.
                if (_auditTrails == null)
                {
                    // EF 4.1 useless code
                    System.Collections.IEnumerable unused = _auditTrails;
                }
                return _auditTrails;
            }
            set
            {
                if (!System.Object.ReferenceEquals(_auditTrails, value))
                {
                    _auditTrails = value;
                }
            }
        }

        protected virtual Nullable<long> UserPKID
        {
            get { return _userPKID; }
            set
            {
                // Acts only on a real change; setting the same key again, including null to null,
                // does nothing.
                if (_userPKID != value)
                {
                    // Example: Operator.ID is 5 and the key changes to 7, so Operator is cleared
                    // and the key becomes 7; changing it to 5 while Operator.ID is 5 keeps
                    // Operator.
                    if ((Operator != null) && (Operator.ID != value))
                    {
                        Operator = null;
                    }
                    _userPKID = value;
                }
            }
        }

        protected virtual Nullable<long> DevicePKID
        {
            get { return _devicePKID; }
            set
            {
                if (_devicePKID != value)
                {
                    // Same rule as UserPKID, applied to Device.
                    if ((Device != null) && (Device.ID != value))
                    {
                        Device = null;
                    }
                    _devicePKID = value;
                }
            }
        }

        protected virtual Nullable<long> ExceptionDefPKID
        {
            get { return _exceptionDefPKID; }
            set
            {
                if (_exceptionDefPKID != value)
                {
                    if ((ExceptionDef != null) && (ExceptionDef.ID != value))
                    {
                        ExceptionDef = null;
                    }
                    _exceptionDefPKID = value;
                }
            }
        }

        protected virtual Nullable<long> TestRecordPKID
        {
            get { return _testRecordPKID; }
            set
            {
                if (_testRecordPKID != value)
                {
                    // Same rule for TestRecord: an object whose ID differs from the new key is
                    // dropped before the key is stored.
                    if ((TestRecord != null) && (TestRecord.ID != value))
                    {
                        TestRecord = null;
                    }
                    _testRecordPKID = value;
                }
            }
        }
        #endregion
    }
}
