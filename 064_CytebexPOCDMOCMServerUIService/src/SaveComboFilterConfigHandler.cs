/*
 * Saves a combo filter configuration for one of three competency screens. The Data parameter,
 * found by name, picks the data source. The user ID, location, conditions and remember flag are
 * read by position. All reading and saving happen inside DMExceptionMgr.Process, so a short or
 * malformed parameter list ends on the error path, where the response data becomes a formatted
 * failure label.
 */
using System;
using System.Linq;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class SaveComboFilterConfigHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO expStatus = new ExceptionStatusDO();
            CompetencyTrackerDataSource ptsource = null;
            DMExceptionMgr.Process(() =>
            {
                // Positions 1, 2, 4 and 5 must hold the user ID, location, conditions and remember
                // flag; positions 0 and 3 are not read here.
                string userID = request.Parameters[1].Value;
                string location = request.Parameters[2].Value;
                string conditons = request.Parameters[4].Value;
                // Convert.ToBoolean accepts "true" or "false" in any letter case and gives false
                // for null. Any other text throws a FormatException.
                bool isRememberCondition = Convert.ToBoolean(request.Parameters[5].Value);
                string main = request.Parameters.Where(c => c.Name == CommomPageParameters.Data).FirstOrDefault().Value;

                // An unknown Data value saves nothing and leaves response.Data unchanged.
                switch (main)
                {
                    case "CompetencyCriteria":
                        CompetencyCriteriaDataSource ds = new CompetencyCriteriaDataSource();
                        response.Data = ds.SaveComboFilterConfigHandler( userID,conditons, location, isRememberCondition);
                        break;
                    case "CompetencyProfile":
                        CompetencyProfileDataSource pds = new CompetencyProfileDataSource();
                        response.Data = pds.SaveComboFilterConfigHandler( userID, conditons, location, isRememberCondition);
                        break;
                    case "CompetencyTracker":
                        ptsource = new CompetencyTrackerDataSource();
                        response.Data = ptsource.SaveComboFilterConfigHandler( userID, conditons, location, isRememberCondition);
                        ptsource.CloseDb();
                        break;
                }

            }, expStatus);

            if (!expStatus.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { expStatus.Message });
            }
            // The tracker source is closed here as well, to cover an exception thrown between its
            // creation and the close inside the case.
            if (ptsource != null)
                ptsource.CloseDb();
            return response;

        }
    }
}
