using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    /// Row for the cartridge lot QC status report.
    /// </summary>
    public class CartridgeLotDTO : BaseReportDTO
    {
        //dto we need,
        //current date and time;
        //lot number
        //expiration date
        //RCM Status
        //Next QC Due
        //In Service Date
        //Last QC Pass Date
        //QC Interval (hrs)
        //QC Past Due (hrs)
        //QC Due Before (hrs)
        //Total Lot

        public string CurrentDateTime { get; set; }

        public string LotNum { get; set; }

        public string ExpirationDate { get; set; }

        public string RCMStatus { get; set; }

        public string NextQCDueDate { get; set; }

        public string InServiceDate { get; set; }

        public string LastQCPassDate { get; set; }

        /// <summary>
        /// QCInterval and TotalLots are numeric, unlike the other string fields, so dash formatting
        /// cannot be used for them.
        /// </summary>
        public int QCInterval { get; set; }

        /// <summary>
        /// Past due and due before are kept as strings so that they can hold formatted or empty
        /// values.
        /// </summary>
        public string QCPastDue { get; set; }

        public string QCDueBefore { get; set; }

        public long TotalLots { get; set; }
    } 
}
