/*
 * Carries every data set of the dashboard page in one object: lists of chart items for each
 * section, one pie data set for test results, the selected date range, the chosen location and the
 * feature switches.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.DashboardServerUIService
{
    /// <summary>
    /// Holds all data sets of the dashboard page.
    /// </summary>
    public class DashboardMainDTO
    {
        public List<DashboardItemDTO> alertdatadtolist { get; set; }
        public List<DashboardItemDTO> devicedatadtolist { get; set; }
        public List<DashboardItemDTO> operatordatadtolist { get; set; }
        public List<DashboardItemDTO> qcbardatadtolist { get; set; }
        /// <summary>
        /// Unlike the list sections, test results come as a pie data set, which holds a total count
        /// next to its items.
        /// </summary>
        public DashboardPieData testresultdata { get; set; }
        public List<DashboardItemDTO> qcdatadtolist { get; set; }
        public List<DashboardItemDTO> alldatadtolist { get; set; }
        public List<DashboardItemDTO> userdefinealertdata { get; set; }
        public List<DashboardItemDTO> cartridgesdatadtolist { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public LocationDTO GlobalLocation { get; set; }
        public VersionFeatureDTO[] versionfeaturedtolist { get; set; }
    }
}
