/*
 * Returns the details of one competency criterion whose id is the value of the request's first
 * parameter, whatever that parameter is named. Parsing and loading run inside
 * DMExceptionMgr.Process, and the final status decides whether Data holds the details or a failure
 * label.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class  LoadCriteriaDetailsHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO expStatus = new ExceptionStatusDO();

            // The parameter is read by position, so the criteria id must be sent first.
            string data = request.Parameters[0].Value;

            DMExceptionMgr.Process(() =>
            {
                long id;
                // A non-numeric value leaves id at 0 and marks the status as failed, with the
                // not-found criteria label as its message.
                if (!long.TryParse(data, out id))
                {
                    expStatus.Success = false;
                    expStatus.Message = OCMLabel.OCM.OCM_NotFoundCriteriaID;
                }
                _LoadCriteriaDetailsByID(id, response);
            }, expStatus);

            if (expStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { expStatus.Message });
            }

            return response;
        }

        private void _LoadCriteriaDetailsByID(long criteriaId, ResponseDO response)
        {
            CompetencyCriteriaDataSource dataSource = new CompetencyCriteriaDataSource();
            response.Data = dataSource.LoadCriteriaDetailsByID(criteriaId);
        }
    }
}
