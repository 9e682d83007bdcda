/*
 * One cartridge usage row: date range, location and filter, cartridge name, cartridge and result
 * totals, and the quality check count and its percent, all strings.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class ReagentUsageDTO : BaseReportDTO
    {
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string Location { get; set; }
        public string ComboFilter { get; set; }
        public string CartridgeName { get; set; }
        public string TotalCartridges { get; set; }
        public string TotalResults { get; set; }
        public string TotalQualityCheck { get; set; }
        public string TotalQualityCheckPercent { get; set; }
    }
}
