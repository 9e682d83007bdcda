/*
 * Builds the profile assignment page. Inside DMExceptionMgr.Process it reads the optional UserID,
 * FuncType and Name parameters and fills a ProfileAssignmentPageDTO with the user's filter
 * configuration, view headers and column control config. It then loads the grid rows through
 * ProfileAssignmentDS. The handler never sets response.Data itself on success; it passes both
 * dataContainer and response to the grid load call. On failure the response is flagged and Data
 * becomes a failure label.
 */
using System;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;

namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class LoadAssignmentPageHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO retStatus = new ExceptionStatusDO();

            ProfileAssignmentPageDTO dataContainer = new ProfileAssignmentPageDTO();           

            DMExceptionMgr.Process(() =>
            {
                ProfileAssignmentDS ds = new ProfileAssignmentDS();
                IFilterMgr filterMgr = new FilterMgr();

                CommandParameterDO userIDParameter = request.Parameters.Where(c => c.Name == 
                    Constants.request_UserID).FirstOrDefault();
                // Each absent parameter becomes null rather than an empty string, because the null
                // checks below choose the grid loading path.
                String userID = userIDParameter != null ? userIDParameter.Value : null;

                CommandParameterDO funcTypeParameter = request.Parameters.Where(c => c.Name == 
                    Constants.request_FuncType).FirstOrDefault();
                String funcType = funcTypeParameter != null ? funcTypeParameter.Value : null;

                CommandParameterDO nameParameter = request.Parameters.Where(c => c.Name == 
                    Constants.request_Name).FirstOrDefault();
                String name = nameParameter != null ? nameParameter.Value : null;
                
                dataContainer.filterConfigDO = filterMgr.LoadFilterConfig
                    <ProfileAssignmentFilterConfigDO>(userID, FilterMgr.FilterFunctonType.ProfileAssignment
                    .ToString(), false);
                dataContainer.FilterViewConfigDO = filterMgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType
                    .ProfileAssignment.ToString());

                String controlConfigModule = "ProfileAssignmentControlConfig";
                dataContainer.ConfigData = ProfileAssignmentColumnConfig.LoadControlConfig(controlConfigModule, userID);

                // The default grid load runs only when both FuncType and Name are absent. If
                // either is present, for example FuncType alone, the user-defined load runs with
                // the other passed as null.
                if (funcType == null && name == null)
                    ds.LoadGridData(request, dataContainer, response);
                else
                    ds.LoadUserDefinedGridData(userID, funcType, name, dataContainer, response);  
            }, retStatus);

            if (!retStatus.Success)
            {
                response.Error=true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { retStatus.Message });
            }
            return response;
        }
    }
}
