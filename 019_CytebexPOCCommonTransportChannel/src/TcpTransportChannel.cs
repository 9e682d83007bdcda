/*
 * Carries XML text messages over one TCP socket at a time. The socket comes from an outbound
 * connect through TcpRemoteConnector, an inbound accept through TcpTransportListener, or a caller
 * through HookToRemoteSocket. Each of these closes the previous socket if it differs, points the
 * async receiver at the new one and raises a Connected status. Incoming byte chunks are decoded
 * into a shared text buffer, which is scanned for the closing tag of the first root element so
 * that a complete message can be raised. Outgoing strings are encoded with the same text encoding
 * and written straight to the socket. Disconnect tears down the listener, the connector and the
 * socket, and raises Disconnected only if a socket was open.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Xml;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.TransportChannels
{
	public class TcpTransportChannel : ITCPIPTransportChannel
	{
		/// <summary>
		/// Marks the start of each message; the buffer cleanup cuts back to its last occurrence.
		/// </summary>
		private const string _POCT1_START_STRING = "<?xml ";

		/// <summary>
		/// Serializes _CloseMemberSocket only; the other paths that assign _socket do not take this
		/// lock.
		/// </summary>
		private readonly object _locker = new Object();

		/// <summary>
		/// Set by Connect and cleared on Connected, on a null-socket connect result, or by
		/// Disconnect; while it is set, Connect does nothing.
		/// </summary>
		private bool _attemptingConnect;
		private TcpIPTransportChannelConfigDO _channelInfo;
		private ConnectionStatus _connectionStatus;
		/// <summary>
		/// Created on the first socket and reused for later ones until _StopDataReceiver drops it.
		/// </summary>
		private TcpAsyncDataReceiver _dataReceiver;
		private Socket _socket;
		private TcpRemoteConnector _remoteConnector;
		private TcpTransportListener _tcpListener;
		/// <summary>
		/// Decoded text not yet returned as a message; it starts null, which += treats as empty.
		/// </summary>
		private string _receiveBuffer;
		/// <summary>
		/// Kept across chunks so a multi-byte character split between reads decodes correctly;
		/// reset when the socket closes.
		/// </summary>
		private Decoder _receiveDecoder;
		/// <summary>
		/// Only the exact value "Unicode" selects UTF-16 little-endian; any other value is handled
		/// as UTF-8.
		/// </summary>
		private string _textEncoding;

		public TcpTransportChannel()
		{
			_textEncoding = "UTF-8";
		}

		public TcpTransportChannel(string encoding)
		{
			if (encoding.IsNullOrEmpty())
			{
				_textEncoding = "UTF-8";
			}
			else
			{
				_textEncoding = encoding;
			}
		}

		#region ITCPIPTransportChannel implementations
		public event ConnectionChangedHandler OnConnectionChanged;

		public event Action<string> OnMessageArrived;

		/// <summary>
		/// Event handler for fail to establish POCT1 connection.
		/// </summary>
		public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

		public TransportChannelDO ChannelInfo
		{
			get
			{
				return _channelInfo;
			}
		}

		public ConnectionStatus ConnectionStatus
		{
			get
			{
				return _connectionStatus;
			}
		}

		public Socket RemoteSocket
		{
			get
			{
				return _socket;
			}
		}

		/// <summary>
		/// Reads and writes the stored config, so it needs Initialize to have supplied one.
		/// </summary>
		public string RemoteHostIp
		{
			get
			{
				return ChannelInfo.HostName;
			}
			set
			{
				ChannelInfo.HostName = value;
			}
		}

		/// <summary>
		/// Unlike the connector and listener paths, this raises Connected before the receiver is
		/// attached.
		/// </summary>
		public void HookToRemoteSocket(string remoteIp, Socket socket)
		{
			_LogInfo("Transport Channel hook to remote socket.");

			// Close existing socket.
			if (_socket != null && _socket != socket)
			{
				_socket.Close();
			}

			_socket = socket;

			// the connector listens once told of the connection, so the socket is read after
			_FireOnConnectionChanged(ConnectionStatus.Connected);
			_StartDataReceiver();
		}

		public void Send(string xmlMessage, bool sendResponse)
		{
			SendMessage(xmlMessage);
		}

		/// <summary>
		/// Raw bytes bypass the text encoding; the call does nothing while no socket is set.
		/// </summary>
		public void Send(byte[] message, bool sendResponse)
		{
			if (_socket != null)
			{
				_socket.Send(message, message.Length, SocketFlags.None);
			}
		}
		#endregion Implementations

		#region ITransportChannel implementations

		public void Initialize(TransportChannelDO channelDO)
		{
			// A TCP config object is kept as is; any other non-null object is copied into a new
			// TCP config, and null leaves the previous config in place.
			if (channelDO is TcpIPTransportChannelConfigDO)
			{
				_channelInfo = (TcpIPTransportChannelConfigDO)channelDO;
			}
			else if (channelDO != null)
			{
				// Only these five fields are copied, so the TCP-only fields keep their defaults.
				_channelInfo = new TcpIPTransportChannelConfigDO
				{
					HostName = channelDO.HostName,
					Port = channelDO.Port,
					IPAddress = channelDO.IPAddress,
					HeartBeatIntervalInMilliSeconds = channelDO.HeartBeatIntervalInMilliSeconds,
					TimeoutIntervalInMilliSeconds = channelDO.TimeoutIntervalInMilliSeconds,
				};
			}
		}

		/// <summary>
		/// Detaching the handlers first means later connector or listener events no longer reach
		/// this channel.
		/// </summary>
		public void Uninitialize()
		{
			if (_remoteConnector != null)
			{
				_remoteConnector.SocketConnected -= _RemoteConnectorSocketConnected;
				_remoteConnector.RemoteConnectionFailed -= _RemoteConnectorRemoteConnectionFailed;
				_remoteConnector = null;
			}

			if (_tcpListener != null)
			{
				_tcpListener.RemoteConnectionAccepted -= _TcpListenerRemoteConnectionAccepted;
				_tcpListener.UnInitialize();
				_tcpListener = null;
			}
		}

		public void Connect()
		{
			if (!_attemptingConnect)
			{
				// The status is reset without raising OnConnectionChanged.
				_connectionStatus = ConnectionStatus.Disconnected;
				_attemptingConnect = true;

				// The connector and its handler subscriptions are created once and reused by later
				// Connect calls.
				if (_remoteConnector == null)
				{
					_remoteConnector = new TcpRemoteConnector();
					_remoteConnector.SocketConnected += _RemoteConnectorSocketConnected;
					_remoteConnector.RemoteConnectionFailed += _RemoteConnectorRemoteConnectionFailed;
				}

				_remoteConnector.RemoteConnect(_channelInfo);
			}
		}

		public void Disconnect()
		{
			try
			{
				// Clearing the flag here lets a later Connect (for example from Resume) start a
				// new attempt.
				_connectionStatus = ConnectionStatus.Disconnected;
				_attemptingConnect = false;
				StopListening();

				if (_remoteConnector != null)
				{
					// Handlers are detached before RemoteDisconnect so any events that the
					// teardown raises are not handled here.
					_remoteConnector.SocketConnected -= _RemoteConnectorSocketConnected;
					_remoteConnector.RemoteConnectionFailed -= _RemoteConnectorRemoteConnectionFailed;
					_remoteConnector.RemoteDisconnect();
					_remoteConnector = null;
				}

				_CloseMemberSocket();
			}
			catch (Exception)
			{
				// Any exception is logged and swallowed, so callers cannot tell whether teardown
				// completed.
				_LogInfo("Exception in TransportChannel Disconnect");
			}
		}

		public void Send(string xmlMessage)
		{
			SendMessage(xmlMessage);
		}

		public void SetRemotePort(short port)
		{
			if (_channelInfo != null)
			{
				// The short port is stored as its decimal string; before Initialize the call is
				// ignored.
				_channelInfo.RemotePort = port.ToString();
			}
		}

		public void Pause()
		{
			_LogInfo("Entering Pause");
			Disconnect();
			_LogInfo("Exiting Pause");
		}

		public void Resume()
		{
			_LogInfo("Entering Resume");
			Connect();
			_LogInfo("Exiting Resume");
		}

		public void StartListening()
		{
			if (_tcpListener == null)
			{
				_LogInfo("Tcp Transport Channel start listening.");

				_tcpListener = new TcpTransportListener();
				// The local port is parsed from the config string; a null config or a non-numeric
				// port throws here.
				_tcpListener.Initialize(Convert.ToInt32(((TcpIPTransportChannelConfigDO)ChannelInfo).LocalListeningDataPort));
				_tcpListener.RemoteConnectionAccepted += _TcpListenerRemoteConnectionAccepted;
				_tcpListener.StartListening();
			}
		}

		public void StopListening()
		{
			if (_tcpListener != null)
			{
				_LogInfo("Tcp Transport Channel stop listening.");

				_tcpListener.RemoteConnectionAccepted -= _TcpListenerRemoteConnectionAccepted;
				_tcpListener.StopListening();
				_tcpListener = null;
			}
		}
		#endregion Implementations

		#region private methods

		/// <summary>
		/// Outgoing text follows _textEncoding; only "Unicode" selects UTF-16 little-endian.
		/// </summary>
		private void SendMessage(string xmlStream)
		{
			if (_socket != null)
			{
				var data = _textEncoding == "Unicode"
					? new UnicodeEncoding(bigEndian: false, byteOrderMark: false).GetBytes(xmlStream)
					: Encoding.UTF8.GetBytes(xmlStream);
				// The whole encoded buffer is passed in one Send call on the current socket.
				_socket.Send(data, data.Length, SocketFlags.None);
			}
		}

		private void _CloseMemberSocket()
		{
			lock (_locker)
			{
				_LogInfo("Tcp Transport Channel closes member socket.");

				// Stopping the receiver first unsubscribes it, so no chunk or error callback
				// arrives while the socket is closed.
				_StopDataReceiver();

				if (_socket != null)
				{
					_socket.Close();
					_socket = null;
					// Resetting the buffer and decoder keeps a partial message or character from
					// the old connection out of the next one.
					_receiveBuffer = String.Empty;
					_receiveDecoder = null;

					// Raised only when a socket existed, so repeated closes report Disconnected
					// once.
					_FireOnConnectionChanged(ConnectionStatus.Disconnected);
				}
			}
		}
		#endregion

		#region TcpAsyncDataReceiver events

		/// <summary>
		/// Each chunk is decoded with a decoder that carries partial characters over to the next
		/// chunk before being appended to the buffer. Text decoding
		/// follows _textEncoding, and only the exact value "Unicode" selects UTF-16 little-endian.
		/// </summary>
		private void _DataReceiverMessageReceived(string xmlMessage, Byte[] dataArray)
		{
			try
			{
				string xmlData;
				if (_textEncoding == "Unicode")
				{
					var unicoder = new UnicodeEncoding(bigEndian: false, byteOrderMark: false);
					_receiveDecoder = _receiveDecoder ?? unicoder.GetDecoder();
				}
				else
				{
					var utf8 = new UTF8Encoding(encoderShouldEmitUTF8Identifier: false);
					_receiveDecoder = _receiveDecoder ?? utf8.GetDecoder();
				}
				// The decoder's count includes bytes held over from the previous chunk, so the
				// array fits the output.
				var chars = new char[_receiveDecoder.GetCharCount(dataArray, 0, dataArray.Length)];
				// GetChars returns the number of characters actually written; trailing bytes of an
				// incomplete character stay in the decoder.
				xmlData = new string(chars, 0, _receiveDecoder.GetChars(dataArray, 0, dataArray.Length, chars, 0));

				// Break the message stream to individual messages.
				if (!xmlData.IsNullOrEmpty())
				{
					_receiveBuffer += xmlData;

					// One complete message at most is taken per chunk; any text after it stays
					// buffered.
					string completeMessage = _ParseReceiveBuffer();
					if (!completeMessage.IsNullOrEmpty())
					{
						_FireOnMessageArrived(completeMessage);
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.LogException("TcpTransportChannel", ex);
				// Clearing the buffer stops one malformed fragment from making every later parse
				// fail.
				_receiveBuffer = String.Empty;
			}
		}

		/// <summary>
		/// Returns the first complete message in _receiveBuffer, or an empty string, and leaves the
		/// rest of the text in the buffer.
		/// </summary>
		private string _ParseReceiveBuffer()
		{
			string completeMessage = String.Empty;

			byte[] data;
			// The buffer is re-encoded so that XmlReader can read it as a byte stream.
			if (_textEncoding == "Unicode")
			{
				var unicoder = new UnicodeEncoding(bigEndian: false, byteOrderMark: false);
				data = unicoder.GetBytes(_receiveBuffer);
			}
			else
			{
				var utf8 = new UTF8Encoding(encoderShouldEmitUTF8Identifier: false);
				data = utf8.GetBytes(_receiveBuffer);
			}
			var stream = new MemoryStream(data);

			// Find the root element.
			var xreaderSettings = new XmlReaderSettings();
			xreaderSettings.IgnoreWhitespace = true;
			xreaderSettings.IgnoreComments = true;
			var xreader = XmlReader.Create(stream, xreaderSettings);
			String rootElementName = null;
			try
			{
				// MoveToContent reads only as far as the first element's start tag, so later or
				// partial messages in the buffer are not parsed here.
				if (xreader.MoveToContent() == XmlNodeType.Element)
				{
					rootElementName = xreader.Name;
				}
			}
			catch (XmlException)
			{
				// A buffer that ends inside a tag is kept until the rest of the tag arrives.
				if (_receiveBuffer.LastIndexOf('<') <= _receiveBuffer.LastIndexOf('>'))
				{
					throw;
				}
			}
			xreader.Close();

			// With no root name (for example, a tag cut off mid-buffer), nothing is returned and
			// the buffer is kept.
			if (!rootElementName.IsNullOrEmpty())
			{
				// Find the ending xml mark for this root XML element.
				string endingMark = "</" + rootElementName + ">";
				var msgEndPos = _receiveBuffer.IndexOf(endingMark);
				// A result of -1 means that the closing tag has not arrived yet.
				if (msgEndPos > 0)
				{
					if (_receiveBuffer.Length == msgEndPos + endingMark.Length)
					{
						completeMessage = _receiveBuffer;
						_receiveBuffer = String.Empty;
					}
					else if (_receiveBuffer.Length > msgEndPos + endingMark.Length)
					{
						// For example, with the buffer "<A>1</A><B/>", the end tag "</A>" is at 4,
						// so 4+4=8 characters "<A>1</A>" are returned and "<B/>" stays buffered.
						completeMessage = _receiveBuffer.Substring(0, msgEndPos + endingMark.Length);
						var nextMessageStart = _receiveBuffer.Substring(msgEndPos + endingMark.Length);
						// Trim strips NUL and space characters from both ends of the remainder.
						_receiveBuffer = nextMessageStart.Trim('\0', ' ');
					}
				}
				else
				{
					// Clean up wrong partial messages.
					msgEndPos = _receiveBuffer.LastIndexOf(_POCT1_START_STRING);
					// A message start that is already at or near the front is left alone. For
					// "<?xml ?><A><?xml ?><B>", the last start is at 11, which is greater than 6,
					// so the buffer becomes "<?xml ?><B>".
					if (msgEndPos > _POCT1_START_STRING.Length)
					{
						var lastMessageStart = _receiveBuffer.Substring(msgEndPos);
						_receiveBuffer = lastMessageStart.Trim('\0', ' ');

						_LogInfo("Incomplete message received.");
					}
				}
			}

			return completeMessage;
		}

		private void _DataReceiverSocketError(Socket socket)
		{
			_LogInfo("Tcp Transport Channel received SocketError event from async data receiver.");
			_CloseMemberSocket();
		}
		#endregion

		#region fire events
		/// <summary>
		/// The status is stored before the event fires, so handlers that read ConnectionStatus see
		/// the new value.
		/// </summary>
		private void _FireOnConnectionChanged(ConnectionStatus connectionStatus)
		{
			_connectionStatus = connectionStatus;
			// _attemptingConnect is cleared here on a Connected status. Until then, further
			// Connect calls are ignored; Disconnect and a final connect failure clear it elsewhere.
			if (_attemptingConnect && _connectionStatus == ConnectionStatus.Connected)
			{
				_attemptingConnect = false;
			}

			if (OnConnectionChanged != null)
			{
				OnConnectionChanged(this, new ConnectionEventArgs { ConnectionStatus = _connectionStatus });
			}
		}

		private void _FireOnMessageArrived(string xmlMessage)
		{
			if (OnMessageArrived != null)
			{
				OnMessageArrived(xmlMessage);
			}
		}
		#endregion

		#region TcpRemoteConnector events
		/// <summary>
		/// A null socket is how the connector reports a final failure.
		/// </summary>
		private void _RemoteConnectorSocketConnected(Socket socket)
		{
			if (socket == null)
			{
				_LogInfo("Tcp Transport Channel received SocketConnected event of failure status.");
				// Clearing the flag lets the next Connect call start over.
				_attemptingConnect = false;
				_CloseMemberSocket();
				// Passing false selects the error info for failure after retries.
				_FireRemoteConnectorConnectionFailedEvent(false);
			}
			else
			{
				_LogInfo("Tcp Transport Channel received SocketConnected event.");

				// Close existing socket.
				if (_socket != null && _socket != socket)
				{
					_socket.Close();
				}

				_socket = socket;

				// The receiver is attached before subscribers hear of the connection, unlike in
				// HookToRemoteSocket.
				_StartDataReceiver();
				_FireOnConnectionChanged(ConnectionStatus.Connected);
			}
		}

		private void _RemoteConnectorRemoteConnectionFailed()
		{
			_LogInfo("Tcp Transport Channel received RemoteConnectionFailed event.");
			// The attempt flag stays set here, so Connect calls keep being ignored while the
			// connector continues.
			_FireRemoteConnectorConnectionFailedEvent(true);
		}

		private void _FireRemoteConnectorConnectionFailedEvent(bool reconnecting)
		{
			// The error info is built only when someone is subscribed.
			if (WorkerThreadExceptionEvent != null)
			{
				ConnectivityErrorInfo errInfo = null;
				// The reconnecting flag selects one of two error codes and messages.
				if (reconnecting)
				{
					errInfo = new ConnectivityErrorInfo
					{
						ErrorCode = "EX_17086",
						Message = "Failed to establish POCT1 connection with Data Manager server, Trying to reconnect.",
					};
				}
				else
				{
					errInfo = new ConnectivityErrorInfo
					{
						ErrorCode = "EX_17071",
						Message = "Failed to establish POCT1 connection with Data Manager server after retries.",
					};
				}

				WorkerThreadExceptionEvent(errInfo);
			}
		}
		#endregion

		#region TcpDataReceiver
		private void _StartDataReceiver()
		{
			if (_dataReceiver == null)
			{
				_dataReceiver = new TcpAsyncDataReceiver();
				_dataReceiver.MessageReceived += _DataReceiverMessageReceived;
				_dataReceiver.SocketError += _DataReceiverSocketError;
			}

			// Called on every new socket so that the single receiver reads from the current
			// _socket.
			_dataReceiver.SetRemoteSocket(_socket);
		}

		private void _StopDataReceiver()
		{
			if (_dataReceiver != null)
			{
				_dataReceiver.MessageReceived -= _DataReceiverMessageReceived;
				_dataReceiver.SocketError -= _DataReceiverSocketError;
				_dataReceiver.StopDataReceiving();
				_dataReceiver = null;
			}
		}
		#endregion

		#region Tcp listener events

		/// <summary>
		/// The remote address is not used; the accepted socket replaces any current one.
		/// </summary>
		private void _TcpListenerRemoteConnectionAccepted(string remoteIp, Socket channelSocket)
		{
			// Close existing socket.
			if (_socket != null && _socket != channelSocket)
			{
				_socket.Close();
			}

			_socket = channelSocket;

			_StartDataReceiver();
			_FireOnConnectionChanged(ConnectionStatus.Connected);
		}

		#endregion Tcp listener events

		private void _LogInfo(string message)
		{
			TraceLog.LogInfo("TcpTransportChannel", message);
		}
	}

	public delegate void DeviceEventHandler(string data);

	public interface ITCPIPListeningSocket
	{
		event DeviceEventHandler DeviceEventReceived;
		void StartListening();
		void StopListening();
	}

	public interface ITCPIPOutgoingSocket
	{
		void Startup();
		void Shutdown();
		/// <summary>
		/// This port is an Int32, while the channel config stores its remote port as a string.
		/// </summary>
		Int32 RemotePort { get; set; }
		void Send(string message);
	}
}
