/*
 * Handles a request to add a competency profile. It reads the user ID and the JSON ProfileDTO
 * parameter, saves the profile and reloads the grid, all inside DMExceptionMgr.Process. It answers
 * with the validation result and grid data, or with an error label carrying the exception message.
 */
using System.Linq;
using System.Web.Script.Serialization;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.OCMServerUIService
{
    /// <summary>
    /// AddCompetencyProfile: saves the new profile sent as ProfileDTO, then reloads the grid.
    /// </summary>
    public class AddProfileHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO expStatus = new ExceptionStatusDO();
            ActionValidationContentData<CompetencyProfileDTO> contentData = new ActionValidationContentData<CompetencyProfileDTO>();

            // A request with no UserId parameter saves with an empty user ID instead of failing.
            string userId = string.Empty;
            CommandParameterDO useridParam = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
            if (useridParam != null) userId = useridParam.Value;

            CompetencyProfileDataSource ds = new CompetencyProfileDataSource();

            DMExceptionMgr.Process(() =>
            {
                // If the ProfileDTO parameter is absent, FirstOrDefault gives null and reading
                // Value throws inside Process, so the request ends in the error branch.
                string data = request.Parameters.Where(n => n.Name == CommomPageParameters.OCM.ProfileDTO).FirstOrDefault().Value;
                CompetencyProfileDetailDTO entity = new JavaScriptSerializer().Deserialize<CompetencyProfileDetailDTO>(data);
                contentData.ValidationResult = ds.SaveCompetencyProfile(userId, entity);
                // The grid is reloaded in the same step, so the client gets the validation result
                // and the current rows in one response.
                contentData.GridData = ds.LoadGridData(request);
            }, expStatus);

            // The outcome is read from expStatus, not from a thrown exception; on failure Data
            // holds the message label instead of content data.
            if (expStatus.Success)
            {
                response.Error = false;
                response.Data = contentData;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { expStatus.Message });
            }

            return response;
        }
    }
}
