/*
 * Applies a saved combo filter for one of three competency screens and returns the result. The
 * request's Data parameter picks the screen. The matching data source gets the user ID and the
 * FilterDO conditions, and the tracker screen also gets the location. The work runs inside
 * DMExceptionMgr.Process, which reports failure through expStatus. On failure the response is
 * flagged as an error and its data becomes a formatted failure label.
 */
using System.Linq;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class ApplyComboFilterHandler : BaseHandler
    {

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO expStatus = new ExceptionStatusDO();
            CompetencyTrackerDataSource trackerDS= null;

            DMExceptionMgr.Process(() =>
            {

                string userId = string.Empty;
                // UserId is optional, so a missing parameter leaves the user ID empty.
                CommandParameterDO useridParam = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
                if (useridParam != null) userId = useridParam.Value;            
                // LocationID, FilterDO and Data are read with no null check, so a request lacking
                // any of them throws inside the wrapped block.
                string location = request.Parameters.FirstOrDefault(c => c.Name == CommomPageParameters.LocationID).Value;
                string conditons = request.Parameters.FirstOrDefault(c => c.Name == CommomPageParameters.FilterDO).Value;
                string main = request.Parameters.FirstOrDefault(c => c.Name == CommomPageParameters.Data).Value;

                // A Data value that matches none of the three names leaves response.Data as
                // CreateResponseDO set it.
                switch (main)
                {
                    case "CompetencyCriteria":
                        CompetencyCriteriaDataSource ds = new CompetencyCriteriaDataSource();
                        response.Data = ds.ApplyComboFilterConfig(userId, conditons);
                        break;
                    case "CompetencyProfile":
                        CompetencyProfileDataSource pds = new CompetencyProfileDataSource();
                        response.Data = pds.ApplyComboFilterConfig(userId, conditons);
                        break;
                    // Only the tracker source takes the location and holds a database handle that
                    // needs CloseDb.
                    case "CompetencyTracker":
                        trackerDS = new CompetencyTrackerDataSource();
                        response.Data = trackerDS.ApplyComboFilterConfig(userId, location, conditons);
                        trackerDS.CloseDb();
                        break;
                }

            }, expStatus);

            if (!expStatus.Success)
            {

                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { expStatus.Message }); ;
            }

            // trackerDS is declared outside the lambda so the handle is still closed when an
            // exception skipped the CloseDb call inside the case.
            if (trackerDS != null)
                trackerDS.CloseDb();

            return response;
        }
    }
}
