/*
 * Returns the competency profiles linked to one criterion, identified by the ID request parameter.
 * The id is parsed inside the call wrapped by DMExceptionMgr.Process, so a parse failure is raised
 * there and not before it. The final status then decides between the profile list and a failure
 * label.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using System.Linq;

namespace Cytebex.POC.DM.OCMServerUIService
{

    public class  LoadCriteriaProfiles : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO expStatus = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                // A missing parameter or a null value leaves criteriaId at 0, which is still
                // passed to the lookup.
                long criteriaId = 0;
                var idPara = request.Parameters.Where(n => n.Name == CommomPageParameters.ID).FirstOrDefault();
                if (idPara != null && idPara.Value != null)
                {
                    criteriaId = long.Parse(idPara.Value);
                }
                _LoadProfilesByCriteriaID(response,criteriaId);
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

        private void _LoadProfilesByCriteriaID(ResponseDO response,long Id)
        {

            CompetencyCriteriaDataSource dataSource = new CompetencyCriteriaDataSource();
            IList<CompetencyProfileDTO> list = dataSource.LoadProfileByCriteriaID(Id);
            // Data is set to the profile list here. On failure, Process overwrites it with the
            // label.
            response.Data = list;
        }
    }
}
