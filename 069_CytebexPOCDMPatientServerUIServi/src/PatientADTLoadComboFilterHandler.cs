/*
 * Returns the user's saved patient ADT filter configuration and view headers in a
 * PatientADTFilterViewConfigDO. Both are loaded through FilterMgr for the PatientADT function type
 * inside DMExceptionMgr.Process; on failure, the response carries a localized error message
 * instead and Error is set.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;

namespace Cytebex.POC.DM.PatientServerUIService
{
    public class PatientADTLoadComboFilterHandler : BaseHandler
    {

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;
            PatientADTFilterViewConfigDO config = new PatientADTFilterViewConfigDO();
            ExceptionStatusDO status = new ExceptionStatusDO();

            DMExceptionMgr.Process(delegate
            {
                // The user ID is taken from parameter index 1, so callers must send at least two
                // parameters.
                string userID = request.Parameters[1].Value;
                IFilterMgr filterMgr = new FilterMgr();
                config.FilterConfigDO = filterMgr.LoadFilterConfig<PatientADTFilterConfigDO>(userID, FilterMgr.FilterFunctonType.PatientADT.ToString(), false);

                DataAccessor dataAccessor = new DataAccessor();

                // View headers are loaded after the filter configuration, so if that first load
                // throws, this line does not run.
                config.FilterViewConfigDO = filterMgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.PatientADT.ToString());

                return;
            }, status);
            if (status.Success)
            {
                response.Data = config;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }
            return response;
        }
    }
}
