/*
 * Produces the two LIS alert tiles for the dashboard. Two CountMgr.LISAlertCount queries run side
 * by side, one for rejected and one for pending transfer status, each with the same user, location
 * and date range. Each count becomes a DashboardItemDTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TemplateService;
namespace Cytebex.POC.DM.DashboardServerUIService
{
    public class AlertDataDS
    {
        public static List<DashboardItemDTO> retrieveAlertData(string userId,int LocationPKID,DateTime StartDate,DateTime EndDate)
        {
            var alertDatadtolist = new List<DashboardItemDTO>();
            var cts = new System.Threading.Tasks.ParallelOptions();
            var _countMgr = new CountMgr();
            // -1 places no limit on concurrency, so both queries may run at once.
            cts.MaxDegreeOfParallelism = -1;
            int alertCount = 0;
            int listAlertCount = 0;
            // Parallel.Invoke returns only after both actions finish, so both counts are set
            // before the tiles are built.
            System.Threading.Tasks.Parallel.Invoke(cts, new Action[]{
                    () => { 
                        alertCount =
                        _countMgr.LISAlertCount(userId,LocationPKID,StartDate,EndDate,TestRecordConstants.TestTransferStatus_LISRejected); 
                    },
                    () => { 
                        listAlertCount =
                         _countMgr.LISAlertCount(userId,LocationPKID,StartDate,EndDate,TestRecordConstants.TestTransferStatus_LISPending); 
                    }
                });


            alertDatadtolist.Add(new DashboardItemDTO(){DisplayOrder=1,label = DashboardUILabel.RejectedByLIS,count = alertCount,className="KeyTextLink",id="rejectedResultsLISLink"});
            alertDatadtolist.Add(new DashboardItemDTO() { DisplayOrder = 2, label = DashboardUILabel.PendingToLIS, count = listAlertCount,className="KeyTextLink",id="pendingResultsLISLink" });
            // DisplayOrder 1 and 2 match the order of adding, so sorting keeps the rejected tile
            // first.
            return alertDatadtolist.OrderBy(d=>d.DisplayOrder).ToList();
        }
    }
}
