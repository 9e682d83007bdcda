/*
 * Pairs a list of QC tiles with pie data for test results.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.DashboardServerUIService
{
    public class DeviceModelDataContainer
    {
        public List<DashboardItemDTO> qcdtolist;
        public DashboardPieData testresultdata;
    }
}
