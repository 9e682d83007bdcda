/*
 * Handles a request for the data needed to add an analyte LOINC entry by handing the response to
 * DataCodeDS.Load4AddAnalyteLOINC, which fills it. No request parameters are read. The call runs
 * inside DMExceptionMgr.Process; when its status reports failure, Error is set and Data becomes a
 * parameterized failure message.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SysInfoUIService
{
    public class Load4AddAnalyteLOINCHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = base.CreateResponseDO(request);
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                _Load4AddAnalyteLOINC(request, response);
                return;
            }, exceptionStatus);
            if (exceptionStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionStatus.Message });
            }
            return response;
        }
        private void _Load4AddAnalyteLOINC(RequestDO request, ResponseDO response)
        {
            DataCodeDS ds = new DataCodeDS();
            // The data source writes its result into response itself, and nothing is returned
            // here.
            ds.Load4AddAnalyteLOINC(response);
        }
    }
}
