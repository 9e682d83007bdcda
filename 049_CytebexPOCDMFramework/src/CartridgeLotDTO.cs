/*
 * Carries one cartridge lot mostly as preformatted strings, including its counts, dates and
 * thresholds; only Scanned and Unscanned are typed as int. AssignedFacilities holds dropdown
 * entries, and the last six members form Min/Max pairs for Low, Normal and High bands.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    public class CartridgeLotDTO
    {
        public string id { get; set; }
        /// <summary>
        /// Dates are strings here, so whoever fills and reads them must agree on a format.
        /// </summary>
        public string ExpirationDate { get; set; }
        public string Quantity { get; set; }
        public int Unscanned { get; set; }
        public string Manufacturer { get; set; }
        public int Scanned { get; set; }
        public string PurchaseVolume { get; set; }
        public string LotNum { get; set; }
        public string Enabled { get; set; }
        public string RoomTempExpirationDate { get; set; }

        /// <summary>
        /// No constructor creates this list, so it may be null.
        /// </summary>
        public List<DropdownInformationDTO> AssignedFacilities { get; set; }

        public string CartridgeType { get; set; }

        public string OverallQuantityThreshold { get; set; }

        public string ReceivingDate { get; set; }

        public string ReceivingLocation { get; set; }

        public string ReceivingTemperature { get; set; }

        public string ReceivingComment { get; set; }

        public string RCMStatus { get; set; }

        public string Status { get; set; }

        public string RCMTrackingStatus { get; set; }

        public string ReceiverName { get; set; }

        public string InServiceDate { get; set; }

        public string InitialQCPassDate { get; set; }

        public string LastQCPassDate { get; set; }

        public string NextQCDueDate { get; set; }

        /// <summary>
        /// Written in lower case like id and the fields of TreeGridBaseDTO.
        /// </summary>
        public string rcmtreerowid { get; set; }

        public string TemperatureMonitor { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// Each band gets a Min and a Max string, and nothing here checks that Min is below Max or
        /// that the bands stay apart.
        /// </summary>
        public string LowMin { get; set; }

        public string LowMax { get; set; }

        public string NormalMin { get; set; }

        public string NormalMax { get; set; }

        public string HighMin { get; set; }

        public string HighMax { get; set; }
    }
}
