/*
 * Data object describing a flag: number, texts and resource keys, severity and priority, logging
 * switches, an optional flag type, and three collections linking it to test items, test records
 * and device models. The flag type is held as both a loaded FlagType and a nullable key, and
 * changing the key drops a FlagType whose ID disagrees. The collection properties only store and
 * return what they are given.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class FlagDO : BaseDO
    {
        private Nullable<long> _flagTypePKID;
        private FlagTypeDO _flagType;
        private ICollection<TestItemFlagDO> _testItemFlags;
        private ICollection<TestRecordFlagDO> _testRecordFlags;
        private ICollection<FlagByDeviceModelDO> _flagByDeviceModels;

        #region Extra Properties
        /// <summary>
        /// All scalar members are unchecked auto-properties. SeverityNumber is a string while
        /// PriorityNumber is an int, so comparing SeverityNumber values compares text, for example
        /// "10" orders before "9".
        /// </summary>
        public virtual Nullable<long> FlagNumber { get; set; }

        public virtual String DeviceModelName { get; set; }

        public virtual Nullable<bool> Active { get; set; }

        public virtual String FunctionType { get; set; }

        public virtual String VisibleType { get; set; }

        public virtual String InterpretationResKey { get; set; }

        public virtual String SeverityNumber { get; set; }

        public virtual String DisplayText { get; set; }

        public virtual String DescriptionResKey { get; set; }

        /// <summary>
        /// Byte values, not bool: any value from 0 to 255 or null can be stored, and nothing here
        /// maps them to true or false.
        /// </summary>
        public virtual Nullable<byte> IsOperationLog { get; set; }

        public virtual Nullable<byte> IsExceptionLog { get; set; }

        public virtual Nullable<Int32> PriorityNumber { get; set; }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        public virtual FlagTypeDO FlagType
        {
            get { return _flagType; }
            set
            {
                if (!Object.ReferenceEquals(_flagType, value))
                {
                    _flagType = value;
                }
            }
        }

        public virtual ICollection<TestItemFlagDO> TestItemFlags
        {
            get
            {
                // None of the three collections is created on read; each is null until assigned.
                if (_testItemFlags == null)
                {
                    // EF 4.1 useless code
                    System.Collections.IEnumerable unused = _testItemFlags;
                }
                return _testItemFlags;
            }
            set
            {
                // A different instance replaces the collection; items are not copied over.
                if (!System.Object.ReferenceEquals(_testItemFlags, value))
                {
                    _testItemFlags = value;
                }
            }
        }

        public virtual ICollection<TestRecordFlagDO> TestRecordFlags
        {
            get
            {
                if (_testRecordFlags == null)
                {
                    // EF 4.1 useless code
                    System.Collections.IEnumerable unused = _testRecordFlags;
                }
                return _testRecordFlags;
            }
            set
            {
                if (!System.Object.ReferenceEquals(_testRecordFlags, value))
                {
                    _testRecordFlags = value;
                }
            }
        }

        public virtual ICollection<FlagByDeviceModelDO> FlagByDeviceModels
        {
            get
            {
                if (_flagByDeviceModels == null)
                {
                    // EF 4.1 useless code
                    System.Collections.IEnumerable unused = _flagByDeviceModels;
                }
                return _flagByDeviceModels;
            }
            set
            {
                if (!System.Object.ReferenceEquals(_flagByDeviceModels, value))
                {
                    _flagByDeviceModels = value;
                }
            }
        }


        protected virtual Nullable<long> FlagTypePKID
        {
            get { return _flagTypePKID; }
            set
            {
                if (_flagTypePKID != value)
                {
                    // Example: FlagType.ID is 4 and FlagTypePKID changes from 4 to 6, so FlagType
                    // becomes null and the key becomes 6; setting 4 again later does not restore
                    // it.
                    if ((FlagType != null) && (FlagType.ID != value))
                    {
                        FlagType = null;
                    }
                    _flagTypePKID = value;
                }
            }
        }
        #endregion
    }
}
