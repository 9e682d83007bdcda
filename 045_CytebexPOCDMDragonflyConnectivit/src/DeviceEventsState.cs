/*
 * Collects device events. Enter sends one RDEV request and then reads replies until one is not a
 * device event list. Each list is logged, stored through DFDataExchangeMgr.SaveDeviceEvents
 * against the current device context, and answered with an ACK, or with a NAK when the save fails.
 * An unparseable reply raises an alert, is rejected and aborts the exchange. A terminate from the
 * device is acknowledged and rethrown as a TerminateException, which _Execute logs and passes on
 * to the caller.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;
    using Cytebex.POC.Framework;
    using Cytebex.POC.Framework.DMLMessage;

    /// <summary>
    /// Defines actions for DeviceEvents state.
    /// </summary>
    public class DeviceEventsState : BaseState
    {
        #region Private Fields

        private const string REQUEST_DEVICE_EVENTS_CODE = "RDEV";
        private const string _msgSendReqEvent = "Request device events sent. Code: {0}.";
        private const string _msgEventsReceived = "Device events received. Number of events: {0}.";

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the DeviceEventsState class.
        /// </summary>
        /// <param name="context">Context of the connector.</param>
        public DeviceEventsState(DMtoDFConnectorContext context)
            : base(context)
        {
        }

        #endregion Public Constructors

        #region Public Methods and Operators

        /// <summary>
        /// Sends request for device events and receives data.
        /// </summary>
        public override void Enter()
        {
            // Nothing is sent when a status is known and reports no new events. A null status does
            // not stop the request.
            if (ConnectorContext.DeviceContext.Status != null && ConnectorContext.DeviceContext.Status.NewEventCount <= 0)
            {
                return;
            }

            this._Execute(
                () =>
                    {
                        // Send request
                        RequestDTO requestDTO = new RequestDTO { RequestCode = DeviceEventsState.REQUEST_DEVICE_EVENTS_CODE, MessageID = this.ConnectorContext.GetNextMessageID().ToString() };
                        this._SendMsg(POCT1Translator.RequestToXml(requestDTO));
                        string msg = string.Format(_msgSendReqEvent, REQUEST_DEVICE_EVENTS_CODE);
                        this._Log("REQ.R01", msg);

                        // Receive device events
                        object receivedMsg = null;
                        do
                        {
                            // Each pass stores the raw reply in _receivedXml before anything else,
                            // since the verbose log text built below reads it.
                            _receivedXml = this._ReceiveMsg();
                            // The header is taken from the raw text first, so the NAK can still
                            // reference the reply's message ID when full parsing fails.
                            MessageHeaderDTO messageHeader = POCT1Translator.GetMessageHeader(_receivedXml);
                            string errorNote = string.Empty;
                            ErrorDetailCode errorDetailCode = ErrorDetailCode.NoError;
                            receivedMsg = POCT1Translator.ParseMessage(
                               _receivedXml, this.ConnectorContext.ConnectorLogger, ref errorNote, ref errorDetailCode);

                            // The alert text is the error detail's integer value followed by its
                            // name. After the NAK, the throw ends the exchange through _Execute.
                            if (receivedMsg == null)
                            {
                                string notify = string.Format("{0} {1}", ((int)errorDetailCode).ToString(), errorDetailCode.ToString());
                                DMNotify.CreateDeviceAlert(ConnectorContext, errorNote, "EVS_MSG_ERR", notify);
                                this._SendNAck(
                                    messageHeader.MessageID,
                                    errorNote,
                                    errorDetailCode);
                                throw new Exception(errorNote);
                            }

                            // Only a device event list is stored and acknowledged; any other
                            // parsed type falls through and ends the loop.
                            var deviceEventList = receivedMsg as List<DeviceEventDTO>;
                            if (deviceEventList != null)
                            {
                                string logMessage = this.GetDeviceEventListLogMessage(deviceEventList);
                                this._Log("EVS.R01", logMessage);

                                string outMsg = string.Empty;

                                // The ACK is sent only after the save succeeds. On failure the
                                // reply is rejected, but reading continues with the next message.
                                if (DFDataExchangeMgr.SaveDeviceEvents(ConnectorContext.DeviceContext, deviceEventList, out outMsg))
                                {
                                    this._SendAck(messageHeader.MessageID);
                                }
                                else
                                {
                                    this._Log("EVS.R01", outMsg, true);
                                    // This alert text is built from errorDetailCode as the parse
                                    // step left it, while the NAK itself reports
                                    // DatabaseLayerError.
                                    string notify = string.Format("{0} {1}", ((int)errorDetailCode).ToString(), errorDetailCode.ToString());
                                    DMNotify.CreateDeviceAlert(ConnectorContext, outMsg, "EVS_MSG_ERR", notify);
                                    this._SendNAck(
                                   messageHeader.MessageID,
                                   outMsg,
                                   ErrorDetailCode.DatabaseLayerError);
                                }
                            }
                        }
                        while (receivedMsg is List<DeviceEventDTO> || receivedMsg == null);

                        // A topic end or an escape is only logged. A terminate is acknowledged and
                        // then thrown, and any other message type ends the exchange silently.
                        if (receivedMsg is TopicEndDTO)
                        {
                            string msg1 = string.Format(_msgEOTReceived, ((TopicEndDTO)receivedMsg).Topic);
                            this._Log("EOT.R01", msg1);
                        }
                        else if (receivedMsg is EscapeDTO)
                        {
                            string msg2 = string.Format(_msgEscapeReceived, ((EscapeDTO)receivedMsg).Detail);
                            this._Log("ESC.R01", msg2);
                        }
                        else if (receivedMsg is TerminateDTO)
                        {
                            var terminateDTO = receivedMsg as TerminateDTO;
                            string msg5 = string.Format(_msgENDReceived, terminateDTO.Reason);
                            this._Log("END.R01", msg5);
                            // The acknowledgement goes out first, because _ThrowTerminateException
                            // always throws.
                            this._SendAck(terminateDTO.MessageID);
                            this._ThrowTerminateException(terminateDTO);
                        }
                    });
        }

        #endregion Public Methods and Operators

        #region Private Methods

        /// <summary>
        /// Starts from the event count and, when verbose logging is on, adds a line break and the
        /// raw XML of the current reply, so it depends on _receivedXml already holding that reply.
        /// </summary>
        private string GetDeviceEventListLogMessage(List<DeviceEventDTO> eventList)
        {
            string logMessage = string.Format(_msgEventsReceived, eventList.Count);
            if (ConnectorContext.LoggerConfigDO.Verbose)
            {
                logMessage += _msgNewLine;
                logMessage += this._receivedXml;
            }

            return logMessage;
        }
        #endregion Private Methods
    }
}
