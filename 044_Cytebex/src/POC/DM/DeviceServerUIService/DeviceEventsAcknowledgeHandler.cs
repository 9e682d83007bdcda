/*
 * Marks a set of device events as acknowledged and returns a summary row for each event it
 * changed. Process runs the work inside the exception manager and reports any failure as an error
 * response carrying the message. ProcessAcknowledge opens a data accessor for the call and
 * disposes of it in a finally block, even when an exception occurs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.Common.DataProvider;
using System.Data.Objects;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    public class DeviceEventsAcknowledgeHandler : BaseHandler
    {
        public override ResponseDO Process( RequestDO request )
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO exStatus = new ExceptionStatusDO();
            // Exceptions thrown inside the lambda are recorded in exStatus, so a failure turns up
            // as Success being false rather than as a thrown exception.
            DMExceptionMgr.Process( () => { response.Data = ProcessAcknowledge(request, response); }, exStatus, null );
            if ( !exStatus.Success )
            {
                response.Error = true;
                // On failure, the message replaces any partial data the lambda may already have
                // assigned.
                response.Data = exStatus.Message;
            }
            return response;
        }

        private List<AcknowledgedDeviceEventsData> ProcessAcknowledge( RequestDO request, ResponseDO response )
        {
            // Parameter 1 is the acknowledging user, and parameter 2 is a list of record IDs
            // separated by "~". For example, "12~~15" parses to [12, 15] because empty entries are
            // dropped. A non-numeric entry makes long.Parse throw, which fails the whole request
            // before anything is saved.
            var acknowledgedBy = request.Parameters[1].Value;
            string recordIDStr = request.Parameters[2].Value;
            string[] delimintor = new string[] { "~" };
            long[] recordIDS = recordIDStr.Split(delimintor, StringSplitOptions.RemoveEmptyEntries)
                                        .Select(x => long.Parse(x)).ToArray();

            List<AcknowledgedDeviceEventsData> acknowledgedData = null;
            DataAccessor da = new DataAccessor();
            try
            {
                var eventsQuery = da.LoadQuery<DeviceEventDO>(MergeOption.OverwriteChanges);
                // The query matches only unacknowledged events of type "F". IDs that are already
                // acknowledged, of another type or unknown are skipped silently, so repeating a
                // request changes nothing a second time.
                List<DeviceEventDO> targetEvents = eventsQuery.Where(c => recordIDS.Contains(c.ID) && c.EventType == "F" && c.Acknowledged == false).ToList();
                if ( null != targetEvents && targetEvents.Count > 0 )
                {
                    acknowledgedData = new List<AcknowledgedDeviceEventsData>();
                    foreach( DeviceEventDO dev in targetEvents )
                    {
                        dev.Acknowledged = true;
                        dev.AcknowledgedBy = acknowledgedBy;
                        dev.AcknowledgedDateTime = DateTime.Now;
                        dev.SetState(DOState.Updated);
                        // Each event is saved on its own, so a failure partway through leaves the
                        // earlier events already saved.
                        da.SaveChanges(dev);

                        AcknowledgedDeviceEventsData data = new AcknowledgedDeviceEventsData();
                        data.ID = dev.ID;
                        data.Acknowledged = true;
                        data.AcknowledgedBy = acknowledgedBy;
                        data.AcknowledgedDateTime = dev.AcknowledgedDateTime.HasValue ? DateUtilities.ConvertToDateTimeString(dev.AcknowledgedDateTime) : "-";
                        acknowledgedData.Add(data);
                    }
                }
            }
            finally
            {
                if ( null != da )
                    da.Dispose();
            }
            // Null when no event matched, not an empty list.
            return acknowledgedData;
        }

    }

    class AcknowledgedDeviceEventsData
    {
        public long ID { get; set; }
        public bool Acknowledged { get; set; }
        public string AcknowledgedBy { get; set; }
        public string AcknowledgedDateTime { get; set; }
    }
}
