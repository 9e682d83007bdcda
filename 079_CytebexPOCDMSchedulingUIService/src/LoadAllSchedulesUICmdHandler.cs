/*
 * Loads schedules for display together with those already assigned to a job. It returns an
 * anonymous object holding assignedSchedules and allSchedules. assignedSchedules is the id list
 * for the optional JobId and stays null when JobId is absent. allSchedules holds the schedules of
 * the requested filter type, which defaults to "ALL" and is mapped through
 * DBScheduler.SchedulingTypes before DBScheduler.GetAllSchedules is called.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Scheduling;

namespace Cytebex.POC.DM.SchedulingUIService
{
    internal class LoadAllSchedulesUICmdHandler : BaseHandler, ISchedulingUICmd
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

                    // JobId is optional, and a missing parameter yields null, which skips the
                    // assigned-schedules query.
                    var jobId = request.Parameters.Exists(n => string.Compare(n.Name, "JobId", true) == 0)
                        ? request.Parameters.Where(n => string.Compare(n.Name, "JobId", true) == 0).FirstOrDefault().Value
                        : null;

                    var scheduleFilterType = request.Parameters.Exists(n => string.Compare(n.Name, "ScheduleFilterTypeRequest", true) == 0)
                        ? request.Parameters.Where(n => string.Compare(n.Name, "ScheduleFilterTypeRequest", true) == 0).FirstOrDefault().Value
                        : "ALL";

                    List<int> assignedSchedules = null;

                    if(jobId != null)
                    {
                        // get currently assigned schedules if any
                        assignedSchedules = DBScheduler.Instance.GetAssignedSchedulesByJobId(jobId);
                    }

                    var schedulingTypes = string.Empty;
                    // The same map supplies the name prefixes used when weekly schedules are
                    // created. Its found flag is not checked here.
                    DBScheduler.SchedulingTypes.TryGetValue(scheduleFilterType, out schedulingTypes);
                    List<ScheduleDTO> allSchedules = scheduler.GetAllSchedules(schedulingTypes);

                    // The anonymous object takes its member names from the two locals, so renaming
                    // either local changes the names the receiver of Data sees.
                    response.Data = new { assignedSchedules, allSchedules };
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
            get { return "LoadAllSchedules"; }
        }
        
        #endregion
    }
}
