/*
 * Adds a competency criterion: it reads the user id and a JSON criteria payload from the request
 * parameters, deserializes the payload and saves it through CompetencyCriteriaDataSource, then
 * reloads the grid so the client gets the validation result and the refreshed rows in one
 * response. The save and the reload both run inside DMExceptionMgr.Process, which records the
 * outcome in an ExceptionStatusDO. The response's Error flag and Data are set from that status
 * afterwards.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Linq;
using System.Web;


namespace Cytebex.POC.DM.OCMServerUIService
{
    public class AddCompetencyCriteriaHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            var responseDO = CreateResponseDO(request);
            ExceptionStatusDO expStatus = new ExceptionStatusDO();

            // If there is no user id parameter, userId stays an empty string, and that empty
            // string is still passed to the save.
            string userId = string.Empty;
            var userIdPar = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
            if (userIdPar != null)
            {
                userId = userIdPar.Value;
            }
            var data = request.Parameters.Where(n => n.Name == CommomPageParameters.OCM.CriteriaDTO).FirstOrDefault().Value;
            var contentData = new ActionValidationContentData<CompetencyCriteriaDTO>();
            ExceptionManagement.DMExceptionMgr.Process(() =>
            {
                contentData.ValidationResult = _AddCompetencyCriteria(userId, data);
                // This runs after the save, so the returned grid includes the newly added row. If
                // the save throws, the lambda stops and the grid is never loaded.
                contentData.GridData = _LoadGridData(request);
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

        private IList<CompetencyCriteriaDTO> _LoadGridData(RequestDO request)
        {
            CompetencyCriteriaDataSource dataSource = new CompetencyCriteriaDataSource();
            return dataSource.LoadGridData(request);
        }
        private ValidationResult _AddCompetencyCriteria(string userId, string jsonObj)
        {
            CompetencyCriteriaDataSource criteriaDataSource = new CompetencyCriteriaDataSource();
            JavaScriptSerializer jsSeri = new JavaScriptSerializer();
            // The JSON is mapped onto CompetencyCriteriaDetailDTO, while the grid rows are
            // CompetencyCriteriaDTO.
            CompetencyCriteriaDetailDTO criteriaDetail = jsSeri.Deserialize<CompetencyCriteriaDetailDTO>(jsonObj);
            return criteriaDataSource.SaveCompetencyCriteria(userId, criteriaDetail);
        }
    }
}
