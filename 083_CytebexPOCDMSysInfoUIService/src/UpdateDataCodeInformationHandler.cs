/*
 * Saves one data code record from request parameters. Process runs the update inside
 * DMExceptionMgr.Process and reads the outcome from an ExceptionStatusDO. On success response.Data
 * is left as CreateResponseDO made it, because the update sets no data. On failure Error is true
 * and Data becomes a failure label carrying the exception message.
 */
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserServerUIService;

namespace Cytebex.POC.DM.SysInfoUIService { 
    
    /// <summary>
    /// Update Data code properties
    /// </summary>
    public class UpdateDataCodeInformationHandler : BaseHandler
    {
        /// <summary>
        /// Parameter names looked up in request.Parameters; the match is exact and case-sensitive.
        /// </summary>
        private string _Property = "Property";
        private string _Code = "Code";
        private string _ID = "ID";
        private string _IsDefault = "IsDefault";

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            var exceptionMsg = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
                                       {
                                           _UpdateDataCodeInformation(request, response);
                                       }
                                       ,exceptionMsg          
                                   );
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

        private void _UpdateDataCodeInformation(RequestDO request, ResponseDO response)
        {
            //Get all the parameters from the Request DO
            string prop = request.Parameters.Where(c => c.Name == _Code).FirstOrDefault().Value;
            // FirstOrDefault yields null when the parameter is absent, so .Value throws inside the
            // lambda and the request ends in the error response.
            string code = request.Parameters.Where(c => c.Name == _Property).FirstOrDefault().Value;
            string id = request.Parameters.Where(c => c.Name == _ID).FirstOrDefault().Value;
            string isDef = request.Parameters.Where(c => c.Name == _IsDefault).FirstOrDefault().Value;
            string userid = System.Convert.ToString(UserRoleMgr.GetCurrentLoginUserID());
            //Making a DS call to update the records.
            DataCodeDS ddCodeDS = new DataCodeDS();
            // Arguments go in the order id, code, prop, isDef, userid; the user id is the current
            // login user's, converted to a string.
            ddCodeDS.UpdateDataCodeInformation(id, code, prop, isDef, userid);
        }
    }
}
