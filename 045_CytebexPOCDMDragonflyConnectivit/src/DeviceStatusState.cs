/*
 * Handles one inbound message while the connector waits for a device status report. The raw text
 * is read, its header taken, and the body parsed. A parse failure is logged, raised as a device
 * alert, answered with a negative acknowledgement, and ends the state with DSTException. A parsed
 * device status is stored on the device context, where ObservationsState and OperatorListState
 * later read it, and is acknowledged. A terminate message is acknowledged and then raised as a
 * termination; any other parsed type passes without reply.
 */
using Cytebex.POC.Framework;
using ErrorDetailCode = Cytebex.POC.Framework.DMLMessage.ErrorDetailCode;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    /// <summary>
    /// Describes implementation of DeviceStatusState.
    /// </summary>
    public class DeviceStatusState: BaseState
    {
        private const string _msgReceivedDeviceStatus = "Device status received.";
        private const string _msgUnableToProcessDeviceStatus = "Unable to process Device status.";

    	/// <summary>
    	/// Initializes a new instance of the DeviceStatusState class.
    	/// </summary>
    	/// <param name="context">The connector context.</param>
		public DeviceStatusState(DMtoDFConnectorContext context) : base(context)
        {
        }

    	/// <summary>
    	/// The entrance proxy action of Device Status State.
    	/// </summary>
		public override void Enter()
		{
			this._Execute(
				() =>
					{
						string receivedMessage = this._ReceiveMsg();
						// Read before the full parse so the message ID is at hand for the negative
						// acknowledgement below.
						var messageHeader = POCT1Translator.GetMessageHeader(receivedMessage);
						string errorMessage = string.Empty;
                        var errorCode = ErrorDetailCode.Unknown;
						object messageData = POCT1Translator.ParseMessage(receivedMessage, this.ConnectorContext.ConnectorLogger, ref errorMessage, ref errorCode);

						// if the failed to parse the message
						if(messageData == null)
						{
							this._Log("DST.R01", errorMessage);
							// The detail text is the numeric value of the error code, a space,
							// then its enum name.
							string detailCodeStr = string.Format("{0} {1}", ((int)errorCode).ToString(), errorCode.ToString());
							DMNotify.CreateDeviceAlert(this.ConnectorContext, errorMessage, "DST_MSG_ERR", detailCodeStr);
                            this._SendNAck(messageHeader.MessageID, errorMessage, errorCode);
							throw new DSTException(errorMessage);
						}

						// if the message is "Device Status" message.
						DeviceStatusDTO deviceStatus = messageData as DeviceStatusDTO;
						if(deviceStatus != null)
						{
							this._Log("DST.R01", _msgReceivedDeviceStatus);
							// Replaces any earlier status; ObservationsState makes no request
							// while this is null.
							this.ConnectorContext.DeviceContext.Status = deviceStatus;
							this._SendAck(messageHeader.MessageID);
							return;
						}

						// if the message is "TERMINATE" message.
						TerminateDTO terminateMessage = messageData as TerminateDTO;
						if(terminateMessage != null)
						{
							string terminateMessageDetail = string.Format(BaseState._msgENDReceived, terminateMessage.Reason);
							this._Log("END.R01", terminateMessageDetail);
							this._SendAck(terminateMessage.MessageID);
							this._ThrowTerminateException(terminateMessage);
						}
					});
		}
	}
}
