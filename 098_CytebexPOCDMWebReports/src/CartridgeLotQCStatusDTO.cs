/*
 * Describes one cartridge lot's QC status for a report. It holds the lot identity and assigned
 * facility, a status with a bold flag, manufacturer and room-temperature expiry, receipt details,
 * and quantities as strings. Two nested lists carry the current QC tracking and the past QC
 * history per device model.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.WebReports
{
    public class CartridgeLotQCStatusDTO : BaseReportDTO
    {
        public string CartridgeTypeName { get; set; }
        public string LotNum { get; set; }
        public string AssignedFacility { get; set; }
        public string LotStatus { get; set; }
        public Boolean isLotStatusBold { get; set; }
        public string ManufExpirationDate { get; set; }
        public string RMTempExpirationDate { get; set; }
        public string ReceivedDate { get; set; }
        public string ReceivedLocation { get; set; }
        public string ReceiverName { get; set; }
        public string TemperatureMonitor { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Quantities are strings, so any sum such as remaining versus purchased must be worked out
        /// before they are stored.
        /// </summary>
        public string PurchasedQty { get; set; }
        public string ConsumedQty { get; set; }
        public string DisposedQty { get; set; }
        public string RemainingQty { get; set; }

        /// <summary>
        /// Both lists start null; the tracking and history types share most fields and the same
        /// item type.
        /// </summary>
        public List<CartridgeLotQCTrackingDTO> QCTracking { get; set; }
        public List<CartridgeLotQCHistoryDTO> QCHistory { get; set; }
    }
}
