/*
 * Adds, edits or deletes a label according to the action name in the request, then returns the
 * label's ID, text and color and an SVG image built from them. Parameters are read by position
 * rather than by name, so the client must send the action, label ID, text and color in that order.
 * Failures are reported with the raw exception message instead of a localized one.
 */
using System;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.UserServerUIService;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    /// <summary>
    /// The handler is used to add/save/delete label
    /// </summary>
    public class LabelManagementHandler : BaseHandler
    {
        /// <summary>
        /// The main handler for the LabelManagementHandler command. The method  
        /// add a new label, or update a label or delete a label.
        /// </summary>
        /// <param name="request">The parameter object that is passed by reference into the handler.</param>
        /// <returns>The response message to the client who makes the request.</returns>
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            // The request identifiers are copied so the client can match this reply to its
            // request.
            response.RequestGuid = request.RequestGuid;
            response.RequestType = request.RequestType;
            response.Command = request.Command;
            SystemConfigMgr sysMgr = new SystemConfigMgr();
            DataAccessor daObj = DataAccessor.GetInstance();
            try
            {
                int labelID = 0;
                // A non-numeric ID leaves labelID at 0. The add path never uses it.
                int.TryParse(request.Parameters[1].Value, out labelID);
                string labelText = request.Parameters[2].Value;
                string labelColor = request.Parameters[3].Value;
                // The current login user is passed to every manager call.
                string user = UserRoleMgr.GetCurrentLoginUserID();
                LabelUIDO label = null;
                // An action name that matches no case changes nothing, and the request's inputs
                // are echoed back unchanged.
                switch (request.Parameters[0].Value)
                {
                    case "AddLabel":
                        label = sysMgr.AddLabel(labelText, labelColor, user);
                        break;
                    case "EditLabel":
                        label = sysMgr.EditLabel(labelID, labelText, labelColor, user);
                        break;
                    case "DeleteLabel":
                        sysMgr.DeleteLabel(labelID, user);
                        break;
                }

                LabelManagementResponseData itemDTO = new LabelManagementResponseData();
                // The action is echoed so the client knows which operation this reply belongs to.
                itemDTO.Action = request.Parameters[0].Value;
                // Delete returns no label, so the reply echoes the request's ID, text and color.
                // Add and edit replace these with the stored values, such as the ID assigned to a
                // new label.
                if (label != null)
                {
                    labelID = (int)label.ID;
                    labelText = DMSysLabelConstants.OutputLabelText(label.Text);
                    // The color is the content of the first style of type "Color". If there is
                    // none, it is null.
                    labelColor = label.LabelUIByLabelStyles.Where(c => c.LabelStyle.Type == "Color").Select(c => c.LabelStyle.Content).FirstOrDefault();
                }
                itemDTO.LabelID = labelID;
                itemDTO.LabelText = labelText;
                itemDTO.LabelColor = labelColor;
                // The SVG is composed from the final values, so it matches the ID, text and color
                // sent back.
                itemDTO.LabelSvg = SvgMgr.ComposeSVGLabel(labelID, labelText, labelColor);
                response.Data = itemDTO;
            }
            catch (Exception ex)
            {
                // Any exception from parsing, the manager calls or SVG composition ends up here as
                // an error reply carrying its message.
                response.Error = true;
                response.Data = ex.Message;
            }
            return response;
        }

        public class LabelManagementResponseData
        {
            public int LabelID { get; set; }
            public string LabelText { get; set; }
            public string LabelShape { get; set; }
            public string LabelColor { get; set; }
            public string LabelSvg { get; set; }
            public string Action { get; set; }
        }
    }
}
