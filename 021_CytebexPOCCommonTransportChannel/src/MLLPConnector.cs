/*
 * Acts as the HL7 MLLP client. Start launches a background thread that connects through
 * TcpConnector, waiting between failed attempts, and on success reports Connected and resends any
 * pending message. Send encodes a message and then waits up to SendTimeout milliseconds for either
 * the sent signal or the disconnect signal, repeating up to SendRetry more times. _disconnectEvent
 * is shared by both paths, so Stop, which sets it, releases a blocked Send and ends the retry
 * loop. Decoded inbound messages and connection loss are passed upward as events, and give-up
 * failures are reported through WorkerThreadExceptionEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Cytebex.POC.Framework;
using TraceLog = Cytebex.POC.Framework.TraceLog;
using Cytebex.POC.Common.Diagnostics;

namespace Cytebex.POC.Common.TransportChannels.HL7TransportChannel
{
    /// <summary>
    /// MLLP(Minimal Lower Layer Protocol) transport as HL7 TCP Client
    /// </summary>
    class MllpConnector : IMllpTransport, IDisposable
    {
        TcpConnector _tcpConnector;
        /// <summary>
        /// Set by Stop so that waits in Send and in the connection thread return at once; it is
        /// reset each time a connection thread starts.
        /// </summary>
        readonly ManualResetEvent _disconnectEvent = new ManualResetEvent(false);
        /// <summary>
        /// Set whenever a received buffer decodes to at least one message, and reset at the start
        /// of each connection thread.
        /// </summary>
        ManualResetEvent _msgReceivedEvent = new ManualResetEvent(false);
        /// <summary>
        /// Reset before each send attempt and set by SendCompleted, so each wait in Send reacts to
        /// the completion of that attempt.
        /// </summary>
        readonly ManualResetEvent _msgSentEvent = new ManualResetEvent(false);
        readonly MllpParser _parser = new MllpParser();

        /// <summary>
        /// Keeps Start from launching a second connection thread; it is cleared when a connection
        /// succeeds, when retries run out, or when Stop runs.
        /// </summary>
        private bool _mllpstarting = false;
        private Thread _connectionThread = null;
        
        private string _remoteIp;
        private int _remotePort;
        /// <summary>
        /// Holds the last message whose TcpConnector.Send has not yet been seen to complete; the
        /// connection thread resends it after reconnecting.
        /// </summary>
        private string _pendingMessage;         // message not sent due to connection lost

        public MllpConnector()
        {
            _tcpConnector = new TcpConnector();
            _tcpConnector.MessageReceived += _TcpConnectorMessageReceived;
            _tcpConnector.SendCompleted += _TcpConnectorSendCompleted;
            _tcpConnector.ConnectionLost += _TcpConnectorConnectionLost;
        }

        public event Action<List<string>> MessageReceived;

        public event Action<ConnectionStatus> ConnectionStatusChanged;

        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        /// <summary>
        /// Retry count after connection failure.
        /// if ConnectRetries = 0, then never give-up
        /// </summary>
        public int ConnectRetries
        {
            get;
            set;
        }

        /// <summary>
        /// Wait time between two connect retry
        /// </summary>
        public int ConnectWaitTime
        {
            get;
            set;
        }
        
        /// <summary>
        /// Counts extra send attempts after the first, so a value of 3 lets Send try up to 4 times.
        /// </summary>
        public int SendRetry
        {
            get;
            set;
        }

        /// <summary>
        /// Milliseconds to wait, per attempt, for a send completion or a disconnect before sending
        /// again.
        /// </summary>
        public int SendTimeout
        {
            get;
            set;
        }

        public void Dispose()
        {
            // Stop runs first so the connection thread is aborted before the events it waits on
            // are disposed.
            Stop();
           
            if (_msgReceivedEvent != null)
            {
                _msgReceivedEvent.Dispose();
            }
            if(_disconnectEvent != null)
            {
                _disconnectEvent.Dispose();
            }
        }

        public void Send(string message)
        {
            if (string.IsNullOrEmpty(message) == false)
            {
                // Index 0 is the sent signal and index 1 the disconnect signal; the WaitAny result
                // below is compared against these indices.
                WaitHandle[] waitHandles = new WaitHandle[] { _msgSentEvent, _disconnectEvent };
                int waitReturn;
                int retry;

                for (retry = 0; retry <= SendRetry; retry++)
                {
                    _msgSentEvent.Reset();
                    // A true result clears the pending message; a false result keeps the message
                    // so the connection thread can resend it after reconnecting.
                    bool sync = _tcpConnector.Send(_parser.Encode(message));

                    if (sync)
                    {
                        _pendingMessage = String.Empty;
                    }
                    else
                    {
                        _pendingMessage = message;
                    }

                    // A completion (index 0) clears the pending message, a disconnect (index 1)
                    // leaves it pending, and a timeout loops round to send again.
                    waitReturn = WaitHandle.WaitAny(waitHandles, SendTimeout);

                    if (waitReturn != WaitHandle.WaitTimeout)
                    {
                        if (waitReturn == 0)
                        {
                            _pendingMessage = String.Empty;
                        }
                        break;  // send succeeded or disconnect event received
                    }

                } // for

                // A break leaves retry at most SendRetry, so only a loop that ran to its end
                // reaches SendRetry + 1, for example 4 when SendRetry is 3.
                if (retry > SendRetry)
                {
                    // timeout after retries
                    if (WorkerThreadExceptionEvent != null)
                    {
                        ConnectivityErrorInfo errInfo = new ConnectivityErrorInfo()
                        {
                            ErrorCode = "EX_17082",
                            Message = "Failed to send test result to LIS HL7 server after retries",
                            ActionMessage = "Send"
                        };
                        WorkerThreadExceptionEvent(errInfo);
                    }
                    
                } // if
            }
        }

        public void Start(string address, int port)
        {
            //prevent it from being called multiple times
            if (!_mllpstarting)
            {
                _LogInfo("MLLPConnector starting.");
                _mllpstarting = true;
                _remoteIp = address;
                _remotePort = port;

                _connectionThread = new Thread(_MllpConnectionThreadProc)
                {
                    IsBackground = true,
                    Name = "HL7 MLLP Connection"
                };

                _connectionThread.Start();
            }
        }

        public void Stop()
        {
            // Setting the disconnect event first releases a Send blocked in WaitAny and cuts short
            // the thread's wait between attempts.
            _disconnectEvent.Set();
            _tcpConnector.Stop();
            if (null != _connectionThread)
            {
                // Abort raises ThreadAbortException inside the connection thread, which the thread
                // procedure catches so it can log and leave its loop.
                _connectionThread.Abort();
                _connectionThread = null;
            }
            _mllpstarting = false;
        }

        private void _TcpConnectorMessageReceived(byte[] buffer)
        {
            if (buffer.Length > 0)
            {
                List<string> messages = _parser.Decode(buffer);
                // MessageReceived is raised only when decoding yields at least one message.
                if (messages.Count > 0)
                {
                    _msgReceivedEvent.Set();
                    if (MessageReceived != null)
                    {
                        MessageReceived(messages);
                    }
                }
            }
        }

        private void _TcpConnectorSendCompleted(Socket socket)
        {
            _msgSentEvent.Set();
        }

        private void _TcpConnectorConnectionLost()
        {
            // Only the status is reported here; nothing in this handler restarts the connection
            // thread.
            if (ConnectionStatusChanged != null)
            {
                ConnectionStatusChanged(ConnectionStatus.Disconnected);
            }

        }

        private void _MllpConnectionThreadProc(Object state)
        {
            // Both events are reset at the start of each run so that a Set left over from an
            // earlier Stop cannot end this run's waits immediately.
            _msgReceivedEvent.Reset();
            _disconnectEvent.Reset();
            // Starting at -1 makes the first failure count as 0. With ConnectRetries of 3 the
            // counts run 0, 1, 2, 3, so the fourth failure gives up.
            int connAttempts = -1;

            while (true)
            {
                try
                {
                    _tcpConnector.Start(_remoteIp, _remotePort);
                    // Clearing the flag on success lets a later Start launch a new connection
                    // thread.
                    _mllpstarting = false;
                    
                    if (ConnectionStatusChanged != null)
                    {
                        ConnectionStatusChanged(ConnectionStatus.Connected);
                    }                    
                    // connection detected, TCP connector will then go to Receive mode

                    if (string.IsNullOrEmpty(_pendingMessage) == false)
                    {
                        // Runs Send's full wait-and-retry loop on this thread for the message an
                        // earlier Send left pending, before the thread exits.
                        Send(_pendingMessage);
                    }

                    // The thread ends after one successful connection, so a later loss only raises
                    // Disconnected.
                    break;
                }
                catch (ThreadAbortException)
                {
                    TraceLog.LogInfo(ObjectName.ASTM_TRACE, "Mllp connection thread is aborted.");
                    break;
                }
                catch (Exception exc)
                {
                    ++connAttempts;

                    // With a positive limit, reaching it raises EX_17059, stops the connector and
                    // clears the start flag; with zero, failures only log and keep retrying.
                    if (ConnectRetries > 0)
                    {
                        if (connAttempts >= ConnectRetries)
                        {
                            TraceLog.LogError(ObjectName.HL7_TRACE, string.Concat("Exception: ", exc.Message, ". Retried ", connAttempts, " times."));
                            
                            if (WorkerThreadExceptionEvent != null)
                            {
                                ConnectivityErrorInfo errInfo = new ConnectivityErrorInfo()
                                {
                                    ErrorCode = "EX_17059",
                                    Message = "Failed to connect to LIS HL7 server after retries",
                                    ActionMessage = "Connect",
                                    InnerException = exc
                                };
                                WorkerThreadExceptionEvent(errInfo);
                            }

                            _tcpConnector.Stop();
                            _mllpstarting = false;
                        }
                        else
                        {
                            _LogInfo(string.Format("MLLPConnector try to re-connect in {0} seconds.", ConnectWaitTime / 1000));
                        }
                    }
                    else
                    {
                        _LogInfo(string.Format("MLLPConnector try to re-connect in {0} seconds.", ConnectWaitTime / 1000));

                        // give message to OPS
                        if (connAttempts ==3  && WorkerThreadExceptionEvent != null)
                        {
                            ConnectivityErrorInfo errInfo = new ConnectivityErrorInfo()
                            {
                                ErrorCode = "EX_17087",
                                Message = "Failed to establish HL7 connection with LIS server. Trying to reconnect.",
                                ActionMessage = "Connect",
                                InnerException = exc
                            };
                            WorkerThreadExceptionEvent(errInfo);
                        }
                    }

                }

                // Leaves immediately after the failure that reaches the limit, without a further
                // wait; a zero limit never matches here.
                if (ConnectRetries != 0 && connAttempts >= ConnectRetries)
                {
                    break;
                }

                // Pauses ConnectWaitTime milliseconds between attempts; a Stop during the pause
                // sets the event and ends the loop.
                if (_disconnectEvent.WaitOne(ConnectWaitTime) == true)
                {
                    break; //signalled, other part wants disconnect: stop the retries
                }

            } // while            
        }

        private void _LogInfo(string message)
        {
            Cytebex.POC.Framework.TraceLog.LogInfo(Common.Diagnostics.ObjectName.HL7_TRACE, message);
        }
    }
}
