/*
 * Deletes the schedules listed in the ScheduleIds parameter. The id string is parsed to an int
 * list with Utility.TryParseScheduleIds and passed to DBScheduler.DeleteSchedules. When that call
 * returns false, the scheduler's own error text becomes Data and Error is set; otherwise Data gets
 * the success label. A failed excStatus replaces either outcome with its message.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Scheduling;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.SchedulingUIService
{
    internal class DeleteScheduleUICmdHandler : BaseHandler, ISchedulingUICmd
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

                    // DeleteSchedules fills errMsg through its out argument. That text, not a
                    // fixed label, is what the caller sees on failure.
                    string errMsg = string.Empty;
                    List<int> scheduleIdsList = null;
                    // Any result of the parse call is not checked before the list is passed to
                    // DeleteSchedules.
                    Utility.TryParseScheduleIds(schedIds, out scheduleIdsList);

                    // The return ends only the lambda, so the success label is not set after a
                    // failure.
                    if (!scheduler.DeleteSchedules(scheduleIdsList, out errMsg))
                    {
                        response.Error = true;
                        response.Data = errMsg;
                        return;
                    }
                    response.Data = SchedulesLabelConstants.Msg_SchedulesDeletedSuccessfully;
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
            get { return "DeleteSchedule"; }
        }
        
        #endregion
    }
}
