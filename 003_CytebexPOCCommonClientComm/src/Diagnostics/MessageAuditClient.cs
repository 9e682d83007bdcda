/*
 * Buffers audit records of incoming and outgoing messages in a static concurrent queue and
 * forwards them in batches over a local named pipe to a message audit service. Initialize records
 * the module name and starts a five-second timer. Open must also be called to create the pipe
 * proxy, because the timer handler does nothing while the proxy is null. On each tick the handler
 * drains the queue into one list and sends it, or sends a heartbeat envelope when the queue is
 * empty. Communication failures call Open again; a successful send resets its retry count.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Timers;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.ClientComm.Diagnostics
{

    public class MessageAuditClient
    {
        #region Fields

        private static IMessageAudit _namedPipeProxy = null;
        private static string _clientCommModuleName;
        private static List<MessageEnvelopeDO> _messageList = new List<MessageEnvelopeDO>();
        private static ConcurrentQueue<MessageEnvelopeDO> _messageQueue = new ConcurrentQueue<MessageEnvelopeDO>();
        /// <summary>
        /// System.Timers.Timer with a 5000 ms interval; its Elapsed handler runs on thread-pool
        /// threads, so ticks can overlap.
        /// </summary>
        private static Timer _messageAuditTimer = new Timer(5000);
        /// <summary>
        /// Serializes timer ticks so two overlapping handlers never drain the queue or use the
        /// proxy at the same time.
        /// </summary>
        private static object _messageAuditLock = new object();
        /// <summary>
        /// A single envelope reused for every heartbeat; only its module name and type are set
        /// before sending.
        /// </summary>
        private static MessageEnvelopeDO _heartBeatMessageEnvelopeDO = new MessageEnvelopeDO();
        /// <summary>
        /// Counts Open calls since the last successful send; compared against 120 in Open.
        /// </summary>
        private static int _connectionRetrialCount = 0;

        #endregion

        #region Methods

        public static void Initialize(string clientCommModuleName)
        {
            _clientCommModuleName = clientCommModuleName;
            _messageList     = new List<MessageEnvelopeDO>();

            // Each call adds another subscription to the shared timer, so calling Initialize twice
            // runs the handler twice per tick.
            _messageAuditTimer.Elapsed += _OnMessageAuditTimerEvent;
            _messageAuditTimer.Start();
        }

        private static IMessageAudit _InitializeNamedPipeProxy()
        {
            try
            {
                // CreateChannel does not connect yet; the pipe opens on the first OnMessages call,
                // so connection failures surface in the timer handler rather than here.
                var pipeFactory = new ChannelFactory<IMessageAudit>(

                                     new NetNamedPipeBinding(),
                                     new EndpointAddress("net.pipe://localhost/MessageAuditService"));

                return pipeFactory.CreateChannel();
            }
            catch (System.Exception)
            {
                // A null proxy makes the timer handler skip sending until a later Open succeeds.
                return null;
            }
        }


        public static void Open()
        {
            _connectionRetrialCount++;

            // Calls 1 to 119 create a new proxy; from the 120th call without a successful send in
            // between, the existing proxy is kept as is.
            if (_connectionRetrialCount < 120)
            {
                _namedPipeProxy = _InitializeNamedPipeProxy();
            }
        }

        public static void Close()
        {
            // Only stops the timer; records still queued stay in the queue and the proxy is left
            // as it is.
            _messageAuditTimer.Stop();
        }

        #endregion

        #region Methods

        public static void LogIncomingMessage(MessageDO messageDO)
        {
            // The send time is unknown for incoming messages, so it is stored as DateTime.MinValue
            // and this module is recorded as the receiver.
            _messageQueue.Enqueue(new MessageEnvelopeDO()
            {
                ModuleName = _clientCommModuleName,
                MessageName = messageDO.Name,
                MessageUID = messageDO.UniqueID,
                Sender = messageDO.Source,
                SendTimeStamp = System.DateTime.MinValue,
                Receiver = _clientCommModuleName,
                ReceiveTimeStamp = System.DateTime.Now,
                MessageEnvelopeColor = MessageEnvelopeType.Incoming
            });
        }

        public static void LogOutgoingMessage(MessageDO messageDO, bool isResponseToOriginalCommand = false)
        {
            // The receiver is not known when sending, so it is left empty; with the response flag
            // set a message named "StartJob" is displayed as "StartJobResponse".
            _messageQueue.Enqueue(new MessageEnvelopeDO()
            {
                ModuleName = _clientCommModuleName,
                MessageName = messageDO.Name,
                MessageDisplayName = isResponseToOriginalCommand ? messageDO.Name + "Response" : messageDO.Name,
                MessageUID = messageDO.UniqueID,
                Sender = messageDO.Source,
                SendTimeStamp = System.DateTime.Now,
                Receiver = string.Empty,
                ReceiveTimeStamp = System.DateTime.MinValue,
                MessageEnvelopeColor = MessageEnvelopeType.Outgoing
            });
        }

        private static void _OnMessageAuditTimerEvent(object source, ElapsedEventArgs e)
        {
            lock (_messageAuditLock)
            {
                if (_namedPipeProxy != null)
                {
                    try
                    {
                        var list = new List<MessageEnvelopeDO>();

                        if (_messageQueue.Count() > 0)
                        {
                            MessageEnvelopeDO messageEnvelop;
                            // Records enqueued by other threads while this loop runs are picked up
                            // in the same batch.
                            while (_messageQueue.Count() > 0 && _messageQueue.TryDequeue(out messageEnvelop))
                            {
                                list.Add(messageEnvelop);
                            }

                            if (list.Count() > 0)
                            {
                                // Records already dequeued into the list are not put back if this
                                // send throws.
                                _namedPipeProxy.OnMessages(list);
                            }
                        }
                        else // Heart Beat
                        {
                            _heartBeatMessageEnvelopeDO.ModuleName = _clientCommModuleName;
                            _heartBeatMessageEnvelopeDO.MessageEnvelopeColor = MessageEnvelopeType.HeartBeat;
                            list.Add(_heartBeatMessageEnvelopeDO);
                            _namedPipeProxy.OnMessages(list);
                        }
                        // Any successful send, batch or heartbeat, resets the count so Open may
                        // create proxies again.
                        _connectionRetrialCount = 0;
                    }
                    catch (EndpointNotFoundException)
                    {
                        // Both endpoint-not-found and other communication failures try to replace
                        // the proxy through Open.
                        Open();
                    }
                    catch (CommunicationException)
                    {
                        Open();
                    }
                    catch (System.Exception ex)
                    {
                        // Any other exception is swallowed; the proxy and the retry count are left
                        // unchanged.
                        string name = ex.GetType().Name;
                    }
                }
            }
        }

        #endregion
    }
}
