/*
 * Queues text messages and delivers them from a thread-pool loop. About every half second the loop
 * drains the queue and sends each message over its own TCP connection to the loopback address at
 * RemotePort. Send only enqueues; Startup starts the loop; Shutdown waits for one more pass before
 * stopping it. The queue object is also the lock guarding the flushing flag and the port.
 */
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Cytebex.POC.Common.TransportChannels {
	public class TCPIPOutgoingSocket : ITCPIPOutgoingSocket
	{
		#region TCPIPOutgoingSocket
		#region Events
		public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;
		#endregion
		#endregion


		private Queue<string> _MessageQueue;
		private bool _IsRunning;

		private ManualResetEvent _FlushEvent;
		private bool _IsFlushing;

		private byte[] _ReceivingBuffer = new byte[2048];
		private int? _RemotePort = null;

		public TCPIPOutgoingSocket()
		{
			_IsRunning = false;
			_MessageQueue = new Queue<string>();
			_FlushEvent = new ManualResetEvent(false);
		}
		public void Startup()
		{
			_IsRunning = true;
			ThreadPool.QueueUserWorkItem(_sendingThreadProc);
		}

		/// <summary>
		/// Setting the flag under the lock makes the next pass notice it after draining; WaitOne
		/// blocks until that pass has sent its messages, and only then is the loop told to stop.
		/// </summary>
		public void Shutdown()
		{
			lock (_MessageQueue)
			{
				_FlushEvent.Reset();
				_IsFlushing = true;
			}

			_FlushEvent.WaitOne();

			_IsRunning = false;
		}

		public int RemotePort
		{
			get { return _RemotePort.Value; }
			set
			{
				lock (_MessageQueue)
				{
					_RemotePort = value;
				}
			}
		}

		public void Send(string message)
		{
			lock (_MessageQueue)
			{
				_MessageQueue.Enqueue(message);
			}
		}

		#region Private Methods
		private void _sendingThreadProc(object state)
		{
			while (_IsRunning)
			{
				// Messages queued before RemotePort is set stay in the queue until it is.
				if (_RemotePort.HasValue)
				{
					List<string> messagesToSend = new List<string>();
					bool wasFlushing = false;

					// Grab a set of messages to be sent from the outgoing queue
					lock (_MessageQueue)
					{
						while (_MessageQueue.Count > 0)
						{
							messagesToSend.Add(_MessageQueue.Dequeue());
						}
						wasFlushing = _IsFlushing;
					}

					// Send each message - use a loop instead of directly sending to give
					// us a feaure to do message segmentation, if desired
					foreach (string message in messagesToSend)
					{
						_sendMessage(message);
					}

					if (wasFlushing)
					{
						// Releases Shutdown thread to complete
						_FlushEvent.Set();
					}

					Thread.Sleep(500);
				}
			}
		}

		/// <summary>
		/// Each message opens a connection, sends its UTF-8 bytes, and half-closes sending so the
		/// peer sees the end. It then reads one reply of up to 2048 bytes as the acknowledgement. A
		/// failure is logged and raised as WorkerThreadExceptionEvent, and the message is not
		/// retried.
		/// </summary>
		private void _sendMessage(string message)
		{
			try
			{
				// Using a new socket for each message

				using (Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
				{
				IPEndPoint endPoint = new IPEndPoint(IPAddress.Loopback, _RemotePort.Value);
				client.Connect(endPoint);

				// Send the message
				byte[] buffer = Encoding.UTF8.GetBytes(message);
				int bytesSent = client.Send(buffer, 0, buffer.Length, SocketFlags.None);
				// Get the acknowledge
				if (bytesSent > 0)
				{
					client.Shutdown(SocketShutdown.Send);
					int bytesReceived = client.Receive(_ReceivingBuffer, SocketFlags.None);
					if (bytesReceived > 0)
					{
						string receivedMessage = Encoding.UTF8.GetString(_ReceivingBuffer, 0, bytesReceived);
					}
					client.Shutdown(SocketShutdown.Receive);
				}
				}
			}
			catch (Exception e)
			{
				TraceLog.LogException("ITCPIPOutgoingSocket", e);
				if (WorkerThreadExceptionEvent != null)
				{
					WorkerThreadExceptionEvent(new ConnectivityErrorInfo());
				}
			}
		}
		#endregion
	}
}
