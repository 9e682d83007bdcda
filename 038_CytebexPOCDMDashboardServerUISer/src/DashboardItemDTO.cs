namespace Cytebex.POC.DM.DashboardServerUIService
{
    /// <summary>
    /// Single item of a dashboard chart or list.
    /// </summary>
    public class DashboardItemDTO
    {
        /// <summary>
        /// id and className are read by the UI, and DisplayOrder sets the sort position within a
        /// chart.
        /// </summary>
        public string label { get; set; }
        public int DisplayOrder { get; set; }
        public int count { get; set; }
        public string colorscale { get; set; }
        public string id { get; set; }
        public string className { get; set; }
    }
}
