/*
 * Per-operator summary row with date range, location, combo filter, operator and home location. It
 * is followed by the same string totals as MonthlySummaryReportDTO: samples, QC count and percent,
 * outliers and alerts with and without comments, and invalid patients.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class NurseManagerDTO : BaseReportDTO
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string Location { get; set; }
        public string ComboFilter { get; set; }
        public string Operator { get; set; }
        public string HomeLocation { get; set; }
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
