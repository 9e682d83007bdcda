/*
 * Holds the current QC tracking state of a cartridge lot for one device model, with its timing
 * fields as strings and a list of tracking items.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.WebReports
{
    public class CartridgeLotQCTrackingDTO
    {
        public string DeviceModelName { get; set; }
        public string Phase { get; set; }
        public string QCFrequency { get; set; }
        public string FirstCreditQCTime { get; set; }
        public string QCDueTime { get; set; }
        public string GracePeriod { get; set; }
        public string QCCreditWindow { get; set; }
        public string QCWindowLabel_CreditOrWarning { get; set; }

        /// <summary>
        /// Null until set; each entry is one CartridgeLotQCTrackingItemsDTO row.
        /// </summary>
        public List<CartridgeLotQCTrackingItemsDTO> QCTrackingItems { get; set; }
    }
}
