/*
 * Holds one alert record: free-text fields such as annotation, actions, data, source and status,
 * plus links to a device, operator, test record, alert type and reminder option. Each link is
 * stored twice, as a nullable key field and as a loaded object. Each key setter discards the
 * loaded object when the new key no longer matches that object's ID. The object setters do not
 * touch the key fields, so code that assigns an object must also set the key if the two are to
 * agree.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class BDAlertDO : BaseDO
    {
        /// <summary>
        /// Nullable keys, where null means no link; their setters are protected, so only this class
        /// or a subclass can change them.
        /// </summary>
        private Nullable<Int64> _devicePKID;
        private Nullable<Int64> _operatorPKID;
        private Nullable<Int64> _testRrecordPKID;
        private Nullable<Int64> _alertTypePKID;
        private Nullable<Int64> _bDAlertReminderOptionPKID;
        private BDAlertTypeDO _bDAlertType;
        private DeviceDO _device;
        private OperatorDO _operator;
        private TestRecordDO _testRecord;
        private BDAlertReminderOptionDO _bDAlertReminderOption;

        /// <summary>
        /// Changing the key to a value the loaded Device does not carry drops that Device: with a
        /// Device whose ID is 5, setting 7 clears Device while setting 5 keeps it. Setting the
        /// current key again does nothing.
        /// </summary>
        protected virtual Nullable<Int64> DevicePKID
        {
            get { return this._devicePKID; } 
            set
            {
                if (this._devicePKID != value)
                {
                    if (this.Device != null)
                        if (this.Device.ID != value)
                            this.Device = null;
                    this._devicePKID = value;
                }
            }
        }

        protected virtual Nullable<Int64> OperatorPKID
        {
            get { return this._operatorPKID; } 
            set
            {
                if (this._operatorPKID != value)
                {
                    if (this.Operator != null)
                        if (this.Operator.ID != value)
                            this.Operator = null;
                    this._operatorPKID = value;
                }
            }
        }

        /// <summary>
        /// Spelled TestRrecordPKID with the doubled r, unlike the TestRecord object it guards; code
        /// that refers to it by name must use that spelling.
        /// </summary>
        protected virtual Nullable<Int64> TestRrecordPKID
        {
            get { return this._testRrecordPKID; }
            set
            {
                if (this._testRrecordPKID != value)
                {
                    if (this.TestRecord != null)
                        if (this.TestRecord.ID != value)
                            this.TestRecord = null;
                    this._testRrecordPKID = value;
                }
            }
        }

        public virtual string Annotation { get; set; }

        public virtual string RecomendedAction { get; set; }

        public virtual string OutcomeAction { get; set; }

        public virtual string Data { get; set; }

        public virtual string Source { get; set; }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        public virtual string Status { get; set; }

        /// <summary>
        /// Same rule as DevicePKID, checked against BDAlertType; the key is named AlertTypePKID
        /// while the object is BDAlertType.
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

        public virtual Nullable<DateTimeOffset> ReminderActivityDate { get; set; }

        /// <summary>
        /// Assigns only when a different instance is given; AlertTypePKID is left as it was, so it
        /// may name another record until it is set too.
        /// </summary>
        public virtual BDAlertTypeDO BDAlertType
        {
            get { return this._bDAlertType; } 
            set
            {
                if (!object.ReferenceEquals(this._bDAlertType,value))
                    this._bDAlertType = value;
            }
        }

        public virtual DeviceDO Device
        {
            get { return this._device; } 
            set
            {
                if (!object.ReferenceEquals(this._device,value))
                    this._device = value;
            }
        }

        public virtual OperatorDO Operator
        {
            get { return this._operator; } 
            set
            {
                if (!object.ReferenceEquals(this._operator,value))
                    this._operator = value;
            }
        }

        public virtual TestRecordDO TestRecord
        {
            get { return this._testRecord; } 
            set
            {
                if (!object.ReferenceEquals(this._testRecord,value))
                    this._testRecord = value;
            }
        }

        public virtual BDAlertReminderOptionDO BDAlertReminderOption
        {
            get { return this._bDAlertReminderOption; } 
            set
            {
                if (!object.ReferenceEquals(this._bDAlertReminderOption,value))
                    this._bDAlertReminderOption = value;
            }
        }
    }

}
