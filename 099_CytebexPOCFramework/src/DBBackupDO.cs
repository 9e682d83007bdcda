/*
 * Holds one backup record as a plain data object derived from BaseDO: an output path, a backup
 * type, a user ID, an optional parent ID and an optional creation time, all stored exactly as set
 * with no checks.
 */
using System;

namespace Cytebex.POC.Framework
{
	public class DBBackupDO : BaseDO
	{
		#region Field Members
		#endregion

		#region Constructors

		#endregion

		#region Public Properties

		public virtual string OutputPath 
        {
            get;
            set;
        }
		
		public virtual string BackupType 
        {
            get;
            set;
        }
		
		public virtual string UserID 
        {
            get;
            set;
        }
		
		public virtual Nullable<Int64> ParentID 
        {
            get;
            set;
        }
		public virtual Nullable<System.DateTimeOffset> CreateTime 
        {
            get;
            set;
        }

		#endregion


		#region Business Logic
		#endregion		
	}
}
