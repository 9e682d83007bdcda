/*
 * Holds one device model's QC history for a cartridge lot. It covers the phase, the credit window
 * and its label, first credit, due and completion times, frequency and grace period, and the QC
 * tracking items under it.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.WebReports
{
    public class CartridgeLotQCHistoryDTO
    {
        public string DeviceModelName { get; set; }
        public string Phase { get; set; }
        public string QCCreditWindow { get; set; }
        public string QCWindowLabel_CreditOrWarning { get; set; }
        public string FirstCreditQCTime { get; set; }

        public string QCDueTime { get; set; }
        public string CompleteTime { get; set; }
        /// <summary>
        /// A separate flag set by whoever fills this object; nothing here derives it from
        /// CompleteTime.
        /// </summary>
        public Boolean isCompleteTimeBold { get; set; }
        public string QCFrequency { get; set; }
        public string GracePeriod { get; set; }

        /// <summary>
        /// Uses the same item type as CartridgeLotQCTrackingDTO.QCTrackingItems and stays null
        /// until assigned.
        /// </summary>
        public List<CartridgeLotQCTrackingItemsDTO> QCTrackingItems { get; set; }
    }
}
