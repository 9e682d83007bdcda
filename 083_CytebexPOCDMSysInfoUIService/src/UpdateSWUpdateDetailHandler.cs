/*
 * Records a customer action against one software update for the logged-in user. Process runs
 * _UpdateSWUpdateCustomerAction inside DMExceptionMgr.Process and marks the response as an error
 * with a failure label if it fails. The update reads "ID" and "CustomerAction" from the request.
 * It calls SoftwareUpdateDS only when the ID value is non-null, passing the current login user ID.
 */
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserServerUIService;

namespace Cytebex.POC.DM.SysInfoUIService 
{   
    /// <summary>
    /// Update the customer action of a software update for the current login user.
    /// </summary>
    public class UpdateSWUpdateDetailHandler : BaseHandler
    {
        private string _ID = "ID";
        private string _CustomerAction = "CustomerAction";

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            var exceptionMsg = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
                                       {
                                           _UpdateSWUpdateCustomerAction(request, response);
                                       }
                                       ,exceptionMsg          
                                   );
            // Success includes the case where the update was skipped for a null ID; Data is then
            // left as CreateResponseDO set it.
            if (exceptionMsg.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data =
                    LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1,
                                                   new string[] {exceptionMsg.Message});
            }
            return response;
        }

        private void _UpdateSWUpdateAck(RequestDO request, ResponseDO response)
        {
            string id = request.Parameters.Where(c => c.Name == _ID).FirstOrDefault().Value;
            if (id != null)
            {
                SoftwareUpdateDS acknowledge = new SoftwareUpdateDS();
                acknowledge.UpdateDMAck(id);
            }
        }

        /// <summary>
        ///  Updates the customer action of the software update with the given ID.
        /// </summary>
        private void _UpdateSWUpdateCustomerAction(RequestDO request, ResponseDO response)
        {
            // Throws if no "ID" parameter exists; a present parameter with a null Value instead
            // skips the update below.
            string id = request.Parameters.Where(c => c.Name == _ID).FirstOrDefault().Value;
            // The action is passed through unchecked and may be null when the parameter's Value is
            // null.
            string action = request.Parameters.Where(c => c.Name == _CustomerAction).FirstOrDefault().Value;
            if (id != null)
            {
                SoftwareUpdateDS acknowledge = new SoftwareUpdateDS();
                // The action is stored with the current login user ID, not a user supplied in the
                // request.
                acknowledge.UpdateCustomerAction(id, action, UserRoleMgr.GetCurrentLoginUserID());
            }
        }
    }
}
