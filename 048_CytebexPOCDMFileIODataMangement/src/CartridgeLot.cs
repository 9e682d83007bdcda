/*
 * Holds one parsed row of lot data for CartridgeLotUpdater: the lot number used to find the stored
 * lot, the status text, and three optional dates that stay null when their cells are empty.
 */
namespace Cytebex.POC.DM.FileIODataMangement
{
    using System;
    using Cytebex.POC.DM.DeviceManagement;
    using Cytebex.POC.DM.Utilities;

    internal class CartridgeLot
    {
        public virtual string LotNo { get; set; }
        public virtual string RCMStatus { get; set; }
        public virtual string RCMTrackingStatus { get; set; }
        public virtual DateTime? NextQCDueDate { get; set; }
        public virtual DateTime? LastQCPassDate { get; set; }
        public virtual DateTime? RCMCreditWindowStartDTT { get; set; }
    }
}
