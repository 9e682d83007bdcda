/*
 * Wraps one local private message queue of ActivityMessage objects. Initialize creates the queue
 * if it is absent and starts an asynchronous receive loop, and each completed receive is passed to
 * OnMessageArrived subscribers. Initialize must run before UnInitialize or any receive, since both
 * use the _queue field it sets. Send opens its own MessageQueue on each call instead of using
 * _queue. Both paths use an XmlMessageFormatter limited to ActivityMessage, so bodies written by
 * one side can be read by the other.
 */
using System;
using System.Messaging;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ConnectivityManagement
{
    public class ISMessageQueue
    {
        private const long _maxQueueSize = 1024 * 1024 * 1024; // up to 1G
        /// <summary>
        /// Static, so receive handlers of every ISMessageQueue instance in the process run one at a
        /// time.
        /// </summary>
        private static readonly object _lockObject = new object();

        private string _queueName = ".\\private$\\ISReportQueue2";
        private MessageQueue _queue = null;

        public event Action<ActivityMessage> OnMessageArrived;

        public void Initialize()
        {
            _CreateQueue();
            _InitQ();
        }

        public void Send(ActivityMessage msg)
        {
            MessageQueue messageQueue = null;
            try
            {
                messageQueue = new MessageQueue(_queueName);
                messageQueue.MessageReadPropertyFilter.AppSpecific = true;
                messageQueue.Formatter = new XmlMessageFormatter(new Type[] { typeof(ActivityMessage) });
                // The send is transactional only when the queue was created as transactional;
                // queue errors are logged and swallowed.
                messageQueue.Send(msg, messageQueue.Transactional ? MessageQueueTransactionType.Single : MessageQueueTransactionType.None);
            }
            catch (MessageQueueException e)
            {
                TraceLog.LogException("ISMessageQueue", e);
            }
        }

        public void UnInitialize()
        {
            // Purge deletes every message still waiting in the queue; _queue is set by Initialize,
            // so this needs Initialize to have run first.
            _queue.Purge();
            MessageQueue.EnableConnectionCache = false;
        }

        protected void _FireOnMessageArrived(ActivityMessage msg)
        {
            if (OnMessageArrived != null)
            {
                OnMessageArrived(msg);
            }
        }

        protected void m_rcvQueue_ReceiveCompleted(Object sender,
            ReceiveCompletedEventArgs asyncResult)
        {
            MessageQueue mq = null;
            try
            {
                // Subscribers run inside this lock, so a slow OnMessageArrived handler holds up
                // every other receive that uses the same lock.
                lock (_lockObject)
                {
                    mq = (MessageQueue)sender;
                    System.Messaging.Message m = mq.EndReceive(asyncResult.AsyncResult);
                    // A body that does not deserialize as ActivityMessage throws something other
                    // than MessageQueueException, which the general catch below logs.
                    ActivityMessage msg = (ActivityMessage)m.Body;
                    _FireOnMessageArrived(msg);
                }
            }
            catch (MessageQueueException e)
            {
                TraceLog.LogException("ISMessageQueue", e);
            }
            catch (Exception e)
            {
                TraceLog.LogException("ISMessageQueue", e);
            }
            finally
            {
                if (mq != null)
                {
                    mq.Close();
                }
                // Re-arms the receive in finally so the loop continues after a bad message or a
                // handler exception; each completion asks for exactly one more message.
                _queue.BeginReceive();
            }
        }

        private void _CreateQueue()
        {
            if (!MessageQueue.Exists(_queueName))
            {
                _queue = MessageQueue.Create(_queueName);
            }
        }

        private void _InitQ()
        {
            try
            {
                _queue = new MessageQueue(_queueName);
                MessageQueue.EnableConnectionCache = false;
                _queue.MaximumQueueSize = _maxQueueSize;
                _queue.ReceiveCompleted += new ReceiveCompletedEventHandler(m_rcvQueue_ReceiveCompleted);
                _queue.Formatter = new XmlMessageFormatter(new Type[] { typeof(ActivityMessage) });
                _queue.BeginReceive();
            }
            catch (MessageQueueException e)
            {
                TraceLog.LogException("ISMessageQueue", e);
            }
        }
    }
}
