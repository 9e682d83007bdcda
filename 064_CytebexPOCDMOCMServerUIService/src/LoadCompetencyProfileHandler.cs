/*
 * Builds the opening content for the competency profile page in the same shape as the criteria
 * page, all on one ProfileContentData. That content is the filter configuration and view headers
 * for the CompetencyProfile function type, the control configuration, the grid rows, the first
 * row's detail and the editor's static content. Process runs the load inside
 * DMExceptionMgr.Process and sets Error from the resulting status. When loading failed, Data is
 * replaced with a failure label.
 */
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Linq;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public  class LoadCompetencyProfileHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO expStatus = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                _LoadCompetencyProfile(request, response);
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
        private void _LoadCompetencyProfile(RequestDO request, ResponseDO response)
        {
            ProfileContentData contentData = new ProfileContentData();
            CompetencyProfileDataSource dataSource = new CompetencyProfileDataSource();
            // A missing user id becomes an empty string, which is still used for the filter and
            // configuration lookups.
            string userId = string.Empty;
            var userIdPar = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
            if (userIdPar != null)
            {
                userId = userIdPar.Value;
            }

            IFilterMgr filterMgr = new FilterMgr();
            contentData.FilterConfigDO = filterMgr.LoadFilterConfig<CompetencyProfileFilterConfigDO>(userId, FilterMgr.FilterFunctonType.CompetencyProfile.ToString(), false);
            contentData.FilterViewConfigDO = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.CompetencyProfile.ToString());
            string controlConfigName = "CompetencyProfileControlConfig";
            contentData.ConfigData = CompetencyProfileConfig.LoadControlConfig(controlConfigName, userId);

            string funcType = null;
            string name = null;

            var funcTypePara = request.Parameters.FirstOrDefault(c => c.Name == "FuncType");
            if (funcTypePara != null)
                funcType = funcTypePara.Value;
            var namePara = request.Parameters.FirstOrDefault(c => c.Name == "Name");
            if (namePara != null)
                name =  namePara.Value;

            // The default grid is used only when neither FuncType nor Name is supplied. Either one
            // on its own, such as FuncType without Name, routes to the user-defined load with the
            // other passed as null.
            if (funcType == null && name == null)
                contentData.GridData = dataSource.LoadGridData(request);
            else
            {
                contentData.GridData = dataSource.LoadUserDefinedGridData(userId, funcType, name, contentData);
            }

            // DetailItem is filled only when at least one row exists, using the first row's ID.
            if (contentData.GridData.Count > 0)
            {
                var profile = contentData.GridData.First();
                contentData.DetailItem = dataSource.GetDetailsById(profile.ID);
            }
            // The editor's static content is loaded whatever the grid returns, so it is present
            // even when there are no rows.
            contentData.EditorStaticContent = dataSource.GetEditorStaticContent();
            response.Data = contentData;
        }
    }
}
