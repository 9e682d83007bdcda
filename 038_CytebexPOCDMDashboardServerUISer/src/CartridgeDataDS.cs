/*
 * Counts cartridge lots per tracking status for the dashboard. All lots visible to the login name
 * are fetched once, and only those still within both their user-defined and manufacturer
 * expiration are kept. For seven named tracking statuses, the kept lots with that status are
 * counted. An eighth tile counts manufacturer-expired lots regardless of status. _CreateItemDTO
 * turns each status and count into a labelled, coloured tile, in the order added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.Framework;
namespace Cytebex.POC.DM.DashboardServerUIService
{
    public class CartridgeDataDS
    {
        public static List<DashboardItemDTO> retrieveCartridgeData(string loginname)
        {
            var disdultlist = new List<DashboardItemDTO>();
            var dataaccessor = new DataAccessor();
           
            // Midnight today; a lot whose ExpirationDate is today at 00:00 fails the > test below
            // and is counted as expired instead.
            DateTime dtnow = DateTime.Now.Date;

            var request = new DataRequest<CartridgeLotDDO>();
            request.LoginName = loginname;
            var list = dataaccessor.Search(request).ToList();

            // A null UDExpirationDate counts as not expired, and only the manufacturer date then
            // decides.
            var listT = list.Where(c => (!c.UDExpirationDate.HasValue || c.UDExpirationDate > dtnow) && c.ExpirationDate > dtnow).ToList();


            var cslist = dataaccessor.LoadQuery<RCMTrackingStatusDO>(System.Data.Objects.MergeOption.OverwriteChanges).ToList();
            // Each status looked up by name must exist in the table, since its ID is read on the
            // next line.
            var cs = cslist.Where(c => c.Name == "InitProgress").FirstOrDefault();
            int count = listT.Where(c => c.RCMTrackingStatusPKID == cs.ID).Count();
            disdultlist.Add(_CreateItemDTO(cs, count));


            cs = cslist.Where(c => c.Name == "InitQCOnly").FirstOrDefault();
            count = listT.Where(c => c.RCMTrackingStatusPKID == cs.ID).Count();
            disdultlist.Add(_CreateItemDTO(cs, count));

            cs = cslist.Where(c => c.Name == "AcceptancePending").FirstOrDefault();
            count = listT.Where(c => c.RCMTrackingStatusPKID == cs.ID).Count();
            disdultlist.Add(_CreateItemDTO(cs, count));

            cs = cslist.Where(c => c.Name == "Accepted").FirstOrDefault();
            count = listT.Where(c => c.RCMTrackingStatusPKID == cs.ID).Count();
            disdultlist.Add(_CreateItemDTO(cs, count));

            cs = cslist.Where(c => c.Name == "PeriodicVerifyQC").FirstOrDefault();
            count = listT.Where(c => c.RCMTrackingStatusPKID == cs.ID).Count();
            disdultlist.Add(_CreateItemDTO(cs, count));

            cs = cslist.Where(c => c.Name == "GracePeriodQCVerify").FirstOrDefault();
            count = listT.Where(c => c.RCMTrackingStatusPKID == cs.ID).Count();
            disdultlist.Add(_CreateItemDTO(cs, count));


            cs = cslist.Where(c => c.Name == "GracePeriodQCOnly").FirstOrDefault();
            count = listT.Where(c => c.RCMTrackingStatusPKID == cs.ID).Count();
            disdultlist.Add(_CreateItemDTO(cs, count));

            // Reads the unfiltered list and ignores the user-defined date and tracking status.
            var csExpired = cslist.Where(c => c.Name == "ManufExpired").FirstOrDefault();
            count = list.Where(c => c.ExpirationDate <= dtnow).Count();
            disdultlist.Add(_CreateItemDTO(csExpired, count));
            return disdultlist; 
        }

        /// <summary>
        /// Colour rule: Accepted is always blue, and any other status is green at count 0 and red
        /// otherwise, e.g. count 3 gives red.
        /// </summary>
        private static DashboardItemDTO _CreateItemDTO(RCMTrackingStatusDO status,int count)
        {
            var dtoItem = new DashboardItemDTO();
            dtoItem.count = count;
            dtoItem.label = LabelMgr.GetRuntimeLabel(status.RSKey);
            dtoItem.id = status.ID.ToString();
            if (status.Name == "Accepted")
            {
                dtoItem.colorscale = "blue";
            }
            else if (count == 0)
            {
                dtoItem.colorscale = "green";
            }
            else
            {
                dtoItem.colorscale = "red";
            }
           
            return dtoItem;
        }

    }
}
