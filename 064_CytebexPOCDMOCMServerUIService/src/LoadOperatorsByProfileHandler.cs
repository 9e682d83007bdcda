/*
 * Returns the operators linked to one competency profile. The ProfileID parameter is parsed first.
 * The lookup then runs inside DMExceptionMgr.Process against a tracker data source whose
 * connection is closed afterwards. The status object decides between the operator data and a
 * formatted failure label.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Linq;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class LoadOperatorsByProfileHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO exceptionStatusDO = new ExceptionStatusDO();

            long profileId = 0L;

            CommandParameterDO cmdParamDO = request.Parameters.Where(n => n.Name == CommomPageParameters.OCM.ProfileID).FirstOrDefault();
            // A missing ProfileID leaves profileId at 0 and the lookup still runs. Only a present
            // but non-numeric value, such as "12a", returns an error before any database work.
            if (cmdParamDO != null && !long.TryParse(cmdParamDO.Value, out profileId))
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionStatusDO.Message });
                return response;
            }

            // Held outside the lambda so the connection can still be closed after the guarded
            // block, even when the lookup throws.
            CompetencyTrackerDataSource trackersource = null;

            DMExceptionMgr.Process(() =>
            {
                trackersource = new CompetencyTrackerDataSource();
                response.Data = trackersource.LoadOperatorsByProfileID(profileId);
                trackersource.CloseDb();
            }
            , exceptionStatusDO);

            // On success Data already holds the result that LoadOperatorsByProfileID assigned
            // inside the lambda.
            if (exceptionStatusDO.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                // On failure the exception message replaces any partial data with the formatted
                // failure label.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionStatusDO.Message });
            }

            if (trackersource != null)
            {
                trackersource.CloseDb();
            }
            return response;
        }
    }
}
