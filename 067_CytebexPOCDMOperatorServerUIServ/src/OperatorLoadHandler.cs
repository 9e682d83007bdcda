/*
 * Handles the initial operator screen load. It gathers the user's filter settings, view headers,
 * control configuration and labels. It then fills the grid either from the default query or from a
 * user-defined view, and fetches detail for the first row. All of that runs inside
 * DMExceptionMgr.Process, which records any failure in a status object. Afterwards the response
 * carries either the filled container, or a failure message with Error set.
 */
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using System.Linq;
using Framework = Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorLoadHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            var response = CreateResponseDO(request);
            var processStatus = new Cytebex.POC.Framework.ExceptionStatusDO();
            var dataSource = new OperatorDataSource();
            var dataContainer = new OperatorContentData();
            // The parameter at position 3 is taken as the user id, so the request needs at least
            // four parameters. This read happens before the guarded block, so a shorter list fails
            // outside its error handling.
            var userId = request.Parameters[3].Value;

            DMExceptionMgr.Process(() =>
            {
                IFilterMgr filterMgr = new FilterMgr();
                dataContainer.FilterConfigDO = filterMgr.LoadFilterConfig<OperatorRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.UserConfig.ToString(), false);
                dataContainer.FilterViewConfigDO = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.UserConfig.ToString());

                var name = "OperatorControlConfig";
                dataContainer.ConfigData = OperatorConfig.LoadControlConfig(name, userId);

                var toolTipDic = SvgMgr.LoadLabels();
                dataContainer.Labels = toolTipDic;
                string funcType = null;
                var param = request.Parameters.Where(c => c.Name == OperatorConstant.Param_FuncType).FirstOrDefault();
                if (param != null)
                {
                    funcType = param.Value;
                }
                string viewName = null;
                var paramName = request.Parameters.Where(c => c.Name == OperatorConstant.Param_Name).FirstOrDefault();
                if (paramName != null)
                {
                    viewName = paramName.Value;
                }
                // The default grid load runs only when neither the function type nor the view name
                // parameter is present. Either one alone routes to the user-defined load, which
                // also receives the container.
                if (funcType == null && viewName == null)
                {
                    dataContainer.gridData = dataSource.LoadGridData(request);
                }
                else
                {
                    dataContainer.gridData = dataSource.LoadUserDefinedGridData(userId, funcType, viewName, dataContainer);
                }

                //to load first oparator detail
                if (dataContainer.gridData != null && dataContainer.gridData.Count > 0)
                {
                    // Detail is fetched for the first row only, by its numeric PKID; a null or
                    // empty grid leaves DetailItem unset.
                    var operatorPKID = dataContainer.gridData.First().OperatorPKID;
                    var ds = new OperatorDetailDataSource();
                    response.DetailItem = ds.GetOperatorDetailData(operatorPKID);
                }

            }, processStatus);

            // Success is read after the lambda has run. On failure the partly filled container is
            // dropped, and Data holds the parameterized failure label built from the status
            // message.
            if (processStatus.Success)
            {
                response.Data = dataContainer;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { processStatus.Message });
            }
            return response;
        }
    }
}
