/*
 * Runs the opening exchange of a connection. It reads the first message from the device socket,
 * checks that it is a hello message, and parses it. A hello from a known serial number sets socket
 * timeouts, builds the device context, opens a per-device log, records supported topics and
 * capabilities, and is acknowledged. An unknown serial gets a terminate message and a
 * HELException. Reading uses an override of _ReceiveMsg that validates the first chunk and keeps
 * reading until the opening tag name reappears at the end. Rejected input goes to the general log
 * and leaves HelloStateValidated false.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Cytebex.POC.Framework;
using ErrorDetailCode = Cytebex.POC.Framework.DMLMessage.ErrorDetailCode;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
	/// <summary>
	/// The "Hello" Message Exchange state
	/// </summary>
	public class HelloState : BaseState
	{
		private const string _logFileNameFormat = "SN-{0}_{1}";
		private const string _msgHelloMsgRcved = "Hello message received from Remote IP Address: {0}, Serial Number: {1}.";
		private const string _msgFailedProcess = "Failed to process hello message because of {0}.";
		/// <summary>
		/// Starts true and is cleared only by _ValidateMsg; nothing in this class sets it back to
		/// true.
		/// </summary>
		private bool _HelloStateValidated = true;

    	/// <summary>
    	/// Initializes a new instance of the HelloState class.
    	/// </summary>
    	/// <param name="context">The connector context.</param>
		public HelloState(DMtoDFConnectorContext context)
			: base(context)
		{
		}

    	/// <summary>
    	/// The entrance proxy action of Hello State.
    	/// </summary>
		public override void Enter()
		{
			this._Execute(
				() =>
					{
						// Receive "Hello" message from the remote device.
						string receivedMessage = this._ReceiveMsg();
						// An empty result means the socket was not connected, the first chunk
						// failed validation, or nothing usable was read; the state then ends with
						// no reply.
						if (string.IsNullOrWhiteSpace(receivedMessage))
							return;
                        
						var messageHeader = POCT1Translator.GetMessageHeader(receivedMessage);
						string errorMessage = string.Empty;
                        var errorCode = ErrorDetailCode.Unknown;
						object messageData = POCT1Translator.ParseMessage(receivedMessage, this.ConnectorContext.ConnectorLogger, ref errorMessage, ref errorCode);

						// Failed to parse the received message.
						if(messageData == null)
						{
							string detailCodeStr = string.Format("{0} {1}", ((int)errorCode).ToString(), errorCode.ToString());
							DMNotify.CreateDeviceAlert(this.ConnectorContext, errorMessage, "HEL_MSG_ERR", detailCodeStr);
							this._SendNAck(messageHeader.MessageID, errorMessage, errorCode);
							this._Log("HEL.R01", errorMessage);
							throw new HELException(errorMessage);
						}

						// if the message is "Hello" message.
						HelloDTO helloMessage = messageData as HelloDTO;
						if (helloMessage != null)
						{
						    // ApplicationTimeOut is taken as seconds: 30 gives 30000 ms, and the
						    // int cast truncates any fraction. The timeouts are set before the
						    // device lookup, so they also apply on the terminate path.
						    int timeoutInMilliseconds = (int)(helloMessage.ApplicationTimeOut*1000);
                            this.ConnectorContext.Socket.ReceiveTimeout = timeoutInMilliseconds;
						    this.ConnectorContext.Socket.SendTimeout = timeoutInMilliseconds;
                            
                            DeviceInputDTO device = DFDataExchangeMgr.GetDevice(helloMessage.DeviceSN, out errorMessage);
							if (device != null)
							{
								// Must come before the capability assignments, because it replaces
								// DeviceContext and also opens the session log file.
								this.ConnectorContext.DeviceContext = this._CreateToDeviceContext(device);
								// Created before _ProcessTopics, which writes SupportedTopics into
								// this object and then reads it back.
								this.ConnectorContext.DeviceContext.Capability = new DeviceCapabilityDTO();
								this._ProcessTopics(helloMessage.TopicsSupported);
								this.ConnectorContext.DeviceContext.Capability.SupportedDirectives = helloMessage.SupportedDirectives;
								this.ConnectorContext.DeviceContext.Capability.MaxMessageSize = helloMessage.MaxMessageSize;

								// Get the remote device IP address.
								this.ConnectorContext.DeviceContext.Device.RemoteIPAddress = ((IPEndPoint)this.ConnectorContext.Socket.RemoteEndPoint).Address.ToString();
								
                                string helloMessageDetail = string.Format(_msgHelloMsgRcved, device.RemoteIPAddress, helloMessage.DeviceSN);
								this._Log("HEL.R01", helloMessageDetail);
								this._SendAck(helloMessage.MessageID);
								return;
							}

							// errorMessage now holds the text returned by GetDevice, which
							// overwrote the parse output.
							string errorMessageDetail = string.Format(_msgFailedProcess, errorMessage);
							this._Log("HEL.R01", errorMessageDetail, true);
							// The device is told to end the session before the exception stops
							// this state.
							this._SendTerminate(BaseState._abnormalTermination, errorMessageDetail);
							throw new HELException(errorMessageDetail);
						}

						// if the message is "TERMINATE" message.
						TerminateDTO terminateMessage = messageData as TerminateDTO;
						if (terminateMessage != null)
						{
							string terminateMessageDetail = string.Format(BaseState._msgENDReceived, terminateMessage.Reason);
							this._Log("END.R01", terminateMessageDetail);
							this._SendAck(terminateMessage.MessageID);
							this._ThrowTerminateException(terminateMessage);
						}
                        
					});
		}

        /// <summary>
        /// Returns null when the socket is not connected. Otherwise it reads into a 1,000,000-byte
        /// buffer, decodes each chunk as UTF-8 and appends it. Only the first chunk goes through
        /// _ValidateMsg. A blank chunk, including the zero-length read from a closed connection,
        /// logs what was gathered so far and stops the loop.
        /// </summary>
        protected override string _ReceiveMsg()
        {
            Socket receiveSocket = this.ConnectorContext.Socket;
            if (!receiveSocket.Connected) return null;

            int bufferSize = 1000000;
            var buffer = new byte[bufferSize];
            receiveSocket.ReceiveBufferSize = bufferSize;

            string msg = string.Empty;

            while (true)
            {
              int messageInByteLen = receiveSocket.Receive(buffer);

              string messageInBits = Encoding.UTF8.GetString(buffer, 0, messageInByteLen);

              messageInBits = msg.Length == 0 ? _ValidateMsg(messageInBits, receiveSocket) : messageInBits;

              if (string.IsNullOrWhiteSpace(messageInBits))
              {
                _LogSuspiciousMsg(msg, receiveSocket);
                break;
              }

              msg += messageInBits;

              // Reading ends when the 7 characters after the first one match the 7 characters that
              // start 8 from the end. For a message that opens with "<HEL.R01" and closes with
              // "</HEL.R01>", both give HEL.R01.
              string head = msg.Substring(1, 7);
              int tailIndex = msg.Count() - 8;
              if (tailIndex >= 0)
              {
                string tail = msg.Substring(tailIndex, 7);
                if (head == tail)
                  break;
              }
            }
            return msg;
        }

        /// <summary>
        /// Accepts a chunk only if its upper-cased text contains HEL.R01. Otherwise it logs the
        /// chunk, clears HelloStateValidated and returns an empty string, which _ReceiveMsg treats
        /// as the end of input.
        /// </summary>
        protected string _ValidateMsg(string incomingMsg, Socket remoteSocket)
        {
            string outgoingMsg = incomingMsg;
            string helloMsgHeader = "HEL.R01";
            string myInputMsg = incomingMsg.ToUpper();
            if (!myInputMsg.Contains(helloMsgHeader))
            {
              _LogSuspiciousMsg(incomingMsg, remoteSocket);
              HelloStateValidated = false;
              outgoingMsg= "";
            }
            return outgoingMsg;
        }

        public bool HelloStateValidated
        {
          get
          {
            return _HelloStateValidated;
          }
          set
          {
            _HelloStateValidated = value;
          }
        }

        /// <summary>
        /// Does nothing for blank input. Otherwise it writes the remote address and port, with the
        /// full content, to the shared DMLoggerSingleton log, stamped with local time.
        /// </summary>
        protected void _LogSuspiciousMsg(string incomingMsg, Socket remoteSocket)
        {
            if (string.IsNullOrWhiteSpace(incomingMsg)) return;

            IPEndPoint RemoteIPEndPoint = remoteSocket.RemoteEndPoint as IPEndPoint;
            string remoteHostName = String.Format("{0}:{1}", RemoteIPEndPoint.Address, RemoteIPEndPoint.Port);
            string logMsg = String.Format("Suspicious port injection Message received from {0} with content: {1}",
                                            remoteHostName, incomingMsg);

            Common.Utilities.Logger.DMLoggerSingleton.Instance.LogContent(logMsg, DateTime.Now);

        }


		/// <summary>
		/// Create to device context from dto from DB.
		/// </summary>
		/// <param name="deviceInputDTO">The device read from the database.</param>
		/// <returns>The new device context.</returns>
		private DeviceContextDTO _CreateToDeviceContext(DeviceInputDTO deviceInputDTO)
		{
			var deviceContext = new DeviceContextDTO();
			deviceContext.Device = new DragonFlyDeviceDTO(deviceInputDTO.ModelName, deviceInputDTO.SerialID)
			{
				DeviceName = deviceInputDTO.DeviceName,
				ID = deviceInputDTO.ID,
				DeviceModelPKID = deviceInputDTO.DeviceModelPKID,
				LocationPKID = deviceInputDTO.LocationPKID,
				DeptPKID = deviceInputDTO.DeptPKID,
				FacilityPKID = deviceInputDTO.FacilityPKID,
				RemoteIPAddress = deviceInputDTO.RemoteIPAddress
			};

		    // The log file is named after the serial ID and the session start time, written as
		    // year, month and day, an underscore, then hour, minute and second, all zero-padded.
		    // Opening it here sends later log lines for this session to that file.
		    DateTime timeStamp = ConnectorContext.SessionStartTime;
            var timeStr = string.Format("{0:0000}{1:00}{2:00}_{3:00}{4:00}{5:00}", timeStamp.Year, timeStamp.Month, timeStamp.Day, timeStamp.Hour, timeStamp.Minute, timeStamp.Second);
		    ConnectorContext.ConnectorLogger.LogFileName = string.Format(_logFileNameFormat, deviceInputDTO.SerialID, timeStr);
		    ConnectorContext.ConnectorLogger.Open();
            return deviceContext;
		}

        /// <summary>
        /// Check whether a topic is supported.
        /// </summary>
        /// <param name="topic">The topic to check.</param>
        /// <returns>True if supported. Otherwise false.</returns>
        protected bool _IsTopicSupported(string topic)
        {
            // A null topic list counts as supporting nothing.
            bool isSupported = this.ConnectorContext.DeviceContext.Capability.SupportedTopics != null && this.ConnectorContext.DeviceContext.Capability.SupportedTopics.Contains(topic);

            return isSupported;
        }

        /// <summary>
        /// Based on the 'Hello' support topic info, set up Dragonfly connector context.
        /// </summary>
        /// <param name="supportedTopics">The topics supported by the device.</param>
        private void _ProcessTopics(System.Collections.Generic.List<string> supportedTopics)
        {
            // Stored first because each _IsTopicSupported call below reads this list. A flag
            // becomes true only on an exact, case-sensitive match of its topic code.
            this.ConnectorContext.DeviceContext.Capability.SupportedTopics = supportedTopics;
            this.ConnectorContext.IsFullPatientListSupported = this._IsTopicSupported(BaseState._ptLstTopicCode);
            this.ConnectorContext.IsIncrementalPatientListSupported = this._IsTopicSupported("PT_LST_I");
            this.ConnectorContext.IsFullOperatorListSupported = this._IsTopicSupported(BaseState._opLstTopicCode);
            this.ConnectorContext.IsIncrementalOperatorListSupported = this._IsTopicSupported("OP_LST_I");
            this.ConnectorContext.IsCartridgeLotListSupported = this._IsTopicSupported(BaseState._rglLstTopicCode);

            this.ConnectorContext.IsDFESupported = this._IsTopicSupported("TORRELIX_DFE");
            this.ConnectorContext.IsDeviceEventSupported = this._IsTopicSupported("D_EV");
        }
    }
}
