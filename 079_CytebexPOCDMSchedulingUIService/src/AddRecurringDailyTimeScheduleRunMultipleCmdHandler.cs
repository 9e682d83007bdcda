/*
 * Creates a daily recurring job schedule that fires repeatedly within a time window each day.
 * Process validates and prefixes the schedule name and rejects duplicates, as the other add
 * handlers do. It then reads the sub-day frequency, the 12-hour window bounds with their AM/PM
 * markers, and the date range. To24Hour converts the window bounds to 24-hour TimeSpans before
 * DBScheduler creates the schedule. Data ends up holding either the schedule id or the failure
 * message.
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
    //  Add recurring daily job schedule that runs multiple times a day
    //
    internal class AddRecurringDailyTimeScheduleRunMultipleCmdHandler : BaseHandler, ISchedulingUICmd
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO exceptionResult = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // The initial true is always replaced by the NoEndDate test below.
                bool hasEndDate = true;
                // Set before anything that can throw, so a failed response still identifies its
                // request.
                response.RequestGuid = request.RequestGuid;
                response.RequestType = request.RequestType;
                response.Command = request.Command;

                DBScheduler dbScheduler = DBScheduler.Instance;

                // A missing filter type defaults to ALL, and an unmapped type adds no prefix to
                // the name.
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
                // The lookup uses the prefixed name, but the message quotes only the name as sent.
                if (dbScheduler.HasExistingJobSchedule(fullScheduleName))
                {
                    throw new Exception(String.Format("The Job Schedule name: '{0}' conficts with an existing schedule name on server. Please use a different name.", scheduleName));
                }

                // Every parameter from here down is read without an Exists guard, so the request
                // must supply each one.
                string freqSubDayType = request.Parameters
                    .Where(n => String.Compare(n.Name, "FreqSubDayType", true) == 0).FirstOrDefault().Value;
                // Int32.Parse throws on non-numeric text, which ends processing before anything is
                // created.
                int freqSubDayInterval = Int32.Parse(request.Parameters
                    .Where(n => String.Compare(n.Name, "FreqSubDayInterval", true) == 0).FirstOrDefault().Value);
                int freqStartAtHour = Int32.Parse(request.Parameters
                    .Where(n => String.Compare(n.Name, "FreqStartAtHour", true) == 0).FirstOrDefault().Value);
                int freqStartAtMin = Int32.Parse(request.Parameters
                    .Where(n => String.Compare(n.Name, "FreqStartAtMin", true) == 0).FirstOrDefault().Value);
                // The meridian values turn the 12-hour inputs into 24-hour TimeSpans. For
                // example, 2 with "PM" gives 14:00.
                string freqStartAtMeridian = request.Parameters
                    .Where(n => String.Compare(n.Name, "FreqStartAtMeridian", true) == 0).FirstOrDefault().Value;
                int freqEndAtHour = Int32.Parse(request.Parameters
                    .Where(n => String.Compare(n.Name, "FreqEndAtHour", true) == 0).FirstOrDefault().Value);
                int freqEndAtMin = Int32.Parse(request.Parameters
                    .Where(n => String.Compare(n.Name, "FreqEndAtMin", true) == 0).FirstOrDefault().Value);
                string freqEndAtMeridian = request.Parameters
                    .Where(n => String.Compare(n.Name, "FreqEndAtMeridian", true) == 0).FirstOrDefault().Value;

                string startDateTime = request.Parameters
                    .Where(n => String.Compare(n.Name, "StartDate", true) == 0).FirstOrDefault().Value;
                string endDateTime = request.Parameters
                    .Where(n => String.Compare(n.Name, "EndDate", true) == 0).FirstOrDefault().Value;
                string CheckEndDate = request.Parameters
                    .Where(n => String.Compare(n.Name, "NoEndDate", true) == 0).FirstOrDefault().Value;

                DateTime dtStartDateTime;
                // This far-future date stands for a schedule with no end, and it is kept when
                // NoEndDate is checked.
                DateTime dtEndDateTime = new DateTime(9999, 12, 31);

                dtStartDateTime = DateTime.Parse(startDateTime);
                // The match is exact and case-sensitive: only the text checked drops the end date,
                // and any other value, including a missing one, makes EndDate required.
                hasEndDate = String.Equals(CheckEndDate, "checked") == true ? false : true;
                if (hasEndDate == true)
                {
                    // DateTime.Parse throws on text it cannot read, so a bad end date stops
                    // creation, as a bad start date does above.
                    dtEndDateTime = DateTime.Parse(endDateTime);
                }

                //
                //  Create job schedule
                //
                int scheduleId = dbScheduler.CreateReOccurringJobScheduleDaily(fullScheduleName,
                    dbScheduler.DecodeFreqSubDayTypeEnum(freqSubDayType), freqSubDayInterval,
                    dtStartDateTime, dtEndDateTime,
                    new TimeSpan(To24Hour(freqStartAtHour, freqStartAtMeridian), freqStartAtMin, 0),
                    new TimeSpan(To24Hour(freqEndAtHour, freqEndAtMeridian), freqEndAtMin, 0));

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

        /// <summary>
        /// Maps a 12-hour clock hour and its meridian to a 24-hour hour, comparing the meridian
        /// without regard to case.
        /// </summary>
        private static int To24Hour(int hour, string meridian)
        {
            // 12 PM fails the hour < 12 test and stays 12, which is noon.
            if (String.Equals(meridian, "PM", StringComparison.OrdinalIgnoreCase) && hour < 12)
            {
                return hour + 12;
            }
            // 12 AM is midnight, so it becomes 0.
            if (String.Equals(meridian, "AM", StringComparison.OrdinalIgnoreCase) && hour == 12)
            {
                return 0;
            }
            // AM hours from 1 to 11 stay unchanged. So does any hour whose meridian is neither AM
            // nor PM, including a null meridian.
            return hour;
        }

        public String CmdName
        {
            get
            {
                return "AddRecurringDailyTimeScheduleRunMulitple";
            }
        }
    }
}
