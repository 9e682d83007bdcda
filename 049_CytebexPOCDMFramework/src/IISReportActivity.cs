/*
 * Contract that pairs a Send call, keyed by data type and ID, with a long-valued event.
 */
using System;
namespace Cytebex.POC.DM.Framework
{
    public interface IISReportActivity
    {
        event Action<long> OnQueueSendTestRequest;

        void Send(string dataType, long dataID);
    }
}
