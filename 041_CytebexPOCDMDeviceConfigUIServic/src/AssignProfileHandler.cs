/*
 * Assigns one configuration profile to a set of devices and then reloads the assignment grid into
 * the same response. Reading parameters, assigning and reloading all run inside
 * DMExceptionMgr.Process, so the status it fills covers every step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
namespace Cytebex.POC.DM.DeviceConfigUIService
{
    public class AssignProfileHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // Each value comes from the first parameter whose name matches; a missing
                // parameter gives null through the ?. operator.
                string userID = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault()?.Value;
                string configProfileID = request.Parameters.Where(c => c.Name == Constants.request_ConfigProfilePKID).FirstOrDefault()?.Value;
                string deviceIDs = request.Parameters.Where(c => c.Name == Constants.request_DeviceIDs).FirstOrDefault()?.Value;
                // Split needs deviceIDs to be non-null, so a request without a device list throws
                // here, inside the wrapped block.
                List<string> deviceIDsList = deviceIDs.Split(',').ToList();
                // Empty entries and repeats are dropped, so "7,,9,7," becomes ["7","9"].
                deviceIDsList=deviceIDsList.Where(s => !string.IsNullOrEmpty(s)).Distinct().ToList();
                string comment = request.Parameters.Where(c => c.Name == Constants.request_Comments).FirstOrDefault()?.Value;
                ProfileAssignmentDS deviceAssignmentDS = new ProfileAssignmentDS();
                // The assignment runs before LoadGridData so the refreshed grid shows the new
                // profile.
                deviceAssignmentDS.AssignProfile(deviceIDsList, configProfileID, userID, comment);

                // pageDTO starts empty and is passed to LoadGridData, which works on it together
                // with the response.
                ProfileAssignmentPageDTO pageDTO = new ProfileAssignmentPageDTO();

                // refresh grid data
                deviceAssignmentDS.LoadGridData(request, pageDTO, response);

            }, status);

            if (!status.Success)
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, status.Message);
            }

            return response;
        }
    }
}
