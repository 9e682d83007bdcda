/*
 * Deletes the operators whose ids arrive as a JSON string array in the IDs parameter, acting for
 * the logged-in user. It returns the id list that the operator manager hands back.
 */
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.CannedComments;
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;
using Cytebex.POC.DM.OperatorManagement ;
using Cytebex.POC.DM.ExceptionManagement;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class DeleteOperatorHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = this.CreateResponseDO(request);

            List<string> deletedIds = new List<string>();

            ExceptionStatusDO status = new ExceptionStatusDO();

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // Parsing happens outside DMExceptionMgr.Process, so a missing IDs parameter or
            // malformed JSON throws out of Process instead of producing a failure label.
            List<string> inputIDs = serializer.Deserialize<List<string>>(request.Parameters.Where(c => c.Name == OperatorConstant.Param_IDs).FirstOrDefault().Value);

            DMExceptionMgr.Process(()=>
            {
                OperatorMgr operatorService = new OperatorMgr();
                // deletedIds is replaced only if this call returns; otherwise it stays the empty
                // list created above, and the failure branch sends the label instead.
                deletedIds= operatorService.DeleteOperator(inputIDs,UserRoleMgr.GetCurrentLoginUserID());
            }, status);

            if (status.Success)
            {
                response.Data = deletedIds;
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }
            return response;
        }
    }
}
