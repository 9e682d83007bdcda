/*
 * Handles a request to remove a competency profile from the operators of the chosen trackers. It
 * reads the user ID and a JSON list of tracker IDs, removes the profile and reloads the tracker
 * grid, all inside DMExceptionMgr.Process. The data source is closed in every case. The response
 * carries either the validation result with the grid data or an error label.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OCMServerUIService
{
    /// <summary>
    /// RemoveProfileFromOperator: takes the profile off the operators of the trackers sent as
    /// TrackerIDs (a JSON list), then reloads the tracker grid.
    /// </summary>
    public class DeleteProfileFromOprHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO responseDO = CreateResponseDO(request);
            ExceptionStatusDO exceptionStatusDO = new ExceptionStatusDO();

            // An absent UserId parameter leaves userId empty; the removal still runs.
            string userId = string.Empty;
            CommandParameterDO cmdParamDO = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
            if (cmdParamDO != null)
            {
                userId = cmdParamDO.Value;
            }

            var validationContentData = new ActionValidationContentData<CompetencyTrackerDTO>();
            CompetencyTrackerDataSource trackersource = null;

            DMExceptionMgr.Process(() =>
            {
                CommandParameterDO param = request.Parameters.Where(n => n.Name == CommomPageParameters.OCM.CmpTrackerIDs).FirstOrDefault();
                // The parameter must be a JSON array of strings, such as ["12","15"]; a missing
                // parameter or malformed JSON throws here and ends in the error branch.
                List<string> trackerIds = new JavaScriptSerializer().Deserialize<List<string>>(param.Value);

                trackersource = new CompetencyTrackerDataSource();
                validationContentData.ValidationResult = trackersource.DeleteProfileFromOprs(userId, trackerIds);
                // The grid is reloaded with the same source after the removal, so it reflects the
                // change.
                validationContentData.GridData = trackersource.LoadGridData(request);
            }, exceptionStatusDO);

            // The source is created inside the lambda, so it is null only if the failure came
            // before it existed; otherwise it is closed whether or not the removal succeeded.
            if (trackersource != null)
                trackersource.CloseDb();

            if (exceptionStatusDO.Success)
            {
                responseDO.Error = false;
                responseDO.Data = validationContentData;
            }
            else
            {
                responseDO.Error = true;
                responseDO.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionStatusDO.Message });
            }
            return responseDO;
        }
    }
}
