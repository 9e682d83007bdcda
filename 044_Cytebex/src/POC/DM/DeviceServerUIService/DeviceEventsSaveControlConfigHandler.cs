/*
 * Saves a user's device events grid layout. A JSON array of columns arrives in the request and is
 * not stored as sent. A fresh default layout is built, and ResetColumnWidth on the config manager
 * merges the incoming columns into it. The merged layout is then saved under the fixed type name
 * and returned. Two exception-guarded blocks are nested. The inner one reports its own status, and
 * the outer one flags the response with that status message on failure.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TemplateService;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    /// <summary>
    /// DeviceEventsSaveControlConfigHandler handles web request for changing the device events tab GUI configuration save it
    /// </summary>
    public class DeviceEventsSaveControlConfigHandler : BaseHandler
    {
        /// <summary>
        /// Entry function to handle web request for saving DeviceEvents tab GUI configuration 
        /// </summary>
        /// <param name="request">web reqeust</param>
        /// <returns>a response with the saved control configuration</returns>
        public override ResponseDO Process(RequestDO request)
        {
            //create rsponse for the request
            ResponseDO response = this.CreateResponseDO(request);
            
            ExceptionStatusDO expStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate()
            {
                // The returned inner status replaces expStatus, so a failure the inner block
                // handled still reaches the check below.
                expStatus = _saveControlConfigHandler(request, response);

            }, expStatus);
            if (!expStatus.Success)
            {
                response.Error = true;
                response.Data = expStatus.Message;
            }
            return response;
        }

        /// <summary>
        /// Handle save control configuration request
        /// </summary>
        /// <param name="request">the web request</param>
        /// <param name="response">the web response</param>
        private ExceptionStatusDO _saveControlConfigHandler(RequestDO request, ResponseDO response)
        {
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(delegate()
            {
                string configTypeName = "DeviceEventsControlConfig";
                // By position, parameter 0 is the user name and parameter 1 is the JSON column
                // array.
                string userName = request.Parameters[0].Value;
                string controlConfigJson = request.Parameters[1].Value;

                IUIConfigMgr configMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);
                JavaScriptSerializer jsonSerializer = new JavaScriptSerializer();
                GridControlDO.ColumnDO[] columnList = jsonSerializer.Deserialize<GridControlDO.ColumnDO[]>(controlConfigJson);
                //need to reset all because now the column id may not match device fields
                UIControlDO controlConfig = DeviceEventsColControlDef.CreateDefaultControlDO(null);

                // Only the columns that ResetColumnWidth returns from the merge are kept,
                // replacing the default column list.
                controlConfig.gridControlDO.ColumnList = configMgr.ResetColumnWidth(controlConfig, columnList);

                configMgr.SaveControlConfig(configTypeName, userName, controlConfig);
                // Set only after saving succeeds. On an earlier failure Data stays unset here and
                // gets the error message from Process instead.
                response.Data = controlConfig;
            }, status);

            return status;
        }
    }
}
