/*
 * Runs the patient-test PV report for a request and wraps the outcome in a reply; the work goes to
 * PVReportsDS.ProcessPatientTestPVReports inside DMExceptionMgr.Process, which is handed
 * expStatus.
 */
using System.Data.OleDb;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.FileIODataMangement;

namespace Cytebex.POC.DM.GlobalServerUIService
{
    /// <summary>
    /// Generate patient result reports matchine the criteria set by the user.
    /// </summary>
    public class GeneratePatientTestPVReportHandler : BaseHandler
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
                // The response object itself is passed in along with the request, and the returned
                // value becomes Data.
                response.Data = PVReportsDS.ProcessPatientTestPVReports(request, response);
            }, expStatus, null);

            if (expStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                // On failure Data is replaced by the localized Msg_FailedException_1 text filled
                // with expStatus.Message, discarding any report result.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, expStatus.Message);
            }

            return response;
        }
    }
}
