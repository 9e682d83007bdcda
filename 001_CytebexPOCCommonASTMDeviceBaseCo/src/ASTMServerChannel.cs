using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using Cytebex.POC.Common.Utilities.Logger;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// The socket side of one instrument session: reads the accepted socket, cuts the bytes into
    /// link units (a single control character, or a whole frame from STX to LF) for the low-level
    /// state machine, writes what the state machine sends, and raises ASTMMessageReceived with the
    /// records of each transfer.
    /// </summary>
    public class ASTMServerChannel
    {
        /// <summary>
        /// One byte a character both ways, so that checksums over characters are checksums over
        /// the bytes on the line.
        /// </summary>
        private static readonly Encoding _encoding = Encoding.GetEncoding("ISO-8859-1");

        private readonly object _locker = new object();
        private readonly StringBuilder _unframedData = new StringBuilder();
        private Socket _socket;
        private ASTMLowLevelStateMachine _stateMachine;
        private bool _messageDelivered;

        /// <summary>
        /// A transfer that ends before anyone listens is kept and handed to the first listener.
        /// </summary>
        private ASTMMessageReceivedEventArgs _undeliveredMessage;

        private EventHandler<ASTMMessageReceivedEventArgs> _astmMessageReceived;

        public ASTMServerChannel(DMLogger logger)
        {
            Logger = logger;
        }

        public DMLogger Logger { get; private set; }

        /// <summary>
        /// One link unit read from the socket, in the StringBuilder of the state object.
        /// </summary>
        public event EventHandler<ChannelMessageReceivedEventArgs> ChannelMessageReceived;

        /// <summary>
        /// The records of one transfer (each ending in CR); Status is false when the transfer
        /// timed out or the connection closed before EOT.
        /// </summary>
        public event EventHandler<ASTMMessageReceivedEventArgs> ASTMMessageReceived
        {
            add
            {
                ASTMMessageReceivedEventArgs held;
                lock (_locker)
                {
                    _astmMessageReceived += value;
                    held = _undeliveredMessage;
                    _undeliveredMessage = null;
                }

                if (held != null)
                {
                    value(this, held);
                }
            }
            remove
            {
                lock (_locker)
                {
                    _astmMessageReceived -= value;
                }
            }
        }

        public bool Initialize(Socket socket)
        {
            _socket = socket;

            _stateMachine = new ASTMLowLevelStateMachine(this);
            _stateMachine.StateMachinMessageReceivedEvent += _StateMachineMessageReceived;
            if (!_stateMachine.Initialize())
            {
                return false;
            }

            var stateObject = new StateObject { Socket = socket };
            try
            {
                socket.BeginReceive(stateObject.Buffer, 0, StateObject.BufferSize, SocketFlags.None, _ReceiveCallback, stateObject);
            }
            catch (Exception ex)
            {
                Logger.LogError("ASTM channel failed to read from the socket: " + ex.Message);
                return false;
            }

            Logger.LogContent("ASTM server channel initialized.");
            return true;
        }

        public void Uninitialize()
        {
            if (_stateMachine != null)
            {
                _stateMachine.StateMachinMessageReceivedEvent -= _StateMachineMessageReceived;
                _stateMachine.Uninitialize();
                _stateMachine = null;
            }

            _socket = null;
        }

        /// <summary>
        /// Sends records to the instrument through the low-level state machine (ENQ, frames, EOT).
        /// </summary>
        public bool SendMessage(List<string> messages)
        {
            return _stateMachine != null && _stateMachine.SendMessage(messages);
        }

        /// <summary>
        /// Writes text to the socket as it is: a control character or a whole frame.
        /// </summary>
        public void Send(string message)
        {
            Socket socket = _socket;
            if (socket == null)
            {
                return;
            }

            Logger.LogContent("ASTM channel sends: " + ASTMMessageUtility.ConvertTransferDataToASCIIString(message));
            try
            {
                socket.Send(_encoding.GetBytes(message));
            }
            catch (Exception ex)
            {
                Logger.LogError("ASTM channel failed to send: " + ex.Message);
            }
        }

        private void _ReceiveCallback(IAsyncResult ar)
        {
            var stateObject = (StateObject)ar.AsyncState;
            int bytesRead = 0;
            try
            {
                bytesRead = stateObject.Socket.EndReceive(ar);
            }
            catch (Exception)
            {
                // The socket was closed by this side (TerminateState) or reset by the instrument.
            }

            if (_socket == null)
            {
                // Uninitialized: the session is over and its logger may be closed already.
                return;
            }

            if (bytesRead <= 0)
            {
                _ConnectionClosed();
                return;
            }

            string data = _encoding.GetString(stateObject.Buffer, 0, bytesRead);
            Logger.LogContent("ASTM channel received: " + ASTMMessageUtility.ConvertTransferDataToASCIIString(data));

            foreach (string unit in _CutIntoUnits(data))
            {
                stateObject.StringBuilder.Clear();
                stateObject.StringBuilder.Append(unit);

                var handler = ChannelMessageReceived;
                if (handler != null)
                {
                    handler(this, new ChannelMessageReceivedEventArgs(stateObject));
                }
            }

            try
            {
                stateObject.Socket.BeginReceive(stateObject.Buffer, 0, StateObject.BufferSize, SocketFlags.None, _ReceiveCallback, stateObject);
            }
            catch (Exception)
            {
                _ConnectionClosed();
            }
        }

        /// <summary>
        /// Adds the data to what is still unframed and takes out each whole unit: ENQ, ACK, NAK or
        /// EOT on its own, or a frame from STX up to its closing LF. Other characters outside a
        /// frame are line noise and are dropped.
        /// </summary>
        private List<string> _CutIntoUnits(string data)
        {
            var units = new List<string>();
            _unframedData.Append(data);

            while (_unframedData.Length > 0)
            {
                char first = _unframedData[0];
                if (first == (char)ControlCharacters._STX)
                {
                    string text = _unframedData.ToString();
                    int end = text.IndexOf((char)ControlCharacters._LF);
                    if (end < 0)
                    {
                        // The rest of the frame is still on its way.
                        break;
                    }

                    units.Add(text.Substring(0, end + 1));
                    _unframedData.Remove(0, end + 1);
                }
                else
                {
                    if (first == (char)ControlCharacters._ENQ || first == (char)ControlCharacters._EOT
                        || first == (char)ControlCharacters._ACK || first == (char)ControlCharacters._NAK)
                    {
                        units.Add(first.ToString());
                    }

                    _unframedData.Remove(0, 1);
                }
            }

            return units;
        }

        private void _StateMachineMessageReceived(object sender, ASTMMessageReceivedEventArgs args)
        {
            _DeliverMessage(args);
        }

        /// <summary>
        /// A connection that closes before any transfer ended is handed on as an empty, incomplete
        /// message, so that the session waiting for one can end.
        /// </summary>
        private void _ConnectionClosed()
        {
            Logger.LogContent("ASTM channel connection closed.");
            if (!_messageDelivered)
            {
                _DeliverMessage(new ASTMMessageReceivedEventArgs(new List<string>(), false));
            }
        }

        private void _DeliverMessage(ASTMMessageReceivedEventArgs args)
        {
            EventHandler<ASTMMessageReceivedEventArgs> handler;
            lock (_locker)
            {
                _messageDelivered = true;
                handler = _astmMessageReceived;
                if (handler == null)
                {
                    _undeliveredMessage = args;
                }
            }

            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
