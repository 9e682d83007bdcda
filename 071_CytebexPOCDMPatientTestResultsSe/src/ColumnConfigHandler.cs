/*
 * Saves and loads a user's column layout for the patient test results grid, through the
 * IUIConfigMgr that CommonObjectFactory creates. Every Execute call goes to the save path whatever
 * the command, and the layout is stored under the fixed type PatientTestResultControlConfig. The
 * static LoadControlConfig reads a layout by type and user, and stores a default layout when none
 * is found.
 */
using Cytebex.POC.DM.ExceptionManagement;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.PatientTestResultsServerUIService
{
    public class ColumnConfigHandler:ICmdExecuter
    {
        #region Private Members
        private ExceptionStatusDO _saveControlConfigHandler(RequestDO request, ResponseDO response)
        {
            var statusDO = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                string type =  "PatientTestResultControlConfig";
                // Parameter 1 is the user ID and parameter 2 is a JSON array of column definitions
                // from the client.
                string userID = request.Parameters[1].Value;
                string columns = request.Parameters[2].Value;

                IUIConfigMgr mgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);
                var jsSerializer = new JavaScriptSerializer();
                GridControlDO.ColumnDO[] columnArray = jsSerializer.Deserialize<GridControlDO.ColumnDO[]>(columns);

                //Create default control DO first
                PatientResultColumnControlDef controlDef = new PatientResultColumnControlDef();
                // Saving always starts from the default control, so only the column list comes
                // from the client; every other setting goes back to its default on each save.
                var controlDO = controlDef.CreateDefaultControlDO();

                //replace column related part with the current state
                controlDO.gridControlDO.ColumnList = mgr.ResetColumnWidth(controlDO, columnArray);

                mgr.SaveControlConfig(type, userID, controlDO);
                // The control that was just saved is returned as the response data.
                response.Data = controlDO;
            },
            statusDO);

            return statusDO;
        }

        #endregion

        #region Static Members
        /// <summary>
        /// Loads column related config for view3, which control user's personlized UI and controls
        /// </summary>
        /// <param name="controlType"></param>
        /// <param name="userID"></param>
        /// <returns></returns>        
        public static UIControlDO LoadControlConfig(string controlType, string userID)
        {
            var statusDO = new ExceptionStatusDO();

            return DMExceptionMgr.Process<UIControlDO>( () =>
            {
                IUIConfigMgr mgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);
                UIControlDO controlDO = mgr.LoadControlConfig<UIControlDO>(controlType, userID);

                //Return with default control when no entry in the db is found
                if (controlDO == null)
                {
                    PatientResultColumnControlDef controlDef =
                        new PatientResultColumnControlDef();
                    controlDO = controlDef.CreateDefaultControlDO();
                    // The default is stored right away, so later loads for the same type and user
                    // find a saved entry instead of building it again.
                    mgr.SaveControlConfig(controlType, userID, controlDO);
                }

                return controlDO;
            },
            statusDO);

        }

        #endregion

        #region ICmdExecuter Members

        ResponseDO ICmdExecuter.Execute(RequestDO request)
        {
            ResponseDO response = new ResponseDO
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command
            };

            // There is no command switch here; any command routed to this handler saves the column
            // config.
            ExceptionStatusDO statusDO = _saveControlConfigHandler(request, response);

            if (!statusDO.Success)
            {
                response.Error = true;
                response.Data = statusDO.Message;
            }

            return response;
        }

        #endregion
    }
}
