/*
 * Deletes one competency criterion for the requesting user and returns the validation result
 * together with a reloaded grid. The user id and the criteria id come from request parameters. The
 * delete and the reload share one CompetencyCriteriaDataSource inside DMExceptionMgr.Process, and
 * the resulting status decides whether the response carries the content or a failure label.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Linq;


namespace Cytebex.POC.DM.OCMServerUIService
{
    public class  DeleteCompetencyCriteriaHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            var responseDO = CreateResponseDO(request);
            ExceptionStatusDO expStatus = new ExceptionStatusDO();

            var contentData = new ActionValidationContentData<CompetencyCriteriaDTO>();
            string userId = string.Empty;
            var userIdPar = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
            if (userIdPar != null)
            {
                userId = userIdPar.Value;
            }

            var criteriaIdPar = request.Parameters.Where(n => n.Name == CommomPageParameters.OCM.CriteriaID).FirstOrDefault();
            // When the criteria id parameter is missing, cId stays 0 and the delete is still
            // attempted with that value.
            long cId = 0;
            if (criteriaIdPar != null)
            {
                cId = long.Parse(criteriaIdPar.Value);
            }
            ExceptionManagement.DMExceptionMgr.Process(() =>
            {
                CompetencyCriteriaDataSource criteriaDataSource = new CompetencyCriteriaDataSource();
                contentData.ValidationResult = criteriaDataSource.DeleteCompetencyCriteria(userId, cId);
                // The grid is reloaded after the delete, so the returned rows are read after the
                // change. If the delete throws, this step is skipped.
                contentData.GridData = criteriaDataSource.LoadGridData(request);

            }, expStatus);

            if (expStatus.Success)
            {
                responseDO.Error = false;
                responseDO.Data = contentData;
            }
            else
            {
                responseDO.Error = true;
                responseDO.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { expStatus.Message });
            }

            return responseDO;
        }
    }
}
