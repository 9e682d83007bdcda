/*
 * Creates a monthly recurring job schedule from a JSON payload carried in the ScheduleRequest
 * parameter. Process first deserializes the payload into a general DTO only to read
 * MonthlyFreqType. It then deserializes the same text again into the day-based or relative DTO and
 * hands that to the matching DBScheduler method. The returned value becomes the response Data, and
 * a reported failure replaces it with the message and sets Error.
 */
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Scheduling;
using Cytebex.POC.Framework;
using System;
using System.Linq;
using System.Web.Script.Serialization;

namespace Cytebex.POC.DM.SchedulingUIService
{
    //
    //  Add Recurring Monthly Job schedule
    //
    internal class AddRecurringMonthlyTimeScheduleCmdHandler : BaseHandler, ISchedulingUICmd
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);

            ExceptionStatusDO exceptionResult = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                response.RequestGuid = request.RequestGuid;
                response.RequestType = request.RequestType;
                response.Command = request.Command;

                DBScheduler dbScheduler = DBScheduler.Instance;

                // ALL is used when the request has no filter type.
                bool HasFilter = request.Parameters.Exists(n => String.Compare(n.Name, "ScheduleFilterTypeRequest", true) == 0);
                string scheduleFilterType = HasFilter ? request.Parameters
                    .Where(n => String.Compare(n.Name, "ScheduleFilterTypeRequest", true) == 0).FirstOrDefault().Value : "ALL";
                string scheduleFilter = String.Empty;
                DBScheduler.SchedulingTypes.TryGetValue(scheduleFilterType, out scheduleFilter);

                // Read without an Exists guard, so the request must include ScheduleRequest.
                string scheduleRequest = request.Parameters
                    .Where(p => String.Compare(p.Name, "ScheduleRequest", true) == 0).FirstOrDefault().Value;

                JavaScriptSerializer jsonObject = new JavaScriptSerializer();
                // This first pass only picks the branch. The full fields come from the second
                // deserialization of the same string below.
                ScheduleRequestDTO scheduleType = jsonObject.Deserialize<ScheduleRequestDTO>(scheduleRequest);
                
                // String.Compare with a null MonthlyFreqType returns non-zero rather than
                // throwing. A null or unrecognized type therefore matches neither branch, and no
                // schedule is created.
                if (String.Compare(scheduleType.MonthlyFreqType, "day", true) == 0)
                {
                    response.Data = dbScheduler.CreateReOccurringJobScheduleMonthlyDayOccurrence(
                    jsonObject.Deserialize<MonthlyScheduleRequestByDayDTO>(scheduleRequest));
                }
                // The two types are tested independently, but a value cannot equal both, so at
                // most one branch runs.
                if (String.Compare(scheduleType.MonthlyFreqType, "relative", true) == 0)
                {
                    response.Data = dbScheduler.CreateReOccurringJobScheduleMonthlyRelativeOccurrence(
                        jsonObject.Deserialize<MonthlyScheduleRequestRelativeDTO>(scheduleRequest));
                }
               
            }, exceptionResult);

            //
            //  Save the exception response when exception occured.
            //
            if (!exceptionResult.Success)
            {
                // The message replaces any value written by a branch, so Data holds either a
                // result or an error text.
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
                return "AddRecurringMonthlyTimeSchedule";
            }
        }
    }
}
