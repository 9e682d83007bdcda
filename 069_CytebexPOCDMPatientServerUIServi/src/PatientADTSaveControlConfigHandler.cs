/*
 * Saves a user's grid column widths for the patient ADT control. The stored config for that user
 * is loaded, the column array sent as JSON is applied by ResetColumnWidth, and the updated config
 * is saved and returned as the response data. Process reads the user ID and the JSON from the
 * first two parameters; other commands get only the echoed request fields.
 */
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
    public class PatientADTSaveControlConfigHandler : BaseHandler
    {

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;
            if (request.Command == PatientUICommand.SaveControlConfig.ToString())
            {
                PatientDTO patient = new PatientDTO();
                // The control key is fixed, so the load and the save address the same per-user
                // config.
                string controlType = "PatientADTControlConfig";
                string userID = request.Parameters[0].Value;
                string columnDO = request.Parameters[1].Value;
                response.Data = _saveControlConfig(controlType, userID, columnDO);
            }
            return response;
        }


        private UIControlDO _saveControlConfig(string controlType, string userID, string columnDO)
        {
            IUIConfigMgr uiMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);
            // The load must come first: ResetColumnWidth works from this stored config, and its
            // result replaces the grid's column list before the save.
            UIControlDO result = uiMgr.LoadControlConfig<UIControlDO>(controlType, userID);
            JavaScriptSerializer ser = new JavaScriptSerializer();
            // The string must be a JSON array of ColumnDO objects; malformed JSON makes
            // Deserialize throw, and nothing in this handler catches it.
            GridControlDO.ColumnDO[] columnDOs = ser.Deserialize<GridControlDO.ColumnDO[]>(columnDO);
            result.gridControlDO.ColumnList = uiMgr.ResetColumnWidth(result, columnDOs);
            uiMgr.SaveControlConfig(controlType, userID, result);
            return result;
        }


    }
}
