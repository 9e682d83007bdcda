/*
 * Assigns a group of work locations to a group of operators in a single request. Process runs the
 * work through DMExceptionMgr.Process, so an exception becomes status.Message instead of escaping.
 * On failure, Error is set and Data holds the formatted failure label; on success, only Error is
 * cleared. The helper decodes both ID lists from JSON request parameters and passes them to
 * OperatorDataSource.AssignWorkLocationInGroup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.ExceptionManagement;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class AssignWorkLocationInGroupHandler : BaseHandler
    {
        private const string _UserID = "UserID";

        private List<AuditTrailDTO> _AuditTrails = new List<AuditTrailDTO>();

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            Cytebex.POC.Framework.ExceptionStatusDO status = new Cytebex.POC.Framework.ExceptionStatusDO();

            AuditTrailMgr auditTrailMgr = new AuditTrailMgr();
            DMExceptionMgr.Process(delegate()
            {
                // The helper writes nothing to response, so a successful call returns whatever
                // CreateResponseDO put in Data.
                _AssignWorkLocationInGroup(request, response);
            }, status);
            if (status.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }
            return response;
        }

        private void _AssignWorkLocationInGroup(Framework.RequestDO request, Framework.ResponseDO response)
        {
            #region get content from client
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // Each parameter must hold a JSON array of strings, for example ["12","15"]. A
            // parameter that is missing or not valid JSON throws here, ends the delegate, and the
            // request is reported through status as failed.
            List<string> operatorIDs = serializer.Deserialize<List<string>>(request.Parameters.Where(c => c.Name == OperatorConstant.Param_OperatorIDs).FirstOrDefault().Value);
            List<string> locationIDs = serializer.Deserialize<List<string>>(request.Parameters.Where(c => c.Name == OperatorConstant.Param_LocationIDs).FirstOrDefault().Value);
            #endregion

            OperatorDataSource dataSourc = new OperatorDataSource();
            dataSourc.AssignWorkLocationInGroup(operatorIDs, locationIDs);
        }
    }
}
