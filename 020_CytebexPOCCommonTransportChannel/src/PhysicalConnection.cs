using System;
using System.Text;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.TransportChannels.ASTMTransportChannel
{
    /// <summary>
    /// What the TCP/IP and serial lines share: the status and events, and the cutting of the
    /// received bytes into link units (ENQ, ACK, NAK or EOT on its own, or a frame from STX up to
    /// its closing LF), which the transport channel's state handlers expect one at a time.
    /// </summary>
    public abstract class PhysicalConnection : IPhysicalConnection
    {
        /// <summary>
        /// Error code of a line that was lost or could not be opened.
        /// </summary>
        protected const string ConnectionLostErrorCode = "EX_17081";
        protected const string ConnectFailedErrorCode = "EX_17080";

        /// <summary>
        /// One byte a character both ways, so that checksums over characters are checksums over
        /// the bytes on the line.
        /// </summary>
        protected static readonly Encoding LineEncoding = Encoding.GetEncoding("ISO-8859-1");

        private readonly StringBuilder _unframedData = new StringBuilder();
        private ConnectionStatus _connectionStatus = ConnectionStatus.Disconnected;

        public event Action<ConnectionStatus> ConnectionChanged;

        public event Action<string> MessageReceived;

        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        public ConnectionStatus ConnectionStatus
        {
            get { return _connectionStatus; }
        }

        public abstract bool Connect(ASTMConfigurationDO configuration);

        public abstract bool Disconnect();

        public abstract void Send(string message);

        protected void SetConnectionStatus(ConnectionStatus status)
        {
            if (_connectionStatus != status)
            {
                _connectionStatus = status;
                if (ConnectionChanged != null)
                {
                    ConnectionChanged(status);
                }
            }
        }

        protected void RaiseError(string errorCode, string message, Exception exception)
        {
            if (WorkerThreadExceptionEvent != null)
            {
                WorkerThreadExceptionEvent(new ConnectivityErrorInfo
                {
                    ErrorCode = errorCode,
                    Message = message,
                    ActionMessage = "Connect",
                    InnerException = exception
                });
            }
        }

        /// <summary>
        /// Adds received data to what is still unframed and hands on each whole unit; other
        /// characters outside a frame are line noise and are dropped.
        /// </summary>
        protected void OnDataReceived(string data)
        {
            lock (_unframedData)
            {
                _unframedData.Append(data);

                while (_unframedData.Length > 0)
                {
                    char first = _unframedData[0];
                    string unit = null;

                    if (first == (char)ControlCharacter.STX)
                    {
                        int end = _unframedData.ToString().IndexOf((char)ControlCharacter.LF);
                        if (end < 0)
                        {
                            // The rest of the frame is still on its way.
                            break;
                        }

                        unit = _unframedData.ToString(0, end + 1);
                        _unframedData.Remove(0, end + 1);
                    }
                    else
                    {
                        if (first == (char)ControlCharacter.ENQ || first == (char)ControlCharacter.EOT
                            || first == (char)ControlCharacter.ACK || first == (char)ControlCharacter.NAK)
                        {
                            unit = first.ToString();
                        }

                        _unframedData.Remove(0, 1);
                    }

                    if (unit != null && MessageReceived != null)
                    {
                        MessageReceived(unit);
                    }
                }
            }
        }

        protected void ClearUnframedData()
        {
            lock (_unframedData)
            {
                _unframedData.Clear();
            }
        }
    }
}
