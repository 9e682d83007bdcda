/*
 * Creates a job schedule that runs once, on a given date at a given time. Process reads named
 * request parameters case-insensitively and prefixes the schedule name with a string mapped from
 * the filter type. It rejects a name the scheduler already holds, then has the shared DBScheduler
 * create the schedule. Data ends up holding either the new schedule id or a failure message.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Scheduling;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Linq;

namespace Cytebex.POC.DM.SchedulingUIService
{
    //
    //  Add one time job schedule for DB
    //
    internal class AddOneTimeScheduleUICmdHandler : BaseHandler, ISchedulingUICmd
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO exceptionResult = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // These are set before any check that can throw, so a failed response still
                // carries the request's identity.
                response.RequestGuid = request.RequestGuid;
                response.RequestType = request.RequestType;
                response.Command = request.Command;

                DBScheduler dbScheduler = DBScheduler.Instance;

                // If ScheduleFilterTypeRequest is absent, the type defaults to ALL before it is
                // mapped to a name prefix.
                bool hasFilter = request.Parameters.Exists(n => String.Compare(n.Name, "ScheduleFilterTypeRequest", true) == 0);
                string scheduleFilterType = hasFilter ? request.Parameters
                    .Where(n => String.Compare(n.Name, "ScheduleFilterTypeRequest", true) == 0).FirstOrDefault().Value : "ALL";
                string scheduleFilter = String.Empty;
                // If the type is not a key, TryGetValue leaves scheduleFilter null, and
                // String.Format writes null as empty text, so the name gets no prefix.
                DBScheduler.SchedulingTypes.TryGetValue(scheduleFilterType, out scheduleFilter);

                bool hasScheduleParameter = request.Parameters.Exists(n => String.Compare(n.Name, "ScheduleName", true) == 0);
                string scheduleName = hasScheduleParameter ? request.Parameters
                    .Where(n => String.Compare(n.Name, "ScheduleName", true) == 0).FirstOrDefault().Value : String.Empty;
                if (scheduleName == String.Empty)
                {
                    throw new Exception("No Schedule name was provided.");
                }

                //check to see if schedulename already exists
                var fullScheduleName = String.Format("{0}{1}", scheduleFilter, scheduleName);
                // The check uses the prefixed name, while the message shows only the name that was
                // sent. For example, prefix P_ with name Nightly tests P_Nightly.
                if (dbScheduler.HasExistingJobSchedule(fullScheduleName))
                {
                    throw new Exception(String.Format("The Job Schedule name: '{0}' conficts with an existing schedule name on server. Please use a different name.", scheduleName));
                }                

                // Date, Hour and Min are read without the Exists guard used for ScheduleName, so
                // the request must carry all three.
                string dateStr = request.Parameters
                    .Where(n => String.Compare(n.Name, "Date", true) == 0).FirstOrDefault().Value;
                // The date is taken at midnight, and the time of day goes separately as a
                // TimeSpan. For example, Hour 14 and Min 30 give 14:30.
                DateTime dt = DateUtilities.ConvertToDateTime(dateStr, "00:00");

                int hour = Int32.Parse(request.Parameters
                    .Where(n => String.Compare(n.Name, "Hour", true) == 0).FirstOrDefault().Value);
                int min = Int32.Parse(request.Parameters
                    .Where(n => String.Compare(n.Name, "Min", true) == 0).FirstOrDefault().Value);
                //
                //  Create job schedule
                //
                int scheduleId = dbScheduler.CreateOneTimeJobSchedule(fullScheduleName, dt, new TimeSpan(hour, min, 0));

                //
                //  Save off response
                //
                response.Data = scheduleId;
            }, exceptionResult);

            //
            //  Save the exception response when exception occured.
            //
            if (!exceptionResult.Success)
            {
                // Data switches from the schedule id to the message, so callers must check Error
                // before treating Data as an id.
                response.Error = true;
                response.Data = exceptionResult.Message;
            }

            //
            //  Return response
            //
            return response;
        }

        public String CmdName
        {
            get
            {
                return "AddOneTimeSchedule";
            }
        }
    }
}
