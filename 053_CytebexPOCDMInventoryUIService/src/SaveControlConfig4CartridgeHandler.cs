/*
 * Stores a user's column layout for the cartridge grid and writes an audit entry when the save
 * succeeds. The layout starts from the default control definition for lot QC enabled or disabled
 * and takes its columns from the client's JSON. It is saved through the UI config manager, which
 * comes from the common object factory. Process writes the audit trail only after the wrapped work
 * ends without an exception, so a failed save leaves no audit record.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.Framework;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.InventoryManagement;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class SaveControlConfig4CartridgeHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();

            ExceptionStatusDO exceptionResult = new ExceptionStatusDO();
            IAuditTrailMgr auditTrailMgr = new AuditTrailMgr();

            DMExceptionMgr.Process
            (
                delegate
                {
                    _SaveControlConfig4Cartridge(request, response);
                },
                exceptionResult
            );

            if (exceptionResult.Success)
            {
                response.Error = false;

                // Log a ModifyConfigTable event for the cartridge grid under the current user,
                // with empty detail text.
                auditTrailMgr.SaveAuditTrail(
                    AuditTrailFunctionType.ConfigTable,
                    AuditTrailEventName.ModifyConfigTable,
                    false,
                    userID: UserRoleMgr.GetCurrentLoginUserID(),
                    objectID: InventoryLabelConstants.InventoryCartridgejqGrid,
                    objectName: InventoryLabelConstants.InventoryCartridgejqGrid,
                    detail: "");
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exceptionResult.Message });
            }

            return response;
        }

        private void _SaveControlConfig4Cartridge(RequestDO request, ResponseDO response)
        {
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;

            // Parameters by position: 0 is the view name, 1 the column JSON and 2 the device
            // model.
            string viewName = request.Parameters[0].Value;
            string grideControlConfigInJSON = request.Parameters[1].Value;
            string deviceModel = request.Parameters[2].Value;

            // This is the config key the layout is stored under, and it uses the same QC test as
            // the default definition chosen below.
            string viewNameByLotQC = InventoryMgr.IsCartridgeLotQCEnabled(deviceModel) ? "CartridgeLotQCEnabledColControlConfig" : "CartridgeLotQCDisabledColControlConfig";

            IUIConfigMgr postProcessConfigMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);

            UIControlDO uiControlDO;

            if (InventoryMgr.IsCartridgeLotQCEnabled(deviceModel))
            {
               uiControlDO = CartridgeLotQCEnabledColControlDef.CreateDefaultControlDO();
            }
            else
            {
                uiControlDO = CartridgeLotColControlDef.CreateDefaultControlDO();
            }
            

            JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
            GridControlDO.ColumnDO[] gridControlDOColumnArray = javaScriptSerializer.Deserialize<GridControlDO.ColumnDO[]>(grideControlConfigInJSON);
            // The default control and the client's columns both go to ResetColumnWidth. Its result
            // replaces the default column list before the save.
            uiControlDO.gridControlDO.ColumnList = postProcessConfigMgr.ResetColumnWidth(uiControlDO, gridControlDOColumnArray);
            postProcessConfigMgr.SaveControlConfig(viewNameByLotQC, viewName, uiControlDO);

            // The saved control object goes back to the client as the response data.
            response.Data = uiControlDO;
            
        }
    }
}
