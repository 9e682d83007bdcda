using System.Collections.Generic;
namespace Cytebex.POC.DM.DashboardServerUIService
{
    /// <summary>
    /// DashboardPieData class that represents the pie chart data.
    /// </summary>
    public class DashboardPieData
    {
        /// <summary>
        /// The value the UI shows as the chart total. Depending on the caller, it is either the sum
        /// of the slices or a separately queried total.
        /// </summary>
        public int TotalCount { get; set; }
        public List<DashboardItemDTO> ItemDTOList { get; set; }
    }
}
