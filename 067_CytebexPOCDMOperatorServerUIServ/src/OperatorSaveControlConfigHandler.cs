/*
 * Saves the operator grid's column configuration and audits the change. The saved
 * "OperatorControlConfig" configuration for the given grid is loaded, and the posted JSON column
 * list is applied through ResetColumnWidth. The result is saved back and returned as the response
 * data. The audit trail entry is written only after the save succeeds, using the object name that
 * the save step stored in a field.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.UserServerUIService;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class OperatorSaveControlConfigHandler:BaseHandler
    {
        /// <summary>
        /// Set inside _saveControlConfig and read by Process afterwards, so it only holds a value
        /// after a successful save.
        /// </summary>
        string _ObjectName;

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO esDO = new ExceptionStatusDO();
            IAuditTrailMgr mgr = new AuditTrailMgr();
            DMExceptionMgr.Process(
                ()=>
            {
                _saveControlConfig(request, response);
            },
            esDO);
            if(esDO.Success)
            {
                response.Error = false;
                // The audit call sits outside the DMExceptionMgr lambda, so an error while writing
                // the audit entry is not turned into the failure response.
                mgr.SaveAuditTrail(AuditTrailFunctionType.Operator, AuditTrailEventName.Operator_Modified, false, UserRoleMgr.GetCurrentLoginUserID(), null, _ObjectName,string.Empty);
            }
            else
            {
                response.Error = true;
                response.Data = OperatorLabelConst.Msg_UnsupportedCommandOrFailedToLoadData;
            }
            return response;
        }

        UIControlDO _saveControlConfig(RequestDO request, ResponseDO response)
        {
            string configName = "OperatorControlConfig";
            // Parameter 0 is the grid ID, and parameter 1 is a JSON array of ColumnDO objects
            // describing the selected columns.
            string gridId=request.Parameters[0].Value;
            string configObj=request.Parameters[1].Value;
            IUIConfigMgr service =(IUIConfigMgr) CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);
            UIControlDO control = service.LoadControlConfig<UIControlDO>(configName, gridId);
            JavaScriptSerializer jszer = new JavaScriptSerializer();
            GridControlDO.ColumnDO[] selectedColumns = jszer.Deserialize<GridControlDO.ColumnDO[]>(configObj);
            // The column list is replaced with ResetColumnWidth's result before saving, so the
            // stored configuration reflects the posted selection.
            control.gridControlDO.ColumnList= service.ResetColumnWidth(control, selectedColumns);
            service.SaveControlConfig(configName, gridId, control);
            response.Data = control;
            _ObjectName = "Operators jqGrid";
            return control;
        }
    }
}
