/*
 * Saves a patient ADT combo filter as a named view for a user and returns that user's refreshed
 * list of view headers. Everything runs inside DMExceptionMgr.Process. The filter arrives as JSON,
 * is deserialized into a PatientADTFilterConfigDO and saved through FilterMgr under the PatientADT
 * function type, and then the headers are reloaded. The command is not checked. On failure, Error
 * is set and the data is replaced by a failure label.
 */
using System;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.PatientServerUIService
{
    public class SaveAsComboFilterConfigHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;

            string userID;
            PatientADTFilterConfigDO config = new PatientADTFilterConfigDO();
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // Parameters are read at positions 1, 2, 4 and 5; positions 0 and 3 are not used.
                // A missing position throws inside the wrapper.
                userID = request.Parameters[1].Value;
                string variant = request.Parameters[2].Value;
                string viewName = request.Parameters[4].Value;
                // Convert.ToBoolean accepts "true" or "false" in any letter case and turns null
                // into false; any other text throws.
                bool isOverWrite = Convert.ToBoolean(request.Parameters[5].Value);
                JavaScriptSerializer ser = new JavaScriptSerializer();
                config = ser.Deserialize<PatientADTFilterConfigDO>(variant);
                IFilterMgr mgr = new FilterMgr();
                // The overwrite flag is passed to SaveMyView with the view name, so saving under
                // an existing name depends on it.
                mgr.SaveMyView<PatientADTFilterConfigDO>(viewName, userID, FilterMgr.FilterFunctonType.PatientADT.ToString(), config, isOverWrite);
                MyViewHeader[] viewHeaders = mgr.LoadViewHeaders(userID, FilterMgr.FilterFunctonType.PatientADT.ToString());
                response.Data = viewHeaders;
            }, status);

            // On success Error is never assigned here, so it keeps the ResponseDO default.
            if (!status.Success)
            {
                response.Error = true;
                response.Data = TemplateService.LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }

            return response;
        }
    }
}
