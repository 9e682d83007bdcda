/*
 * Holds one data form entry data record: code, active flag, status with a transfer flag and date,
 * note, operator and creator details, observer requirement, completion date and creation time,
 * plus the DataFormContentDataDO rows under it. Every value is stored as given; no property checks
 * or derives anything.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
	public class DataFormEntryDataDO : BaseDO
	{
		#region Field Members
		/// <summary>
		/// Starts null because no constructor assigns it; callers must supply a collection before
		/// adding rows.
		/// </summary>
		private System.Collections.Generic.ICollection<DataFormContentDataDO> _dataFormContentDatas;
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
		/// Nullable, so an unset state is kept apart from false, unlike StatusTransferred, which is
		/// a plain bool and defaults to false.
		/// </summary>
		public virtual Nullable<bool> Active 
        {
            get;
            set;
        }
		
		public virtual string Status 
        {
            get;
            set;
        }
		
		public virtual bool StatusTransferred 
        {
            get;
            set;
        }
		
		/// <summary>
		/// Also nullable and not tied to StatusTransferred; setting one does not change the other.
		/// </summary>
		public virtual Nullable<DateTime> StatusTransferDate 
        {
            get;
            set;
        }
		
		public virtual string Note 
        {
            get;
            set;
        }
		
		public virtual string OperatorID 
        {
            get;
            set;
        }
		
		public virtual string OperatorFirstName 
        {
            get;
            set;
        }
		
		public virtual string OperatorLastName 
        {
            get;
            set;
        }
		
		public virtual string OperatorMiddleName 
        {
            get;
            set;
        }
		
		public virtual string OperatorRoleName 
        {
            get;
            set;
        }
		
		public virtual string OperatorPassword 
        {
            get;
            set;
        }
		
		public virtual string CreatorID 
        {
            get;
            set;
        }
		
		public virtual string CreatorName 
        {
            get;
            set;
        }
		
		public virtual Nullable<bool> ObserverRequired 
        {
            get;
            set;
        }
		
		public virtual Nullable<DateTime> CompleteDate 
        {
            get;
            set;
        }
		
		public virtual Nullable<System.DateTimeOffset> CreateTime 
        {
            get;
            set;
        }

				public virtual System.Collections.Generic.ICollection<DataFormContentDataDO> DataFormContentDatas
		{
		  get
		  {
				return _dataFormContentDatas; 
		  }
		 set
		  {
			 if (!object.ReferenceEquals(_dataFormContentDatas, value)) _dataFormContentDatas = value; 
		  }
		}

		#endregion


		#region Business Logic
		#endregion		
	}
}
