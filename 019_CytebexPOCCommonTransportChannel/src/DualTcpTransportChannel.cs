/*
 * Combines two TcpTransportChannel instances into one link: the outgoing channel carries messages
 * this side starts, and the incoming channel carries the other side's connection and the replies
 * sent over it. On the connecting side, Connect opens the outgoing channel first, and the incoming
 * channel starts listening only once that reports CONNECTED; when both are up, message forwarding
 * is switched on and listening stops. On the accepting side, HookToRemoteSocket adopts an accepted
 * socket as the incoming channel and connects the outgoing channel back to the same IP. Most
 * operations do nothing until Initialize has created both channels.
 */
using System;
using System.Net.Sockets;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.TransportChannels {
	public class DualTcpTransportChannel : ITCPIPTransportChannel {
		private TransportChannelDO _channelInfo;
		private TcpTransportChannel _inComingChannel;
		/// <summary>
		/// Guards against starting the listener, or attaching _InComingChannelOnConnectionChanged,
		/// twice when the outgoing channel reports CONNECTED more than once.
		/// </summary>
		private bool _listeningStarted;

		private TcpTransportChannel _outGoingChannel;

		/// <summary>
		/// Used only on the HookToRemoteSocket path, so the two message forwarders are attached
		/// once even if CONNECTED repeats.
		/// </summary>
		private bool _messageArrivedEventSubscribed;
		/// <summary>
		/// Passed to each inner channel when Initialize creates it; the TextEncoding property below
		/// has its own storage and does not change this value.
		/// </summary>
		private string _textEncoding;

		public DualTcpTransportChannel() {
			_textEncoding = "UTF-8";
		}

		/// <summary>
		/// A null or empty name falls back to UTF-8, as with the parameterless constructor.
		/// </summary>
		public DualTcpTransportChannel(string encoding) {
			if (encoding.IsNullOrEmpty()) {
				_textEncoding = "UTF-8";
			} else {
				_textEncoding = encoding;
			}
		}

		#region ITransportChannel Members

		public event ConnectionChangedHandler OnConnectionChanged;
		public event Action<string> OnMessageArrived;

		public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

		public TransportChannelDO ChannelInfo {
			get { return _channelInfo; }
		}

		/// <summary>
		/// CONNECTED needs both channels, both remote sockets and both Connected flags; for
		/// example, a connected outgoing socket with an incoming RemoteSocket still null gives
		/// DISCONNECTED.
		/// </summary>
		public ConnectionStatus ConnectionStatus {
			get {
				if (_inComingChannel != null && _outGoingChannel != null) {
					if (_inComingChannel.RemoteSocket == null || _outGoingChannel.RemoteSocket == null) {
						return ConnectionStatus.DISCONNECTED;
					}

					if (_inComingChannel.RemoteSocket.Connected && _outGoingChannel.RemoteSocket.Connected) {
						return ConnectionStatus.CONNECTED;
					}

					return ConnectionStatus.DISCONNECTED;
				}
				return ConnectionStatus.DISCONNECTED;
			}
		}

		public Socket RemoteSocket {
			get {
				if (_inComingChannel != null) {
					return _inComingChannel.RemoteSocket;
				}
				return null;
			}
		}

		/// <summary>
		/// Requires Initialize to have created the outgoing channel.
		/// </summary>
		public string RemoteHostIp {
			get {
				return _outGoingChannel.RemoteHostIp;
			}
			set {
				_outGoingChannel.RemoteHostIp = value;
			}
		}

		/// <summary>
		/// The accepting side adopts the socket and dials back to remoteIp. Clearing the flag lets
		/// the hook handler attach the forwarders once the dial-back connects.
		/// </summary>
		public void HookToRemoteSocket(string remoteIp, Socket socket) {
			TraceLog.LogInfo("DualTcpTransportChannel", "HookToRemoteSocket called, PC Accepted connection from remote device.");
			if (_inComingChannel != null && _outGoingChannel != null) {
				_inComingChannel.HookToRemoteSocket(remoteIp, socket);
				_messageArrivedEventSubscribed = false;
				_outGoingChannel.RemoteHostIp = remoteIp;
				_outGoingChannel.OnConnectionChanged += _OutgoingChannelOnConnectionChangedHookRemote;
				_outGoingChannel.Connect();
			}
		}

		/// <summary>
		/// true answers over the connection the other side opened (incoming), false uses the
		/// outgoing channel; the message is dropped silently if that channel is null.
		/// </summary>
		public void Send(string xmlMessage, bool sendResponse) {
			if (sendResponse) {
				if (_inComingChannel != null) {
					_inComingChannel.Send(xmlMessage);
				}
			} else {
				if (_outGoingChannel != null) {
					_outGoingChannel.Send(xmlMessage);
				}
			}
		}

		public void Send(byte[] message, bool sendResponse) {
			if (sendResponse) {
				if (_inComingChannel != null) {
					_inComingChannel.Send(message, true);
				}
			} else {
				if (_outGoingChannel != null) {
					_outGoingChannel.Send(message, false);
				}
			}
		}

		public string TextEncoding {
			get; set;
		}

		#endregion ITransportChannel Members

		/// <summary>
		/// Channels are created only on the first call or after Uninitialize, so each exception
		/// handler is attached once; every call still re-initializes both with channelDO.
		/// </summary>
		public void Initialize(TransportChannelDO channelDO) {
			TraceLog.LogInfo("DualTcpTransportChannel", "Dual Transport: Initialize.");
			_channelInfo = channelDO;
			if (_inComingChannel == null) {
				_inComingChannel = new TcpTransportChannel(_textEncoding);
				_inComingChannel.WorkerThreadExceptionEvent += _InComingChannelWorkerThreadExceptionEvent;
			}
			_inComingChannel.Initialize(channelDO);

			if (_outGoingChannel == null) {
				_outGoingChannel = new TcpTransportChannel(_textEncoding);
				_outGoingChannel.WorkerThreadExceptionEvent += _OutGoingChannelWorkerThreadExceptionEvent;
			}
			_outGoingChannel.Initialize(channelDO);
		}

		/// <summary>
		/// Nulling both channels makes the next Initialize build fresh ones; connection and message
		/// handlers are removed by Disconnect instead.
		/// </summary>
		public void Uninitialize() {
			TraceLog.LogInfo("DualTcpTransportChannel", "Dual Transport: Uninitialize.");
			if (_inComingChannel != null) {
				_inComingChannel.WorkerThreadExceptionEvent -= _InComingChannelWorkerThreadExceptionEvent;
				_inComingChannel.Uninitialize();
				_inComingChannel = null;
			}
			if (_outGoingChannel != null) {
				_outGoingChannel.WorkerThreadExceptionEvent -= _OutGoingChannelWorkerThreadExceptionEvent;
				_outGoingChannel.Uninitialize();
				_outGoingChannel = null;
			}
		}

		/// <summary>
		/// Only the outgoing channel connects here; listening starts later in
		/// _OutgoingChannelOnConnectionChanged.
		/// </summary>
		public void Connect() {
			TraceLog.LogInfo("DualTcpTransportChannel", "Dual Transport: Connect.");
			if (_outGoingChannel != null) {
				_outGoingChannel.OnConnectionChanged += _OutgoingChannelOnConnectionChanged;
				_outGoingChannel.Connect();
			}
		}

		/// <summary>
		/// Every handler is removed before the inner disconnects, so events raised during shutdown
		/// do not re-enter them; removing one never attached does nothing in C#. Subscribers then
		/// get one notification carrying the recomputed status.
		/// </summary>
		public void Disconnect() {
			TraceLog.LogInfo("DualTcpTransportChannel", "Dual Transport: Disconnect.");
			_listeningStarted = false;
			if (_inComingChannel != null) {
				_inComingChannel.OnConnectionChanged -= _InComingChannelOnConnectionChanged;
				_inComingChannel.OnMessageArrived -= _InComingChannelOnMessageArrived;
				_inComingChannel.Disconnect();
			}
			if (_outGoingChannel != null) {
				_outGoingChannel.OnConnectionChanged -= _OutgoingChannelOnConnectionChanged;
				_outGoingChannel.OnConnectionChanged -= _OutgoingChannelOnConnectionChangedHookRemote;
				_outGoingChannel.OnMessageArrived -= _OutGoingChannelOnMessageArrived;
				_outGoingChannel.Disconnect();
			}
			_FireConnectionChanged();
		}

		public void Send(string xmlMessage) {
			if (_outGoingChannel != null) {
				_outGoingChannel.Send(xmlMessage);
			}
		}

		public void SetRemotePort(short port) {
			if (_channelInfo != null) {
				_channelInfo.Port = port;
			}
		}

		/// <summary>
		/// The status is recomputed from both sockets when the event is raised, not copied from the
		/// inner event.
		/// </summary>
		private void _FireConnectionChanged() {
			if (OnConnectionChanged != null) {
				OnConnectionChanged(this, new ConnectionEventArgs {
					ConnectionStatus = ConnectionStatus
				});
			}
		}

		/// <summary>
		/// Connecting-side handler. Forwarding is attached only when both channels report
		/// CONNECTED, and a DISCONNECTED incoming channel also disconnects the outgoing one.
		/// </summary>
		private void _InComingChannelOnConnectionChanged(object sender, ConnectionEventArgs args) {
			if (args.ConnectionStatus == ConnectionStatus.CONNECTED) {
				if (_outGoingChannel.ConnectionStatus == ConnectionStatus.CONNECTED && _inComingChannel.ConnectionStatus == ConnectionStatus.CONNECTED) {
					_inComingChannel.OnMessageArrived += _InComingChannelOnMessageArrived;
					_outGoingChannel.OnMessageArrived += _OutGoingChannelOnMessageArrived;
					TraceLog.LogInfo("DualTcpTransportChannel", "Dual Transport: Device Incoming Channel subscribs OnMessageArrived event.");
				}
			} else if (args.ConnectionStatus == ConnectionStatus.DISCONNECTED) {
				_inComingChannel.OnMessageArrived -= _InComingChannelOnMessageArrived;
				_outGoingChannel.OnMessageArrived -= _OutGoingChannelOnMessageArrived;
				//[IMPORTANT] This ensures that the outgoing socket is disconnected, which results in DeviceIpController->Connection lost!
				_outGoingChannel.Disconnect();
				TraceLog.LogInfo("DualTcpTransportChannel", "Dual Transport: Device Incoming Channel unsubscribs OnMessageArrived event.");
			}

			// for debug
			TraceLog.LogInfo("DualTcpTransportChannel", string.Format("Dual Transport: IncomingChannel Connenction Changed Firing event: {0}", args.ConnectionStatus));

			_FireConnectionChanged();

			// Listening stops only after subscribers are notified and only while _listeningStarted
			// is set; a StopListening failure is only logged.
			if (args.ConnectionStatus == ConnectionStatus.CONNECTED) {
				try {
					if (_outGoingChannel.ConnectionStatus == ConnectionStatus.CONNECTED && _inComingChannel.ConnectionStatus == ConnectionStatus.CONNECTED && _listeningStarted) {
						// connected, close the listening channel
						_listeningStarted = false;
						TraceLog.LogInfo("DualTcpTransportChannel", "Dual Transport: Incoming Channel connected, Stop listening for incoming connection.");
						_inComingChannel.StopListening();
					}
				} catch (Exception ex) {
					TraceLog.LogInfo("DualTcpTransportChannel", "Dual Transport: StopListening has exception: " + ex.Message);
				}
			}
		}

		/// <summary>
		/// Both forwarders feed the one public event, so subscribers cannot tell which connection a
		/// message came from.
		/// </summary>
		private void _InComingChannelOnMessageArrived(string xmlMessage) {
			if (OnMessageArrived != null) {
				OnMessageArrived(xmlMessage);
			}
		}

		private void _OutGoingChannelOnMessageArrived(string message) {
			if (OnMessageArrived != null) {
				OnMessageArrived(message);
			}
		}

		/// <summary>
		/// Attached by Connect. CONNECTED starts the listener once; DISCONNECTED stops listening
		/// and disconnects the incoming channel too; both then notify subscribers.
		/// </summary>
		private void _OutgoingChannelOnConnectionChanged(object sender, ConnectionEventArgs args) {
			if (args.ConnectionStatus == ConnectionStatus.CONNECTED) {
				// connected
				if (!_listeningStarted) {
					_listeningStarted = true;
					TraceLog.LogInfo("DualTcpTransportChannel", "Dual Transport: Device Outgoing Channel connected, start listening for incoming connection.");
					_inComingChannel.OnConnectionChanged += _InComingChannelOnConnectionChanged;
					_inComingChannel.StartListening();
				}
			} else if (args.ConnectionStatus == ConnectionStatus.DISCONNECTED) {
				TraceLog.LogInfo("DualTcpTransportChannel", "Dual Transport: Device Outgoing Channel disconnected.");
				if (_inComingChannel != null) {
					_inComingChannel.OnConnectionChanged -= _InComingChannelOnConnectionChanged;
					// reset both
					if (_listeningStarted) {
						_listeningStarted = false;
						_inComingChannel.StopListening();
					}
					_inComingChannel.Disconnect();
				}
			}

			_FireConnectionChanged();
		}

		/// <summary>
		/// Attached by HookToRemoteSocket; the flag prevents duplicate forwarders on a repeated
		/// CONNECTED, and DISCONNECTED removes them and clears it.
		/// </summary>
		private void _OutgoingChannelOnConnectionChangedHookRemote(object sender, ConnectionEventArgs args) {
			if (args.ConnectionStatus == ConnectionStatus.CONNECTED) {
				if (_outGoingChannel.ConnectionStatus == ConnectionStatus.CONNECTED && _inComingChannel.ConnectionStatus == ConnectionStatus.CONNECTED && !_messageArrivedEventSubscribed) {
					_messageArrivedEventSubscribed = true;
					_inComingChannel.OnMessageArrived += _InComingChannelOnMessageArrived;
					_outGoingChannel.OnMessageArrived += _OutGoingChannelOnMessageArrived;
					TraceLog.LogInfo("DualTcpTransportChannel", "Dual Transport: DM Incoming Channel subscribs OnMessageArrived event.");
				}
			} else if (args.ConnectionStatus == ConnectionStatus.DISCONNECTED) {
				_messageArrivedEventSubscribed = false;
				_inComingChannel.OnMessageArrived -= _InComingChannelOnMessageArrived;
				_outGoingChannel.OnMessageArrived -= _OutGoingChannelOnMessageArrived;
				TraceLog.LogInfo("DualTcpTransportChannel", "Dual Transport: DM Incoming Channel unsubscribs OnMessageArrived event.");
			}
			_FireConnectionChanged();
		}

		/// <summary>
		/// Errors from either inner channel reach subscribers unchanged through one event.
		/// </summary>
		private void _OutGoingChannelWorkerThreadExceptionEvent(ConnectivityErrorInfo obj) {
			if (WorkerThreadExceptionEvent != null) {
				WorkerThreadExceptionEvent(obj);
			}
		}

		private void _InComingChannelWorkerThreadExceptionEvent(ConnectivityErrorInfo obj) {
			if (WorkerThreadExceptionEvent != null) {
				WorkerThreadExceptionEvent(obj);
			}
		}

		#region ITransportChannel Members

		/// <summary>
		/// Callers get NotSupportedException here and from Resume.
		/// </summary>
		public void Pause() {
			throw new NotSupportedException();
		}

		public void Resume() {
			throw new NotSupportedException();
		}

		#endregion ITransportChannel Members
	}
}
