/*
 * Returns the competency status of one operator competency tracker. The required CmpTrackerID
 * parameter is read first, and a missing one returns the invalid-tracker label at once. Otherwise
 * GetOprCompetencyStatusById runs inside DMExceptionMgr.Process, and either its result or a
 * formatted failure message is returned. The data source's connection is closed in both cases.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Linq;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class LoadOprCompetencyStatusHandle:BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO exceptionStatusDO = new ExceptionStatusDO();

            string trackerId = string.Empty;
            CommandParameterDO cmdParamDO_TrkId = request.Parameters.Where(n => n.Name == CommomPageParameters.OCM.CmpTrackerID).FirstOrDefault();
            // Only the parameter's absence is checked; an empty or non-numeric id is passed to the
            // data source as a string without change.
            if (cmdParamDO_TrkId != null)
            {
                trackerId = cmdParamDO_TrkId.Value;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] {OCMLabel.OCM.Tracker_InvalidTrackerID});
                return response;
            }
            // Kept outside the lambda so it can be closed after the guarded block; it remains null
            // if the data source was never constructed.
            CompetencyTrackerDataSource trackersource = null;
            DMExceptionMgr.Process(() =>
            {
                trackersource = new CompetencyTrackerDataSource();
                response.Data = trackersource.GetOprCompetencyStatusById(trackerId);      
            }
            , exceptionStatusDO);


            if (exceptionStatusDO.Success)
            {
                // On success Data already holds the status assigned inside the lambda.
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionStatusDO.Message });
            }

            // Runs after the outcome is written, so the connection is closed whether the lookup
            // succeeded or threw.
            if (trackersource != null)
            {
                trackersource.CloseDb();
            }

            return response;
        }
    }
}
