/*
 * Posts an ActivityMessage carrying a data type and an ID to the same private queue path that
 * ISMessageQueue reads. It uses the same XmlMessageFormatter type list so the receiver can
 * deserialize the body. Queue errors are logged and swallowed, so callers get no sign of a failed
 * send.
 */
using System;
using System.Messaging;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ConnectivityManagement
{
    public class ISReportActivity : IISReportActivity
    {
        private string _queueName = ".\\private$\\ISReportQueue2";

        public event Action<long> OnQueueSendTestRequest;

        public void Send(string dataType, long dataID)
        {
            try
            {
                MessageQueue messageQueue = new MessageQueue(_queueName);
                messageQueue.MessageReadPropertyFilter.AppSpecific = true;
                messageQueue.Formatter = new XmlMessageFormatter(new Type[] { typeof(ActivityMessage) });

                ActivityMessage msg = new ActivityMessage();
                msg.DataType = dataType;
                msg.DataID = dataID;
                // Label is set on the queue object, not on the message being sent.
                messageQueue.Label = "ACTIVITY";
                messageQueue.Send(msg);

            }
            catch (MessageQueueException e)
            {
                TraceLog.LogException("ISReportActivity", e);
            }
        }

        private void HandleOnQueueSendTestRequest(long id)
        {
            if (OnQueueSendTestRequest != null)
            {
                OnQueueSendTestRequest(id);
            }
        }
    }
}
