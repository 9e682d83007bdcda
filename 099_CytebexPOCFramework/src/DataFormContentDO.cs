/*
 * Holds one content row of a data form entry: code, prompt, value and creation time, plus its link
 * to a DataFormEntryDO held twice, as a key field and as an object reference. Changing the key
 * drops a loaded reference whose ID no longer matches, but setting the reference leaves the key as
 * it was, so callers that set both must keep them in step.
 */
using System;

namespace Cytebex.POC.Framework
{
	public class DataFormContentDO : BaseDO
	{
		#region Field Members
		private Int64 _dataFormEntryPKID;
		private DataFormEntryDO _dataFormEntry;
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
		/// The setter clears DataFormEntry only when a loaded entry's ID disagrees with the new
		/// key. Example: with DataFormEntry.ID 5, setting 7 clears DataFormEntry and stores 7,
		/// while setting 5 again changes nothing. Being protected, only this class and its
		/// subclasses can change it.
		/// </summary>
		protected virtual Int64 DataFormEntryPKID
        {
            get { return _dataFormEntryPKID;  }
            set
            {
                if (_dataFormEntryPKID != value)
                {
                    if(DataFormEntry != null && DataFormEntry.ID !=value )
                    {
                        DataFormEntry = null;
                    }
                    
                    _dataFormEntryPKID = value;
                }
            }
        }
		public virtual string Prompt 
        {
            get;
            set;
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
				public virtual DataFormEntryDO DataFormEntry
		{
		  get
		  {
				return _dataFormEntry;
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_dataFormEntry, value)) _dataFormEntry = value; 
		  }
		}

		#endregion


		#region Business Logic
		#endregion		
	}
}
