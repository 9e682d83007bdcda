/*
 * Turns the report period type in the first parameter into a start and end date, using
 * ReportPeriodTypeMgr.CalculateDuration for the dates and DateUtilities for their string form, and
 * returns them as a DateRangeDTO or, on failure, an error message.
 */
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ReportsServerUIService
{
    public class CalculateDurationHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            response.RequestType = request.RequestType;
            response.RequestGuid = request.RequestGuid;
            response.Command = request.Command;
            
            // Filled inside the lambda; it is only returned when esDO reports success.
            DateRangeDTO dateRangedto = new DateRangeDTO();

            ExceptionStatusDO esDO = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                string reportPeriodType = request.Parameters[0].Value;
                DurationDTO dto = ReportPeriodTypeMgr.CalculateDuration(reportPeriodType);
                dateRangedto.StartDate = DateUtilities.ConvertToDateString(dto.StartDate);
                dateRangedto.EndDate = DateUtilities.ConvertToDateString(dto.EndDate);
            }, esDO);

            if (esDO.Success)
            {
                response.Data = dateRangedto;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { esDO.Message });
            }
            return response;
        }
    }
}
