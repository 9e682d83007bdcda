/*
 * Updates a competency profile from JSON and returns the validation result with the reloaded
 * profile grid. Process creates the data source in the ds field, and both _UpdateCompetencyProfile
 * and the grid load use that same instance, with the update first. Success returns the combined
 * content, and failure returns a formatted failure label instead.
 */
using System.Linq;
using System.Web.Script.Serialization;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class UpdateCompetencyProfileHandler : BaseHandler
    {
        private AuditTrailFunctionType _FunctionType;
        private CompetencyProfileDataSource ds;

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO expStatus = new ExceptionStatusDO();
            ActionValidationContentData<CompetencyProfileDTO> contentData = new ActionValidationContentData<CompetencyProfileDTO>();


            string userId = string.Empty;
            CommandParameterDO useridParam = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
            if (useridParam != null) userId = useridParam.Value;

            // ProfileDTO must be present; a missing parameter throws here, before the exception
            // wrapper.
            string data = request.Parameters.Where(n => n.Name == CommomPageParameters.OCM.ProfileDTO).FirstOrDefault().Value;
            ds = new CompetencyProfileDataSource();


            DMExceptionMgr.Process(() =>
            {
                contentData.ValidationResult = _UpdateCompetencyProfile(userId, data);
                contentData.GridData = ds.LoadGridData(request);
            }, expStatus);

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

        /// <summary>
        /// Turns the JSON into a profile detail DTO with JavaScriptSerializer and passes it, with
        /// the user ID, to the ds field, which Process must already have set.
        /// </summary>
        private ValidationResult _UpdateCompetencyProfile(string userId, string jsonObj)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            CompetencyProfileDetailDTO entity = serializer.Deserialize<CompetencyProfileDetailDTO>(jsonObj);
            return ds.UpdateCompetencyProfile(userId, entity);
        }

    }
}
