/*
 * Holds one content row of a data form entry data record: code, value and creation time, linked to
 * its DataFormEntryDataDO through both a key field and an object reference. Changing the key
 * clears a loaded reference whose ID differs from the new key; assigning the reference never
 * updates the key, so both must be set together to stay consistent.
 */
using System;

namespace Cytebex.POC.Framework
{
	public class DataFormContentDataDO : BaseDO
	{
		#region Field Members
		private Int64 _dataFormEntryDataPKID;
		private DataFormEntryDataDO _dataFormEntryData;
		#endregion

		#region Constructors

		#endregion

		#region Public Properties

		public virtual string Code 
        {
            get;
            set;
        }

		/// <summary>
		/// Example: with DataFormEntryData.ID 3, setting 4 clears DataFormEntryData and stores 4;
		/// setting the current value is ignored entirely. A null DataFormEntryData is left
		/// untouched.
		/// </summary>
		protected virtual Int64 DataFormEntryDataPKID
        {
            get { return _dataFormEntryDataPKID;  }
            set
            {
                if (_dataFormEntryDataPKID != value)
                {
                    if(DataFormEntryData != null && DataFormEntryData.ID !=value )
                    {
                        DataFormEntryData = null;
                    }
                    
                    _dataFormEntryDataPKID = value;
                }
            }
        }
		public virtual string Value 
        {
            get;
            set;
        }
		public virtual Nullable<System.DateTimeOffset> CreateTime 
        {
            get;
            set;
        }
				public virtual DataFormEntryDataDO DataFormEntryData
		{
		  get
		  {
				return _dataFormEntryData;
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_dataFormEntryData, value)) _dataFormEntryData = value; 
		  }
		}

		#endregion


		#region Business Logic
		#endregion		
	}
}
