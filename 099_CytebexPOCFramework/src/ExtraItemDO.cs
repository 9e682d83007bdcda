/*
 * Serializable data object holding one extra value for a test record, with a type code, a display
 * name and a record link kept as both object and key. Of the members declared here, only Value,
 * CreateTime and TypeCode are data-contract members.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
	[DataContract]
	public class ExtraItemDO : BaseDO
	{
		private long _testRecordPKID;
		private TestRecordDO _testRecord;

		#region Extra Properties

		[DataMember]
		public virtual string Value { get; set; }

		[DataMember]
		public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        [DataMember]
		public virtual int? TypeCode { get; set; }

		public virtual string DisplayName { get; set; }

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

		protected virtual long TestRecordPKID
		{
			get { return _testRecordPKID; }
			set
			{
				// The key is a non-nullable long defaulting to 0; a change drops a loaded
				// TestRecord whose ID differs.
				if (_testRecordPKID != value)
				{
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
