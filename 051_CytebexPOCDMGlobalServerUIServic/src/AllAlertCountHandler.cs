/*
 * Serves an alert-count request by reading its parameters by position, getting the counts from
 * AllAlertCountDS and returning them as the response data.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using System;
using System.Collections.Generic;

namespace Cytebex.POC.DM.GlobalServerUIService
{
    public class AllAlertCountHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            // Parameters are read by index 1 to 4, and index 0 is never read; a request with fewer
            // parameters throws here.
            string userID = request.Parameters[1].Value;
            int LocationPKID = Convert.ToInt32(request.Parameters[2].Value);
            // Both dates are parsed with a time of "00:00", so each one points to the start of its
            // day.
            DateTime StartDate = DateUtilities.ConvertToDateTime(request.Parameters[3].Value, "00:00");
            DateTime EndDate = DateUtilities.ConvertToDateTime(request.Parameters[4].Value, "00:00");
            ResponseDO result = CreateResponseDO(request);
            List<AlertCountDTO> alertsCount = null;
            alertsCount = AllAlertCountDS.GetAllAlertCounts(userID, LocationPKID, StartDate, EndDate);
            // The list from GetAllAlertCounts always has ten entries, so the error branch below
            // runs only when the list is null or empty.
            if (null != alertsCount && alertsCount.Count > 0)
            {
                result.Data = alertsCount;
                result.Error = false;
            }
            else
            {
                result.Error =true;
                result.Data = TemplateService.GlobalSvrLabelConstants.Invaliddataforalertcount;
            }
            return result;
        }
    }
}
