using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// QC test details. Adds the control fluid, kit and simulator data to the common test detail.
    /// </summary>
    public class QCTestDetailDTO : CommonTestDetailDTO
    {
        /// <summary>
        ///  QC record PKID
        /// </summary>
        public int QCRecordID { get; set; }

        public string QCType { get; set; }

        #region Kit
        /// <summary>
        /// Control lot
        /// </summary>
        public string ControlLot { get; set; }
        /// <summary>
        /// Control level
        /// </summary>
        public string ControlLevel { get; set; }
        /// <summary>
        /// Control expiration date
        /// </summary>
        public string ControlExpirationDate { get; set; }

        /// <summary>
        /// Kit
        /// </summary>
        public string KitNumber { get; set; }
        /// <summary>
        /// KitExpirationDate
        /// </summary>
        public string KitExpirationDate { get; set; }

        public string KitLevel { get; set; }
        #endregion

        /// <summary>
        /// Simulator ID
        /// </summary>
        public string SimulatorID { get; set; }

        /// <summary>
        /// A string, not a bool, unlike HasAlert in the base class.
        /// </summary>
        public string IsAlert { get; set; }

        public string SampleID { get; set; }

        public string QCLevel { get; set; }

        /// <summary>
        /// Not set by any constructor, so it stays null until filled.
        /// </summary>
        public List<TestRecordExtraItemDTO> StatNotes { get; set; }

    }
}
