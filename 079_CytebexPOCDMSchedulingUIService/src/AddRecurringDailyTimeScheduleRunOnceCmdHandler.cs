/*
 * Creates a daily recurring job schedule that fires once a day at a set time. Process follows the
 * same name steps as the other add handlers: it resolves the prefix, requires a name and rejects
 * duplicates. It then reads the date range and the hour and minute, and passes them to the
 * DBScheduler overload that takes a single daily time. The response holds the schedule id, or an
 * error flag and the failure message.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Scheduling;
using Cytebex.POC.Framework;
using System;
using System.Linq;

namespace Cytebex.POC.DM.SchedulingUIService
{
    //
    //  Add recurring daily job schedule that runs once a day
    //
    internal class AddRecurringDailyTimeScheduleRunOnceCmdHandler : BaseHandler, ISchedulingUICmd
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO exceptionResult = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // Always overwritten by the NoEndDate test below.
                bool hasEndDate = true;
                response.RequestGuid = request.RequestGuid;
                response.RequestType = request.RequestType;
                response.Command = request.Command;

                DBScheduler dbScheduler = DBScheduler.Instance;

                // A missing filter type defaults to ALL, and an unmapped type gives an empty
                // prefix.
                bool hasFilter = request.Parameters.Exists(n => String.Compare(n.Name, "ScheduleFilterTypeRequest", true) == 0);
                string scheduleFilterType = hasFilter ? request.Parameters
                    .Where(n => String.Compare(n.Name, "ScheduleFilterTypeRequest", true) == 0).FirstOrDefault().Value : "ALL";
                string scheduleFilter = String.Empty;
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
                // Duplicates are detected on the prefixed name, though the message quotes the bare
                // name.
                if (dbScheduler.HasExistingJobSchedule(fullScheduleName))
                {
                    throw new Exception(String.Format("The Job Schedule name: '{0}' conficts with an existing schedule name on server. Please use a different name.", scheduleName));
                }

                // These three values are read without an Exists guard, so each parameter must be
                // present.
                string startDateTime = request.Parameters
                    .Where(n => String.Compare(n.Name, "StartDate", true) == 0).FirstOrDefault().Value;
                string endDateTime = request.Parameters
                    .Where(n => String.Compare(n.Name, "EndDate", true) == 0).FirstOrDefault().Value;
                string checkEndDate = request.Parameters
                    .Where(n => String.Compare(n.Name, "NoEndDate", true) == 0).FirstOrDefault().Value;

                DateTime dtStartDateTime;
                // This far-future date means no end, and it is kept only when NoEndDate is exactly
                // checked.
                DateTime dtEndDateTime = new DateTime(9999, 12, 31);

                // TryParse does not throw. On unreadable text it sets dtStartDateTime to
                // DateTime.MinValue, and that value is passed on.
                DateTime.TryParse(startDateTime, out dtStartDateTime);
                // The comparison is case-sensitive, so only the exact text checked drops the end
                // date.
                hasEndDate = String.Equals(checkEndDate, "checked") == true ? false : true;
                if (hasEndDate == true)
                {
                    // A failed parse overwrites the far-future default with DateTime.MinValue,
                    // because TryParse always assigns its out argument.
                    DateTime.TryParse(endDateTime, out dtEndDateTime);
                }

                // Unlike the dates, Hour and Min go through Int32.Parse, which throws on
                // non-numeric text.
                int hour = Int32.Parse(request.Parameters
                    .Where(n => String.Compare(n.Name, "Hour", true) == 0).FirstOrDefault().Value);
                int min = Int32.Parse(request.Parameters
                    .Where(n => String.Compare(n.Name, "Min", true) == 0).FirstOrDefault().Value);
                //
                //  Create job schedule
                //
                int scheduleId = dbScheduler.CreateReOccurringJobScheduleDaily(fullScheduleName,
                    dtStartDateTime, dtEndDateTime, new TimeSpan(hour, min, 0));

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
                return "AddRecurringDailyTimeScheduleRunOnce";
            }
        }
    }
}
