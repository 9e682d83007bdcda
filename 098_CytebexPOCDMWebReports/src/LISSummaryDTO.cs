/*
 * Summarises LIS results over a date range and location with ward, department, facility and
 * location type. The three totals are longs, while the incorrect-ID and percent fields are
 * strings.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class LISSummaryDTO : BaseReportDTO
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string Location { get; set; }
        public string ComboFilter { get; set; }
        public long TotalResultsPerformed { get; set; }
        public long TotalManuallyEntered { get; set; }
        public long TotalInvalidPatientIDs { get; set; }
        public string PatientsManualIDsIncorrect { get; set; }
        /// <summary>
        /// A string, so the percentage is worked out and formatted before it is stored.
        /// </summary>
        public string InvalidPatientIDsPercent { get; set; }
        public string Ward { get; set; }
        public string Department { get; set; }
        public string Facility { get; set; }
        public string LocationTypeName { get; set; }
    }
}
