/*
 * Builds the content for the editor that assigns a competency profile to operators, scoped by an
 * optional device model ID. The ID is checked before any data access, and a non-numeric value
 * returns an error response at once. The tracker data source then produces the content inside
 * DMExceptionMgr.Process. Its database handle is closed after the error handling.
 */
using System.Linq;

using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class LoadProfileToOprEditorHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO expStatus = new ExceptionStatusDO();
            string userId = string.Empty;

            CommandParameterDO idParam = request.Parameters.Where(n => n.Name == CommomPageParameters.UserId).FirstOrDefault();
            if (idParam != null) userId = idParam.Value;

            // Zero is the value passed when no DeviceModelID parameter is sent. For example, a
            // request with only UserId calls GetAssignProfileToOprEditorContent(0).
            long deviceModelId = 0;

            CommandParameterDO deviceModelIdParam = request.Parameters.Where(n => n.Name == CommomPageParameters.DeviceModelID).FirstOrDefault();
            if (deviceModelIdParam != null)
            {
                // A value that is present but non-numeric, such as "abc", ends here with the
                // invalid device model label instead of the exception message.
                if (!(long.TryParse(deviceModelIdParam.Value, out deviceModelId)))
                {
                    response.Error = true;
                    response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { CommonBusinessLabel.InvalidDeviceModelID }); ;
                    return response;
                }
            }
            CompetencyTrackerDataSource ds = null;
            DMExceptionMgr.Process(() =>
            {
                ds = new CompetencyTrackerDataSource();
                response.Data = ds.GetAssignProfileToOprEditorContent(deviceModelId);
            }, expStatus);

            if (expStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { expStatus.Message }); ;
            }
            if (ds != null)
                ds.CloseDb();
            return response;
        }
    }
}
