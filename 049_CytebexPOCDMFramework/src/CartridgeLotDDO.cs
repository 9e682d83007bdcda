using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
	/// <summary>
	/// cartrigde lot domain class.
	/// </summary>
	public class CartridgeLotDDO : BaseDO
	{
		/// <summary>
		/// CartridgeLotPKID.
		/// </summary>
		public Int64 CartridgeLotPKID { get; set; }
		
		/// <summary>
		/// LotNum.
		/// </summary>
		public string LotNum { get; set; }
	
		/// <summary>
		/// PurchaseVolume.
		/// </summary>
		public Nullable<int> PurchaseVolume { get; set; }
	
		/// <summary>
		/// ScannedTestCount.
		/// </summary>
		public Nullable<int> ScannedTestCount { get; set; }
	
		/// <summary>
		/// UnscannedTestCount.
		/// </summary>
		public Nullable<int> UnscannedTestCount { get; set; }
	
		/// <summary>
		/// Enabled.
		/// </summary>
		public Nullable<Boolean> Enabled { get; set; }
        /// <summary>
        /// ManufactureLocation
        /// </summary>
        public String ManufactureLocation { get; set; }
        /// <summary>
        /// RCMStatus
        /// </summary>
        public String RCMStatus { get; set; }
        /// <summary>
        /// Expiration Date
        /// </summary>
        public Nullable<DateTimeOffset> ExpirationDate { get; set; }
        /// <summary>
        /// UDExpiration Date
        /// </summary>
        public Nullable<DateTimeOffset> UDExpirationDate { get; set; }
        /// <summary>
        /// InitialPass Date
        /// </summary>
        public Nullable<DateTimeOffset> InitialPassDate { get; set; }

        /// <summary>
        /// LastQCPass Date
        /// </summary>
        public Nullable<DateTimeOffset> LastQCPassDate { get; set; }
        ///<summary>
        ///InServiceDate
        ///</summary>
        public Nullable<DateTimeOffset> InServiceDate{get;set;}
        ///<summary>
        ///NextQcDueDate
        ///</summary>
        public Nullable<DateTimeOffset> NextQCDueDate { get; set; }
        ///<summary>
        ///ReceivingDate
        ///</summary>
        public Nullable<DateTimeOffset> ReceivingDate { get; set; }
        ///<summary>
        ///ReceiverName
        ///</summary>
        public string RecerverName { get; set; }
        ///<summary>
        ///ReceivingLocation
        ///</summary>
        public string ReceivingLocation { get; set; }
        ///<summary>
        ///ReceivingTemperatureStrip
        ///</summary>
        public string ReceivingTemperatureStrip { get; set; }
        ///<summary>
        ///CartridgeTypePKID
        ///</summary>
		public Int64 CartridgeTypePKID { get; set; }

		/// <summary>
		/// CartridgeTypeName
		/// </summary>
		public string CartridgeTypeName { get; set; }
        /// <summary>
        /// LocalizeName
        /// </summary>
        public Nullable<Boolean> LocalizeName { get; set; }
        /// <summary>
        /// DeviceModelPKID
        /// </summary>
        public Int64 DeviceModelPKID { get; set; }

        /// <summary>
        /// WarningLevel
        /// </summary>
        public int WarningLevel { get; set; }

        /// <summary>
        /// Remaining Cartridge Quantity = PurchaseVolume - ScannedTestCount - UnscannedTestCount
        /// If UnscannedTestCount == null, treat it as 0
        /// If PurchaseVolume == null, treat it as 0
        /// If ScannedTestCount == null, treat it as 0
        /// </summary>
        public int RemainingQuantity
        {
            // Computed on every read from the stored counts, status and expiration date.
            get
            {
                // Exact, case-sensitive match: quarantined or rejected lots always count as zero,
                // whatever their counts are.
                if (this.RCMStatus == "Quarantined" || this.RCMStatus == "REJ")
                {
                    return 0;
                }

                int totalQty = 0;
                int ScannedTestCount = 0;

                // Convert.ToInt32 turns a null count into 0.
                ScannedTestCount = Convert.ToInt32(this.ScannedTestCount);
                totalQty = Convert.ToInt32(this.PurchaseVolume);
                int UnscannedTestCount = Convert.ToInt32(this.UnscannedTestCount);

                // Example: 100 purchased, 30 scanned and 20 unscanned gives 50. It can go negative
                // if usage exceeds the purchase.
                int val = totalQty - UnscannedTestCount - ScannedTestCount;

                //expired qty = 0
                int qty = 0;
                // Expiry is checked only for enabled lots that have a date. Disabled lots and lots
                // without a date keep their clamped count.
                if (this.Enabled == true && this.ExpirationDate != null)
                {
                    // Uses the offset's clock time without converting it, compared with the local
                    // time now.
                    DateTime expDate = this.ExpirationDate.Value.DateTime;
                    DateTime now = System.DateTime.Now;
                    int cpar = DateTime.Compare(expDate, now);
                    // Expiring exactly now counts as expired, so the quantity is 0. Negative
                    // values are clamped to 0.
                    if (cpar > 0)
                        qty = val < 0 ? 0 : val;
                    else
                        qty = 0;
                }
                else
                    qty = val < 0 ? 0 : val;

                return qty;
            }

            // Assigned values are discarded; the property is always derived.
            set { }
        }

        /// <summary>
        /// TypeCreateTime
        /// </summary>
        public Nullable<DateTimeOffset> TypeCreateTime { get; set; }
        /// <summary>
        /// LotCreateTime
        /// </summary>
        public Nullable<DateTimeOffset> LotCreateTime { get; set; }
        /// <summary>
        /// FacilityPKID
        /// </summary>
        public long FacilityPKID { get; set; }
        /// <summary>
        /// RCMTrackingStatusPKID
        /// </summary>
        public long RCMTrackingStatusPKID { get; set; }
	}
}
