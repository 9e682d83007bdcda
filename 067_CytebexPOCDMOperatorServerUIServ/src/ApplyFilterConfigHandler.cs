/*
 * Applies a saved combo-filter configuration for either the Operator or the Certification page.
 * The config id, filter type and save flag are read from fixed parameter positions. The parameter
 * named by OperatorConstant.Param_Data picks which data source gets them, and that source's result
 * becomes response.Data. Any exception inside the delegate is recorded in status, which the
 * handler then turns into an error flag and a localized failure message.
 */
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OperatorServerUIService
{
    public class ApplyFilterConfigHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // Parameters are read by index, so the caller must send the config id at position
                // 1, the filter type at 2 and the save flag at 3; index 0 is not used here.
                string configId = request.Parameters[1].Value;
                string isSave = request.Parameters[3].Value;

                string filterType = request.Parameters[2].Value;
                string data=request.Parameters.Where(c => c.Name==OperatorConstant.Param_Data).FirstOrDefault().Value;
                // A Data value other than the two page names selects no data source, so
                // response.Data is not assigned inside the delegate.
                switch (data)
                {
                    case "Operator":
                        OperatorDataSource op = new OperatorDataSource();
                        response.Data = op.ApplyComboFilterConfigHandler(configId, isSave, filterType);
                        break;
                    case "Certification":
                        CertificationPageDataSource cert = new CertificationPageDataSource();
                        response.Data = cert.ApplyComboFilterConfigHandler(configId, isSave, filterType);
                        break;
                    default:
                        break;
                }

            }, status, null);
            // On failure, any data set earlier is replaced by the formatted message built from
            // status.Message.
            if (!status.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { status.Message });
            }
            return response;
        }

    }
}
