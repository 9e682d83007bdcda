using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
	/// <summary>
	/// cartrigde lot domain class.
	/// </summary>
	public class CartridgeLotStatusDDO : BaseDO
	{

        /// <summary>
        /// Read-only view of a lot's QC and expiry status for display per device model.
        /// </summary>
        public virtual string CatridgeName { get; set; }
		/// <summary>
		/// CartridgeLotPKID.
		/// </summary>
		public virtual Int64 CartridgeLotPKID { get; set; }
	
		/// <summary>
		/// CartridgeTypePKID
		/// </summary>
		public virtual Int64 CartridgeTypePKID { get; set; }

        
        /// <summary>
        ///  DeviceModelPKID
        /// </summary>
        public virtual Int64 DeviceModelPKID { get; set; }
		
		/// <summary>
		/// DeviceModelName
		/// </summary>
        public virtual string DeviceModelName { get; set; }
		
		/// <summary>
		/// DisplayOrder
		/// </summary>
		public virtual Nullable<int> DisplayOrder { get; set; }
		
		/// <summary>
		/// CartridgeLotNum
		/// </summary>
		public virtual String LotNum { get; set; }
		
		/// <summary>
		/// InitialPassDate
		/// </summary>
		public virtual Nullable<DateTimeOffset> InitialPassDate { get; set; }
		
		/// <summary>
		/// Status of cartridge lot
		/// </summary>
		public virtual string Status { get; set; }
		
		/// <summary>
		/// NextQCDueDate
		/// </summary>
		public virtual Nullable<DateTimeOffset> NextQCDueDate { get; set; }
				
		/// <summary>
		/// ExpirationDate
		/// </summary>
		public virtual Nullable<DateTimeOffset> ExpirationDate { get; set; }
		
	}
}
