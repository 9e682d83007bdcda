/*
 * Assigns one job to a set of schedules. It reads the JobId and ScheduleIds parameters, turns the
 * id string into an int list with Utility.TryParseScheduleIds, and passes both to
 * DBScheduler.Instance.AssignJobToSchedule. The body sets no Data, so a successful response
 * carries only what CreateResponseDO put there. A failed excStatus marks the response as an error
 * and returns its message.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Scheduling;

namespace Cytebex.POC.DM.SchedulingUIService
{
    internal class AssignJobToScheduleUICmdHandler : BaseHandler, ISchedulingUICmd
    {
        #region ISchedulingUICmd

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = this.CreateResponseDO(request);

            Cytebex.POC.Framework.ExceptionStatusDO excStatus = new Cytebex.POC.Framework.ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
                {
                    response.RequestGuid = request.RequestGuid;
                    response.RequestType = request.RequestType;
                    response.Command = request.Command;
                    DBScheduler scheduler = DBScheduler.Instance;

                    string schedIds = request.Parameters.Where(n => string.Compare(n.Name, "ScheduleIds", true) == 0).FirstOrDefault().Value;
                    string jobId = request.Parameters.Where(n => string.Compare(n.Name, "JobId", true) == 0).FirstOrDefault().Value;

                    List<int> scheduleIdsList = null;
                    // Any result of the parse call is ignored, and the list it outputs goes
                    // straight to AssignJobToSchedule.
                    Utility.TryParseScheduleIds(schedIds, out scheduleIdsList);
                    DBScheduler.Instance.AssignJobToSchedule(jobId, scheduleIdsList);
                }, excStatus);

            if (!excStatus.Success)
            {
                response.Error = true;
                response.Data = excStatus.Message;
            }

            return response;
        }

        public string CmdName
        {
            // This is the key under which CmdTypeToHandler finds this handler.
            get { return "AssignJobToSchedule"; }
        }
        
        #endregion
    }
}
