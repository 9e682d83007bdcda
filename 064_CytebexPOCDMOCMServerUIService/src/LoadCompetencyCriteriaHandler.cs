/*
 * Builds the opening content for the competency criteria page and packs it into one
 * CriteriaContentData on the response. That content is the user's saved filter configuration and
 * view headers, the control configuration, the grid rows, the first row's detail and the criteria
 * editor content. Process wraps the loading in DMExceptionMgr.Process and only sets Error
 * afterwards. On success the Data written by _LoadCompetencyCriteria stays in place; on failure it
 * is replaced by a failure label. Where the grid rows come from depends on whether the request
 * carries a FuncType or a Name parameter.
 */
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Linq;


namespace Cytebex.POC.DM.OCMServerUIService
{
    public class  LoadCompetencyCriteriaHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO expStatus = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
                {
                    _LoadCompetencyCriteria(request, response);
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

        private void _LoadCompetencyCriteria(RequestDO request, ResponseDO response)
        {
            CriteriaContentData contentData = new CriteriaContentData();
            CompetencyCriteriaDataSource dataSource = new CompetencyCriteriaDataSource();
            string userId = string.Empty;
            var userIdPar = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
            if (userIdPar != null)
            {
                userId = userIdPar.Value;
            }

            // Without a DeviceModelID parameter, the editor content is built for
            // OCMCommonMgr.DefaultDeviceModelId.
            long deviceModelId = 0;
            var devIdPar = request.Parameters.Where(n => n.Name == CommomPageParameters.DeviceModelID).FirstOrDefault();
            if (devIdPar != null)
            {
                deviceModelId = long.Parse(devIdPar.Value);
            }
            else
            {
                deviceModelId = OCMCommonMgr.DefaultDeviceModelId;
            }


            IFilterMgr filterMgr = new FilterMgr();
            contentData.FilterConfigDO = filterMgr.LoadFilterConfig<CompetencyCriteriaFilterConfigDO>(userId, FilterMgr.FilterFunctonType.CompetencyCriteria.ToString(), false);
            contentData.FilterViewConfigDO = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.CompetencyCriteria.ToString());
            string controlConfigName = "CompetencyCriteriaControlConfig";
            contentData.ConfigData = CompetencyCriteriaConfig.LoadControlConfig(controlConfigName, userId);

            string funcType = null;
            string name = null;

            var funcTypePara = request.Parameters.FirstOrDefault(c => c.Name == "FuncType");
            if (funcTypePara != null)
                funcType = funcTypePara.Value;
            var namePara = request.Parameters.FirstOrDefault(c => c.Name == "Name");
            if (namePara != null)
                name = namePara.Value;

            // The default grid is used only when both FuncType and Name are absent. For example,
            // Name "A" with no FuncType takes the user-defined branch with funcType set to null.
            if (funcType == null && name == null)
                contentData.GridData = dataSource.LoadGridData(request);
            else
            {
                // By the time contentData is handed to this call, it already holds the filter and
                // control configuration.
                contentData.GridData = _LoadUserDefinedGridData(userId, funcType, name, contentData);
            }

            // Detail is fetched only for the first row, so an empty grid leaves DetailItem unset.
            if (contentData.GridData.Count > 0)
            {
                var firstDTO = contentData.GridData.First();
                contentData.DetailItem = dataSource.GetDetailsById(firstDTO.ID);
            }
            CriteriaEditorContentData editorContentData = new CriteriaEditorContentData();
            // GetEditorContent fills the editor content object in place before it is attached.
            dataSource.GetEditorContent(editorContentData, deviceModelId);
            contentData.CriteriaEditorContentData = editorContentData;
            response.Data = contentData;
        }

        /// <summary>
        /// Creates its own CompetencyCriteriaDataSource instead of reusing the one in
        /// _LoadCompetencyCriteria, and returns the user-defined rows unchanged.
        /// </summary>
        private List<CompetencyCriteriaDTO> _LoadUserDefinedGridData(string userId, string FuncType, string Name, CriteriaContentData contentData)
        {
            CompetencyCriteriaDataSource userFilterdataSource = new CompetencyCriteriaDataSource();
            List<CompetencyCriteriaDTO> list = userFilterdataSource.GetUserDefinedGridData(userId, FuncType, Name, contentData);
            return list;
        }
    }
}
