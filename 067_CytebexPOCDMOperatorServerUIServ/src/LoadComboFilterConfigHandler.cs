/*
 * Returns the saved combo-filter configuration for a named view, taken from the operator or
 * certification data source according to the Data parameter.
 */
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.CannedComments;
using Cytebex.POC.DM.AudiTrailMgmt;
using System.Linq;
using System.Xml.Serialization;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class LoadComboFilterConfigHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = this.CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(()=>{
                // The name is read by position at index 1, so callers must keep that parameter
                // order.
                string _Name = request.Parameters[1].Value;
                string _Data = request.Parameters.Where(c => c.Name == OperatorConstant.Param_Data).FirstOrDefault().Value;
                // An unmatched Data value selects nothing and leaves response.Data as
                // CreateResponseDO set it.
                switch (_Data){
                    case "Operator":
                        OperatorDataSource operatorDataSource = new OperatorDataSource();
                        response.Data = operatorDataSource.getComboFilterConfig(_Name);
                        break;
                    case "Certification":
                        CertificationPageDataSource certificationDataSource = new CertificationPageDataSource();
                        response.Data = certificationDataSource.LoadComboFilterConfigHandler(_Name);
                        break;
                }
            }, status);
            // Only failure is handled here; on success Error is left as CreateResponseDO set it,
            // unlike the sibling handlers that clear it.
            if (!status.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }
            return response;
        } 
    }
}
