/*
 * Builds the device tiles of the dashboard. Four CountMgr queries over the same user, location and
 * date range run in parallel, each storing into its own local. Afterwards the total,
 * not-downloaded and for-repair counts become DashboardItemDTOs with fixed labels, link ids and
 * hex colours, returned sorted by DisplayOrder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TemplateService;
namespace Cytebex.POC.DM.DashboardServerUIService
{
    public class DeviceDataDS
    {
        public static List<DashboardItemDTO> retrieveDeviceData(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate)
        {
            var deviceDatadtolist = new List<DashboardItemDTO>();
            var cts = new System.Threading.Tasks.ParallelOptions();
            // -1 lets the four queries run with no concurrency limit.
            cts.MaxDegreeOfParallelism = -1;
            var _countMgr = new CountMgr();
            #region All Device Count
            int allDeviceCount = 0;
            int deviceNotDownloadedCount = 0;
            int devicesForRepairCount = 0;
            int devicesAlertCount = 0;
            // Blocks until all four actions end; if one throws, an AggregateException leaves this
            // method, and DashboardDataDS logs it and leaves the device section unset.
            System.Threading.Tasks.Parallel.Invoke(cts, new Action[]{
                    () => { 
                        allDeviceCount =
                        _countMgr.GetAllDevicesCount(userId,LocationPKID,StartDate,EndDate); 
                    },
                    () => { 
                        deviceNotDownloadedCount =
                         _countMgr.GetDevicesNotDownloadedCount(userId,LocationPKID,StartDate,EndDate); 
                    },
                    () => {
                        devicesForRepairCount =
                        _countMgr.GetDevicesForRepairCount(userId,LocationPKID,StartDate,EndDate); 
                    },
                    () => {
                        devicesAlertCount =
                        _countMgr.GetDevicesAlertCount(userId,LocationPKID,StartDate,EndDate); 
                    }
                });
            #endregion

            // colorscale carries a hex colour here, unlike the colour names used for cartridge
            // tiles.
            deviceDatadtolist.Add(new DashboardItemDTO(){DisplayOrder=1,label = CommonBusinessLabel.TotalDevices,count = allDeviceCount,id = "deviceTotalLink",className="KeyTextLink",colorscale="#00576B"});
            deviceDatadtolist.Add(new DashboardItemDTO() { DisplayOrder = 2, label = CommonBusinessLabel.NotDownloaded, count = deviceNotDownloadedCount, id = "deviceNotDownloadLink", className = "KeyTextLink", colorscale = "#f5cb24" });
            deviceDatadtolist.Add(new DashboardItemDTO() { DisplayOrder = 3, label = CommonBusinessLabel.ForRepair, count = devicesForRepairCount, id = "deviceForRepairLink", className = "KeyTextLink", colorscale = "#bbf3ec" });
            // DisplayOrder 1 to 3 matches insertion order, so the sort keeps that order.
            return deviceDatadtolist.OrderBy(d=>d.DisplayOrder).ToList();
        }
    }
}
