/*
 * Creates a weekly recurring job schedule from a request's named parameters and returns the new
 * schedule id in response.Data. Parameter names are matched case-insensitively. The handler builds
 * the full schedule name as the filter type's prefix followed by the given name, and rejects an
 * empty or already existing name before reading dates, the recurrence factor and the week days. It
 * then passes these to DBScheduler.CreateReOccurringJobScheduleWeekly. DMExceptionMgr.Process runs
 * the body with excStatus, and a failed status turns the response into an error whose Data is
 * excStatus.Message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Scheduling;

namespace Cytebex.POC.DM.SchedulingUIService
{
    internal class AddRecurringWeeklyTimeScheduleCmdHandler : BaseHandler, ISchedulingUICmd
    {
        #region ISchedulingUICmd

        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = this.CreateResponseDO(request);

            Cytebex.POC.Framework.ExceptionStatusDO excStatus = new Cytebex.POC.Framework.ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
                {
                    // This variable receives the parsed NoEndDate value. bool.TryParse always
                    // assigns its out argument, so this starting true is replaced: "true" keeps
                    // the 9999-12-31 end date, and any other text makes it false.
                    bool includeMonday = true;

                    response.RequestGuid = request.RequestGuid;
                    response.RequestType = request.RequestType;
                    response.Command = request.Command;
                    DBScheduler scheduler = DBScheduler.Instance;

                    // ScheduleFilterTypeRequest is optional and defaults to "ALL". ScheduleName
                    // below defaults to an empty string, which is then rejected.
                    var schFilterType = request.Parameters.Exists(n => string.Compare(n.Name, "ScheduleFilterTypeRequest", true) == 0)
                        ? request.Parameters.Where(n => string.Compare(n.Name, "ScheduleFilterTypeRequest", true) == 0).FirstOrDefault().Value
                        : "ALL";

                    string schPrefix = string.Empty;
                    // The found flag is not checked. A null prefix formats as an empty string in
                    // string.Format, so the full name is then just the given name. With prefix
                    // "P_" and name "Nightly", the full name is "P_Nightly".
                    DBScheduler.SchedulingTypes.TryGetValue(schFilterType, out schPrefix);
                    var schName = request.Parameters.Exists(n => string.Compare(n.Name, "ScheduleName", true) == 0)
                        ? request.Parameters.Where(n => string.Compare(n.Name, "ScheduleName", true) == 0).FirstOrDefault().Value
                        : string.Empty;

                    // A missing ScheduleName parameter reaches this check as string.Empty. The
                    // thrown message ends up in response.Data through excStatus.
                    if (schName == string.Empty)
                        throw new Exception(string.Format("No Schedule name was provided."));

                    var schFullName = string.Format("{0}{1}", schPrefix, schName);

                    // The duplicate check uses the prefixed full name, but the message shows the
                    // bare name the user typed.
                    if (scheduler.HasExistingJobSchedule(schFullName))
                    {
                        throw new Exception(string.Format("The Job Schedule name: '{0}' conficts with an existing schedule name on server. Please use a different name.", schName));
                    }


                    // Unlike the name and filter type, these five parameters have no Exists check
                    // or default and are expected in every request.
                    var start = request.Parameters.Where(n => string.Compare(n.Name, "StartDateTime", true) == 0).FirstOrDefault().Value;
                    var end = request.Parameters.Where(n => string.Compare(n.Name, "EndDateTime", true) == 0).FirstOrDefault().Value;
                    var noEnd = request.Parameters.Where(n => string.Compare(n.Name, "NoEndDate", true) == 0).FirstOrDefault().Value;
                    var recurWeekDays = request.Parameters.Where(n => string.Compare(n.Name, "RecurrenceDays", true) == 0).FirstOrDefault().Value;
                    var recurWeekFctr = request.Parameters.Where(n => string.Compare(n.Name, "FrequencyRecurrenceFactorWeek", true) == 0).FirstOrDefault().Value;

                    // 9999-12-31 stands for an open end and is kept whenever NoEndDate parses as
                    // true.
                    DateTime startDate; DateTime endDate = new DateTime(9999, 12, 31);
                    // If the text does not parse, DateTime.TryParse leaves startDate as
                    // DateTime.MinValue, and the schedule is still created with that value.
                    DateTime.TryParse(start, out startDate);
                    bool.TryParse(noEnd, out includeMonday);
                    // EndDateTime is read only when NoEndDate is not "true". Text that does not
                    // parse sets endDate to DateTime.MinValue, not the 9999 default.
                    if (!includeMonday)
                        DateTime.TryParse(end, out endDate);

                    int recurFactor = -1;
                    // The recurrence factor must parse as an int, or the request fails with this
                    // message.
                    if (!int.TryParse(recurWeekFctr, out recurFactor))
                        throw new Exception("Invalid Frequency Recurrence Factor.");

                    // RecurrenceDays is split on ';' with empty entries kept: "d1;d2" gives two
                    // items, and a trailing ";" adds an empty one.
                    var weekDays = new List<string>(recurWeekDays.Split(';'));
                    // The id returned by the scheduler is the only success payload.
                    int schedId = scheduler.CreateReOccurringJobScheduleWeekly(schFullName, startDate, endDate, recurFactor, weekDays);
                    response.Data = schedId;
                }, excStatus);

            // A failure reported in excStatus overwrites any Data set inside the body.
            if (!excStatus.Success)
            {
                response.Error = true;
                response.Data = excStatus.Message;
            }

            return response;
        }

        /// <summary>
        /// CmdTypeToHandler registers this handler under this exact string, and lookup matches it
        /// case-insensitively.
        /// </summary>
        public string CmdName
        {
            get { return "AddRecurringWeeklyTimeSchedule"; }
        }
        
        #endregion
    }
}
