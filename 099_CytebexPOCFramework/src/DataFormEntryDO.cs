/*
 * Holds the header of a data form entry: code, creator ID and full name, status and creation time,
 * plus the collection of DataFormContentDO rows under it. Both sides of the link are plain stored
 * references; nothing here keeps each content row's own DataFormEntry pointing back at this entry.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
	public class DataFormEntryDO : BaseDO
	{
		#region Field Members
		/// <summary>
		/// No constructor creates a collection, so DataFormContents is null until a caller assigns
		/// one.
		/// </summary>
		private System.Collections.Generic.ICollection<DataFormContentDO> _dataFormContents;
		#endregion

		#region Constructors

		#endregion

		#region Public Properties

		public virtual string Code 
        {
            get;
            set;
        }
		
		public virtual string CreatorID 
        {
            get;
            set;
        }
		
		public virtual string CreatorFullName 
        {
            get;
            set;
        }
		
		public virtual string Status 
        {
            get;
            set;
        }
		
		public virtual Nullable<System.DateTimeOffset> CreateTime 
        {
            get;
            set;
        }

				public virtual System.Collections.Generic.ICollection<DataFormContentDO> DataFormContents
		{
		  get
		  {
				return _dataFormContents; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_dataFormContents, value)) _dataFormContents = value; 
		  }
		}

		#endregion


		#region Business Logic
		#endregion		
	}
}
