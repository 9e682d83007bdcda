/*
 * Marks one competency profile as the organization default and returns the validation result with
 * the reloaded profile grid. The profile ID is parsed before the exception wrapper. The set and
 * the grid load then share one data source. On failure the response data is swapped for a
 * formatted failure label.
 */
using System.Linq;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class UpdateOrganizationDefaultHandler : BaseHandler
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
        

            string txtprofileId = request.Parameters.Where(n => n.Name == CommomPageParameters.OCM.ProfileID).FirstOrDefault().Value;

            // A non-numeric value such as "12a" makes long.Parse throw here, outside
            // DMExceptionMgr.Process.
            long profileId = long.Parse(txtprofileId);
            ds = new CompetencyProfileDataSource();

            DMExceptionMgr.Process(() =>
            {
                contentData.ValidationResult = ds.SetOrganizationDefault(userId, profileId);
                contentData.GridData = ds.LoadGridData(request);
                // response.Data is set inside the block, so success needs no later assignment.
                // Error is left as CreateResponseDO set it.
                response.Data = contentData;
            }, expStatus);

            if (!expStatus.Success)
            {
                response.Error = true;

                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { expStatus.Message }); ;
            }
            return response;
        }
    }
}
