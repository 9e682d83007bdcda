/*
 * Counts the QC test records for one location and test-date range whose alert status filter is set
 * to "2", optionally narrowed to one alert flag looked up by name. Each filter comes from a single
 * QCRecordFilterDef, gets its value, and is added to the request's FilterList as its own one-item
 * list. The DataAccessor then runs the search and the number of results is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using System.Data.Objects;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TestResultsManagement;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.QCTestResultsServerUIService
{
    public class QCAlerts
    {
        public int FailedQCRecordsCount(string userId, int LocationPKID,DateTime StartDate,DateTime EndDate,string alertName)
        {
            DataAccessor da = new DataAccessor();

            var request = new DataRequest<QCTestRecordDDO>();
            QCRecordFilterDef qcRecordFilterDef = new QCRecordFilterDef();
            var locationID = qcRecordFilterDef.LocationPKID;
            locationID.ItemValues = LocationPKID.ToString();
            request.FilterList.Add(new List<BaseDO> { locationID });

            DateRangeFilterDO dateRangeFilterDO = qcRecordFilterDef.TestDateRange;
            // Both range ends are passed through DateUtilities.ConvertToDateTime before being set
            // on the filter.
            dateRangeFilterDO.StartDate = DateUtilities.ConvertToDateTime(StartDate);
            dateRangeFilterDO.EndDate = DateUtilities.ConvertToDateTime(EndDate);
            request.FilterList.Add(new List<BaseDO> { dateRangeFilterDO});



            var alertPropDO = qcRecordFilterDef.Alert;

            // If no flag has this name, no alert filter is added, so the count covers records with
            // any alert.
            FlagDO qcAlert = da.LoadQuery<FlagDO>(MergeOption.OverwriteChanges)
                            .Where(c => c.Name == alertName)
                            .FirstOrDefault();
            if (qcAlert != null)
            {
                alertPropDO.ItemValues = qcAlert.ID.ToString();
                request.FilterList.Add(new List<BaseDO> { alertPropDO });
            }

            var alertStatus = qcRecordFilterDef.AlertStatus;
            alertStatus.ItemValues = "2";
            request.FilterList.Add(new List<BaseDO> { alertStatus });

            // The search runs under the caller's login name.
            request.LoginName = userId;
            int FailedQCRecordsCount = 0;
            FailedQCRecordsCount = da.Search(request).Count();
            return FailedQCRecordsCount;
        }
    }
}
