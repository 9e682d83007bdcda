/*
 * Accepts TCP connections on a thread-pool thread and treats the bytes of each one as a single
 * text message. It echoes those bytes back, closes the connection and raises DeviceEventReceived
 * with the UTF-8 text. StartListening queues the loop and StopListening ends it. Bind and
 * per-connection failures are logged and reported through WorkerThreadExceptionEvent.
 */
using Cytebex.POC.Framework;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Cytebex.POC.Common.TransportChannels {
	public class TCPIPListeningSocket : ITCPIPListeningSocket
	{
		#region TCPIPListeningSocket
		#region Events
		public event DeviceEventHandler DeviceEventReceived;
		public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

		#endregion
		#endregion

		private int _ListenPort = 8500;
		private byte[] _ReceivingBuffer = new byte[2048];
		private Socket _ListenSocket = null;
		private bool _IsRunning = false;


		#region Public Methods
		public void StartListening()
		{
			_IsRunning = true;

			ThreadPool.QueueUserWorkItem(ListeningThreadProc);
		}

		/// <summary>
		/// Clearing _IsRunning before closing makes a pending Accept throw, so the loop exits after
		/// that iteration instead of waiting for another client.
		/// </summary>
		public void StopListening()
		{
			_IsRunning = false;

			if (_ListenSocket != null)
			{
				_ListenSocket.Close();
				_ListenSocket = null;
			}
		}
		#endregion

		#region Private Methods
		private void ListeningThreadProc(object state)
		{
			IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, _ListenPort);
			try
			{
				_ListenSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				_ListenSocket.UseOnlyOverlappedIO = false;
				_ListenSocket.Bind(endPoint);
				// The backlog is one and clients are served one at a time; a bind failure ends the
				// thread before the loop starts.
				_ListenSocket.Listen(1);
			}
			catch (Exception ex)
			{
				TraceLog.LogException("TCPIPListeningSocket", ex);
				if (_ListenSocket != null)
				{
					_ListenSocket.Close();
					_ListenSocket = null;
				}
				if (WorkerThreadExceptionEvent != null)
				{
					WorkerThreadExceptionEvent(new ConnectivityErrorInfo());
				}
				return;
			}

			while (_IsRunning)
			{
				Socket conn = null;
				try
				{
					conn = _ListenSocket.Accept();

					// Only one Receive is made, so a message is whatever arrives in that call, at
					// most 2048 bytes; a zero-byte read closes the connection without an event.
					int bytesRead = conn.Receive(_ReceivingBuffer);
					if (bytesRead > 0)
					{
						string message = Encoding.UTF8.GetString(_ReceivingBuffer, 0, bytesRead);

						// Send just the received bytes back, acting as an ACK message.  This
						// prevents the socket from treating the other side's shutdown as
						// an empty response.
						conn.Send(_ReceivingBuffer, bytesRead, SocketFlags.None);
						// The socket is shut down here and closed in the finally block.
						conn.Shutdown(SocketShutdown.Both);

						if (DeviceEventReceived != null)
						{
							DeviceEventReceived(message);
						}
					}
				}
				catch (Exception ex)
				{
					TraceLog.LogException("TCPIPListeningSocket", ex);
					if (WorkerThreadExceptionEvent != null)
					{
						WorkerThreadExceptionEvent(new ConnectivityErrorInfo());
					}
				}
				finally
				{
					if (conn != null)
					{
						conn.Close();
					}
				}
			}
		}
		#endregion
	}
}
