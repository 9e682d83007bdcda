/*
 * Describes one device as virtual settable properties on BaseDO, covering identity, location,
 * status, QC and download times; no property is computed from another.
 */
namespace Cytebex.POC.DM.Framework
{
	using System;
	using Cytebex.POC.Framework;

	public class DeviceDDO : BaseDO
	{
		public virtual string ModelName { get; set; }
		
		public virtual string SerialID { get; set; }
		
		public virtual string ComputerName { get; set; }
		
		public virtual string alert { get; set; }
		
		public virtual string DeviceLocation { get; set; }
		
		public virtual string OperationStatus { get; set; }
		
		public virtual string SWVersion { get; set; }
		
		public virtual Nullable<DateTimeOffset> OperationStartDate { get; set; }
		
		public virtual Nullable<DateTimeOffset> LastQCTime { get; set; }
		
		public virtual string LastDownloadLocation { get; set; }
		
		public virtual string WorkStatus { get; set; }
		
		/// <summary>
		/// Connected is a nullable byte rather than a bool, so it can hold null or any value from 0
		/// to 255, not just two states.
		/// </summary>
		public virtual Nullable<Byte> Connected { get; set; }
		
		public virtual Nullable<Int64> TestCount { get; set; }
		
		public virtual Nullable<DateTimeOffset> LastDownloadTime { get; set; }
		
		public virtual string Port { get; set; }
		
		public virtual Nullable<DateTimeOffset> CreateTime { get; set; }
		
		public virtual Int64 LocationPKID { get; set; }
		
		public virtual Nullable<System.Boolean> Managed { get; set; }
		
		/// <summary>
		/// InProduction is a string while Managed and Confirmed beside it are nullable bools, so
		/// code reading them needs different checks.
		/// </summary>
		public virtual string InProduction { get; set; }
		
		public virtual Nullable<System.Boolean> Confirmed { get; set; }


	}

}
