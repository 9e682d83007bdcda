/*
 * Builds the operator certification section of the dashboard. Five counts are fetched in parallel
 * from one count manager, and each becomes a chart item with a fixed display order, label, element
 * id and colour. Parallel.Invoke returns only after every count call has finished, so the items
 * see final values. If any call throws, Invoke throws an AggregateException and no list is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.VersionFeature;
using System.Threading.Tasks;

namespace Cytebex.POC.DM.DashboardServerUIService
{
    /// <summary>
    /// OperatorData Dashboard represent common methods for Operator Dashboard UI.
    /// </summary>
    public class OperatorDataDS
    {
        /// <summary>
        /// Retrieve the operator data.
        /// </summary>
        /// <returns></returns>
        public static List<DashboardItemDTO> retrieveOperatorData(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate)
        {
            // Default options put no limit on how many of the count calls run at once.
            var exceptOptions = new ParallelOptions();
            var result = new List<DashboardItemDTO>();
            CountMgr _countMgr = new CountMgr();

            // Each parallel action writes only its own counter, so no two actions assign the same
            // variable.
            int certNeverCount = 0;
            int certificateAwaitingCount = 0;
            int certifiedCount = 0;
            int certifiedDueCount = 0;
            int certificateExpiredCount = 0;

            // The first two calls take only the location and user and do not use the date range.
            // The other three are limited to the start and end dates, and they take the user
            // before the location.
            Parallel.Invoke(exceptOptions,
                () => { certNeverCount = _countMgr.CertificateNeverCount(LocationPKID, userId); },
                () => { certificateAwaitingCount = _countMgr.CertificateAwaitingCount(LocationPKID, userId); },
                () => { certifiedCount = _countMgr.CertifiedCount(userId, LocationPKID, StartDate, EndDate); },
                () => { certifiedDueCount = _countMgr.CertificateDueCount(userId, LocationPKID, StartDate, EndDate); },
                () => { certificateExpiredCount = _countMgr.CertificateExpiredCount(userId, LocationPKID, StartDate, EndDate); }
                );

            result.Add(new DashboardItemDTO()
            {
                DisplayOrder = 1, 
                label = CommonLabelConstants.New,
                count = certNeverCount,
                id = "OperatorNewCertification",
                colorscale = "#43a8c7"
            });

            result.Add(new DashboardItemDTO()
            {
                DisplayOrder = 2,
                label = CommonLabelConstants.AwaitingCertification,
                count = certificateAwaitingCount,
                id = "OperatorAwaitingCertification",
                colorscale = "#0091b3"
            });

            result.Add(new DashboardItemDTO()
            {
                DisplayOrder = 3,
                label = CommonBusinessLabel.Certified,
                count = certifiedCount,
                id = "OperatorCertifiedCertification",
                colorscale = "#6bc04b"
            });

                result.Add(new DashboardItemDTO()
                {
                    DisplayOrder = 4,
                    label = CommonBusinessLabel.Expiring,
                    count = certifiedDueCount,
                    id = "OperatorDueCertification",
                    colorscale = "#ff8100"
                });
        
            result.Add(new DashboardItemDTO()
            {
                DisplayOrder = 5,
                label = CommonBusinessLabel.Expired,
                count = certificateExpiredCount,
                id = "OperatorExpiredCertification",
                colorscale = "#e84429"
            });

            // Items are already added in display order 1 to 5, so the sort keeps that order; it
            // only matters if an item is later added out of order.
            return result.OrderBy(d => d.DisplayOrder).ToList();
        }
    }
}
