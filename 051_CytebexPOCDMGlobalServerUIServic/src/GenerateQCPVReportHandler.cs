/*
 * Runs the QC PV report the same way as the patient-test handler: PVReportsDS.ProcessQCPVReports
 * fills Data inside DMExceptionMgr.Process, and expStatus.Success sets the Error flag.
 */
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.GlobalServerUIService
{
    public class GenerateQCPVReportHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO()
            {
                RequestType = request.RequestType,
                RequestGuid = request.RequestGuid,
                Command = request.Command
            };

            ExceptionStatusDO expStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {             
                response.Data = PVReportsDS.ProcessQCPVReports(request, response);

            }, expStatus, null);

            if (expStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                // A failure overwrites Data with the localized error message built from
                // expStatus.Message.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, expStatus.Message);
            }

            return response;
        }
    }
}
