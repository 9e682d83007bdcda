/*
 * Holds one lot's compliance status for an instrument with due, in-service, initial pass and last
 * pass dates, the QC interval, and lot and receiving details. It also holds two lists of QC rows,
 * initial and periodic, each an RCMProfileDTO defined below.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.WebReports
{
    public class RCMComplianceDTO : BaseReportDTO
    {
        public string CurrentDateTime { get; set; }
        public string LotNum { get; set; }
        public string Instrument { get; set; }
        public string RCMStatus { get; set; }
        public string NextQCDueDate { get; set; }
        public string InServiceDate { get; set; }
        public string InitialPassDate { get; set; }
        public string LastQCPassDate { get; set; }
        /// <summary>
        /// QCInterval is an int and TotalLots a long; every other scalar in this class is a string.
        /// </summary>
        public int QCInterval { get; set; }
        public string LotsReceivedAfter { get; set; }
        public long TotalLots { get; set; }

        public string ReceivingDate { get; set; }
        public string ReceivingLocation { get; set; }
        public string RecerverName { get; set; }
        public string ReceivingTemperatureStrip { get; set; }
        public string Comment { get; set; }

        public List<RCMProfileDTO> InitialQC { get; set; }
        public List<RCMProfileDTO> PeriodicQC { get; set; }
    }

    /// <summary>
    /// One QC run within InitialQC or PeriodicQC: fluid, result, test time, operator and device.
    /// </summary>
    public class RCMProfileDTO
    {
        public string QCFluid { get; set; }
        public string QCResult { get; set; }
        public string QCTestTime { get; set; }
        public string OperatorName { get; set; }
        public string Device { get; set; }
    }
}
