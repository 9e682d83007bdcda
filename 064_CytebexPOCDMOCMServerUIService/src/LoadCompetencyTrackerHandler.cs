/*
 * Builds the content for the competency tracker page: the user's filter config, saved view
 * headers, control config, grid rows and a detail item for the first row. Process wraps
 * _LoadCompetencyTracker in DMExceptionMgr.Process and changes the response only when an exception
 * was recorded. Otherwise the worker fills the response itself, including its own early error for
 * a bad device model id. The grid comes from the request's default query, or from a user-defined
 * filter when FuncType or Name is sent.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Linq;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class LoadCompetencyTrackerHandler:BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();

            DMExceptionMgr.Process(()=>
            {
                _LoadCompetencyTracker(request, response);
            }
            , exceptionStatus);

            // Only failure is handled here. On success the worker has already set Error and Data,
            // and this includes the device-model validation path, which returns without throwing.
            if (!exceptionStatus.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionStatus.Message });
            }

            return response;
        }

        /// <summary>
        /// Writes into response instead of returning a value, so each exit path must set both Error
        /// and Data itself.
        /// </summary>
        private void _LoadCompetencyTracker(RequestDO request, ResponseDO response)
        {
            TrackerContentData contentData = new TrackerContentData();
            CompetencyTrackerDataSource dataSource = new CompetencyTrackerDataSource();
            string userId = string.Empty;
            CommandParameterDO cmdParamDO = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
            if (cmdParamDO != null)
            {
                userId = cmdParamDO.Value;
            }

            long deviceModelID = 0;
            CommandParameterDO modelIDParam = request.Parameters.Where(n => n.Name == CommomPageParameters.DeviceModelID).FirstOrDefault();
            // If DeviceModelID is present but not a whole number, such as "abc", the request ends
            // with InvalidDeviceModelID before any filter or grid loading. If the parameter is
            // absent, the id stays 0 and loading continues.
            if (modelIDParam!=null)
            {
                if (!long.TryParse(modelIDParam.Value,out deviceModelID))
                {
                    response.Error = true;
                    response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { CommonBusinessLabel.InvalidDeviceModelID });
                    return;   
                }
            }
            
            IFilterMgr filterMgr = new FilterMgr();
            // The filter config and the view headers are requested under different function-type
            // names: CompetencyTracker here and TrackerView below.
            contentData.FilterConfigDO = filterMgr.LoadFilterConfig<CompetencyTrackerFilterConfigDO>(userId, FilterMgr.FilterFunctonType.CompetencyTracker.ToString(), false);

            contentData.FilterViewConfigDO = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.TrackerView.ToString());

            string moduleName = "CompetencyTrackerControlConfig";
            // The control config is looked up by the fixed module name
            // "CompetencyTrackerControlConfig" for this user.
            contentData.ConfigData = CompetencyTrackerConfig.LoadControlConfig(moduleName, userId);

            string funcType = null, filterName = null;
            CommandParameterDO param = request.Parameters.Where(c => c.Name == "FuncType").FirstOrDefault();
            if (param != null)
            {
                funcType = param.Value;
            }
            param = request.Parameters.Where(c => c.Name == "Name").FirstOrDefault();
            if (param != null)
            {
                filterName = param.Value;
            }

            // The default grid query is used only when neither FuncType nor Name was sent. If
            // either is present, LoadUserDefinedGridData receives both, with the missing one as
            // null, plus contentData.
            if (funcType == null && filterName == null)
            {
                contentData.GridData = dataSource.LoadGridData(request);
            }
            else
            {
                contentData.GridData = dataSource.LoadUserDefinedGridData(userId, funcType, filterName, contentData);
            }

            // The detail panel is filled only when the grid has rows; it uses the ID of the first
            // row, and an empty grid leaves DetailItem unset.
            if (contentData.GridData.Count > 0)
            {
                var firstTracker = contentData.GridData.First();
                contentData.DetailItem = dataSource.GetOprCompetencyStatusById(firstTracker.ID);
            }

            // CloseDb follows the last use of dataSource, so the detail lookup above must stay
            // before it.
            dataSource.CloseDb();
            response.Error = false;
            response.Data = contentData;
        }
    }
}
