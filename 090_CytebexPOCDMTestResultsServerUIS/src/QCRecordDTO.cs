/*
 * Holds quality-control details (QC type, control and kit lot, level and expiry, simulator ID and
 * an alert marker) on top of the shared test record fields that the results UI shows.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TestResultsManagement;

namespace Cytebex.POC.DM.TestResultsServerUIService
{
	public class QCRecordDTO : TestRecordDTO
	{
        public int QCRecordID { get; set; }
        public string QCType { get; set; }

        //*) for QC special information 
        public string ControlLot { get; set; }
        public string ControlLevel { get; set; }
        public string ControlExpirationDate { get; set; }
        public string KitNumber { get; set; }
        public string KitExpirationDate { get; set; }
        public string KitLevel { get; set; }
        public string SimulatorID { get; set; }

        public string IsAlert { get; set; }

        /// <summary>
        /// Text fields get "-" so that missing QC data shows a placeholder. QCRecordID, IsAlert and
        /// the inherited fields keep their defaults until a converter fills them.
        /// </summary>
        public QCRecordDTO()
        {
            QCType = "-";
            ControlLot = "-";
            ControlLevel = "-";
            ControlExpirationDate = "-";
            KitNumber = "-";
            KitLevel = "-";
            KitExpirationDate = "-";
            SimulatorID = "-";
        }
    }
}
