/*
 * Flat record of one reagent cartridge lot for device connectivity. It holds the lot and its type,
 * the manufacture, expiration and user-defined expiration dates, the next QC due date, the RCM
 * status, low and high limit ranges, and the update time.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
	/// <summary>
	/// Reagent Data Transfer Object used for DMUI Connectivity.
	/// </summary>
	public class Reagent4ConnDDO : BaseDO
	{
        public long CartridgeLotPKID { get; set; }
        public string LotNum { get; set; }
        public long CartridgeTypePKID { get; set; }
        public string CartridgeTypeName { get; set; }
        public Nullable<long> DeviceModelPKID { get; set; }
        public Nullable<DateTimeOffset> ExpirationDate { get; set; }
        public Nullable<DateTimeOffset> UDExpirationDate { get; set; }
        public Nullable<DateTimeOffset> ManufactureDate { get; set; }
        /// <summary>
        /// Unlike the other dates this one is not nullable, so an unset value reads as
        /// DateTimeOffset.MinValue rather than null.
        /// </summary>
        public DateTimeOffset NextQCDueDate { get; set; }
        public string RCMStatus { get; set; }
        /// <summary>
        /// Limits are strings, so nothing here orders start before end or checks that they are
        /// numeric.
        /// </summary>
        public string LowStartLimit { get; set; }
        public string LowEndLimit { get; set; }
        public string HighStartLimit { get; set; }
        public string HighEndLimit { get; set; }
        public Nullable<DateTimeOffset> UpdateTime { get; set; }
        public int CUDCode { get; set; }

	}
}
