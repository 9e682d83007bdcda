/*
 * Saves a user's grid column configuration for a control type selected by the request's Data
 * parameter. Every parameter lookup and the save itself run inside DMExceptionMgr.Process. An
 * exception raised anywhere in that block becomes a formatted failure message. A successful save
 * sets response.Data to the updated control configuration inside the private helper. The helper
 * loads the stored configuration, merges in the column widths sent by the client, and saves it
 * back.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System.Linq;

using System.Web.Script.Serialization;


namespace Cytebex.POC.DM.OCMServerUIService
{
    /// <summary>
    /// This class is used to Save the Control Configurations.
    /// it include functions to save all the specific control configs
    /// </summary>
    public class SaveControlConfigHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO exception = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                // The user id defaults to an empty string when the UserId parameter is absent, and
                // that value still keys the load and the save.
                string userId = string.Empty;
                var userIDRequest = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
                if (userIDRequest != null)
                {
                    userId = userIDRequest.Value;
                }

                // The GridCofigDO value is a JSON array of columns, consumed later by
                // _saveControlConfig.
                var colmodelDO = request.Parameters.Where(c => c.Name == CommomPageParameters.GridCofigDO).FirstOrDefault().Value;


                string specialType = string.Empty;
                var types = request.Parameters.Where(c => c.Name == CommomPageParameters.Data).FirstOrDefault().Value;
                // Only "CompetencyTracker" maps to a stored control type. Any other value saves
                // nothing and leaves response.Data as CreateResponseDO produced it.
                switch (types)
                {
                    case "CompetencyTracker":
                        specialType = "CompetencyTrackerControlConfig";
                        _saveControlConfig(userId, colmodelDO, specialType, response);
                        break;
                    default:
                        break;
                }
            }, exception);

            // There is no success branch, because the helper has already placed the saved
            // configuration in response.Data.
            if (!exception.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { exception.Message });
            }
            return response;
        }



        /// <summary>
        /// Loads the configuration stored under controlType and userId, then applies the posted
        /// column widths through ResetColumnWidth. The resulting column list is written back, the
        /// object is saved, and it is placed in response.Data.
        /// </summary>
        private UIControlDO _saveControlConfig(string userId, string colmodelDO, string controlType, ResponseDO response)
        {
            IUIConfigMgr uIConfigMgr = (IUIConfigMgr)CommonObjectFactory.CreateObject(ObjectNames.UIConfigMgr);
            UIControlDO UIControl = uIConfigMgr.LoadControlConfig<UIControlDO>(controlType, userId);

            JavaScriptSerializer js1 = new JavaScriptSerializer();
            GridControlDO.ColumnDO[] colrx = js1.Deserialize<GridControlDO.ColumnDO[]>(colmodelDO);
            // The stored config and the posted columns both go to ResetColumnWidth, and its
            // returned list replaces the grid's column list before saving.
            UIControl.gridControlDO.ColumnList = uIConfigMgr.ResetColumnWidth(UIControl, colrx);

            uIConfigMgr.SaveControlConfig(controlType, userId, UIControl);
            response.Data = UIControl;
            return UIControl;
        }


    }
}
