/*
 * Deletes one of the user's saved patient ADT filter views inside DMExceptionMgr.Process and
 * reports the outcome. Parameters[1] holds the user ID and Parameters[2] the view name, and the
 * view type is always PatientADTView.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;


namespace Cytebex.POC.DM.PatientServerUIService
{
    public class PatientADTDeleteFilterViewHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;

            ExceptionStatusDO exception = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate
            {
                string userID = request.Parameters[1].Value;
                string viewName = request.Parameters[2].Value;

                IFilterMgr filterMgr = new FilterMgr();

                string filterType = FilterMgr.FilterFunctonType.PatientADTView.ToString();

                filterMgr.DeleteMyView(viewName, userID, filterType);

                MyViewHeader[] viewHeaders = filterMgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.PatientADTView.ToString());

                response.Data = viewHeaders;

            }, exception);

            // On success the response carries the label key Msg_DeleteViewSuccess. When an
            // exception was recorded, the response is flagged as an error and carries the
            // localized failure message instead.
            if (exception.Success)
            {
                response.Data = "Msg_DeleteViewSuccess";
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exception.Message);
            }
            return response;
        }
    }
}
