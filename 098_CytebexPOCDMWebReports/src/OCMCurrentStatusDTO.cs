/*
 * Summary for a current status report with a global location and combo filter. For each operator
 * group (expired, certified, expiring within 30, 60 and 90 days, and new), it holds a count and an
 * average competency value, all as strings. OCMCurrentStatusContents holds the operator rows.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.WebReports
{
    public class OCMCurrentStatusDTO : BaseReportDTO
    {
        public string GlobalLocation { get; set; }
        public string ComboFilter { get; set; }
        /// <summary>
        /// Each group's Total field is paired with an Avg field, except TotalOperators, which has
        /// none.
        /// </summary>
        public string TotalOperators { get; set; }
        public string TotalExpiredOperators { get; set; }
        public string AvgCompetencyCompleteExpiredOpr { get; set; }
        public string TotalCertifiedOperators { get; set; }
        public string AvgCompetencyCompleteCertifiedOpr { get; set; }
        public string TotalOperatorsExpiringIn30Days { get; set; }
        public string AvgCompetencyCompleteExpiringIn30Days { get; set; }
        public string TotalOperatorsExpiringIn60Days { get; set; }
        public string AvgCompetencyCompleteExpiringIn60Days { get; set; }
        public string TotalOperatorsExpiringIn90Days { get; set; }
        public string AvgCompetencyCompleteExpiringIn90Days { get; set; }
        public string TotalNewOperators { get; set; }
        public string AvgCompetencyCompleteNewOpr { get; set; }
        public List<OCMCurrentStatusContentDTO> OCMCurrentStatusContents { get; set; } 
    }
}
