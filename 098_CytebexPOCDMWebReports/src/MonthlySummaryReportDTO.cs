/*
 * One row of a monthly summary with date range, global location, ward, department and facility. It
 * then gives totals for patient samples, QC performed and its percent, QC outliers and alert
 * values with and without comments, and invalid patients.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class MonthlySummaryReportDTO : BaseReportDTO
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string GlobalLocation { get; set; }
        public string Ward { get; set; }
        public string Dept { get; set; }
        public string Facility { get; set; }
        /// <summary>
        /// Every total is a string, so values arrive already formatted; NurseManagerDTO carries the
        /// same set per operator.
        /// </summary>
        public string TotalPatientSample { get; set; }
        public string TotalQCPerformed { get; set; }
        public string TotalQCPercent { get; set; }
        public string TotalQCOutlierSamples { get; set; }
        public string TotalQCOutlierSamplesNoComments { get; set; }
        public string TotalAlertValues { get; set; }
        public string TotalAlertValuesNoComments { get; set; }
        public string TotalInvalidPatient { get; set; }
    }
}
