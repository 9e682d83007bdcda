using System;
using System.Collections.Generic;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.DashboardServerUIService
{
    /// <summary>
    /// QCData Dashboard represent common methods for QCData Dashboard UI.
    /// </summary>
    public class QCDataDS
    {
        /// <summary>
        /// Retrieve the QC data.
        /// </summary>
        /// <returns></returns>
        public static List<DashboardItemDTO> retrieveQCData(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, Int64 DeviceModelID)
        {
            CountMgr _countMgr = new CountMgr();
            // A single query returns the failed and passed QC counts together, so the two values
            // come from the same read.
            QCCountContent countContent = _countMgr.GetQCCountContent(userId, LocationPKID, StartDate, EndDate, DeviceModelID);
            int failedCount = countContent.ControlFailedCount;
            int passedCount = countContent.ControlPassedCount;
            // The records flagged as failed QC less those whose flag is still unacknowledged.
            int ackCount = _countMgr.AllFailedQCRecordsCount(userId, LocationPKID, StartDate, EndDate, DeviceModelID) - _countMgr.UnackFailedQCRecordsCount(userId, LocationPKID, StartDate, EndDate, DeviceModelID);

            return constructQCData(failedCount, passedCount, ackCount);
        }

        /// <summary>
        /// Construct the QC DTO.
        /// </summary>
        /// <returns></returns>
        public static List<DashboardItemDTO> constructQCData(int failedCount, int passedCount, int? ackCount = null)
        {
            List<DashboardItemDTO> itemlist = new List<DashboardItemDTO>();

            DashboardItemDTO dataDTO = new DashboardItemDTO();
            dataDTO.label = DashboardUILabel.FailedQC;
            dataDTO.count = failedCount;
            // #ffcb4f
            dataDTO.colorscale = "#ffcb4f";

            dataDTO.className = "fQC";
            dataDTO.id = "QCFailed";

            itemlist.Add(dataDTO);

            dataDTO = new DashboardItemDTO();
            dataDTO.label = DashboardUILabel.PassedQCTests;
            dataDTO.count = passedCount;
            // #6bf49b
            dataDTO.colorscale = "#6bf49b";
            dataDTO.className = "pQC KeyTextLink";
            dataDTO.id = "QCPassed";
            itemlist.Add(dataDTO);

            if (ackCount.HasValue)
            {
                // This item reuses the passed item's colour and class, so the UI styles it the
                // same way.
                dataDTO = new DashboardItemDTO();
                dataDTO.label = DashboardUILabel.AcknowlegedFailedQCTests;
                dataDTO.count = ackCount.Value;
                // #6bf49b
                dataDTO.colorscale = "#6bf49b";

                dataDTO.className = "pQC KeyTextLink";

                dataDTO.id = "AcknowlegedFailedQCTests";

                itemlist.Add(dataDTO);
            }

            return itemlist;

        }
    }
}
