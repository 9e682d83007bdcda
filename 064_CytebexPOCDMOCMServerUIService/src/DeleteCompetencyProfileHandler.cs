/*
 * Deletes a competency profile for the requesting user and returns the delete's validation result
 * together with a reloaded grid. The user and profile ids are read from named request parameters.
 * The delete and the reload then run together inside DMExceptionMgr.Process. Its status object
 * decides whether the response carries the content data or a formatted failure label.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Linq;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class DeleteCompetencyProfileHandler:BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO responseDO = CreateResponseDO(request);

            ExceptionStatusDO exceptionStatusDO = new ExceptionStatusDO();
            var contentData = new ActionValidationContentData<CompetencyProfileDTO>();
            CommandParameterDO cmdParamDO;

            //Get UserID
            string userId = string.Empty;
            // A missing UserId parameter does not stop the request; userId stays empty and is
            // passed to DeleteProfile as it is.
            cmdParamDO = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
            if (cmdParamDO != null)
            {
                userId = cmdParamDO.Value;
            }

            //Get Profile ID
            long ProfileId = 0;
            cmdParamDO = request.Parameters.Where(n => n.Name == CommomPageParameters.OCM.ProfileID).FirstOrDefault();
            if (cmdParamDO != null)
            {
                // Without a ProfileID parameter the id stays 0, and that value is what
                // DeleteProfile receives.
                ProfileId = long.Parse(cmdParamDO.Value);
            }

            DMExceptionMgr.Process(() =>
            {
                var dataSource = new CompetencyProfileDataSource();

                contentData.ValidationResult = dataSource.DeleteProfile(userId, ProfileId);

                // The grid is read on the same data source after DeleteProfile has run, so the
                // returned rows are loaded once the delete is done.
                contentData.GridData = dataSource.LoadGridData(request);

            }, exceptionStatusDO);

            if (exceptionStatusDO.Success)
            {
                responseDO.Error = false;
                responseDO.Data = contentData;
            }
            else
            {
                responseDO.Error = true;
                // On failure the validation result and grid are dropped; only the exception
                // message, formatted into the failure label, is returned.
                responseDO.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionStatusDO.Message });
            }

            return responseDO;
        }
    }
}
