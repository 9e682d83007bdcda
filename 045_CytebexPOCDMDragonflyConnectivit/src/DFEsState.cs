/*
 * Pulls data form events from the device. Enter sends one RDFE request and then reads messages in
 * a loop, saving each received DFE list through DFDataExchangeMgr and acknowledging it, until a
 * message of another kind arrives. A parse failure raises a device alert, sends a negative
 * acknowledgement and throws. A terminate from the device is acknowledged and turned into a
 * TerminateException. Both exits leave through _Execute, which logs the failure and rethrows it.
 */
namespace Cytebex.POC.DM.DragonflyConnectivity
{
    using System;
    using System.Collections.Generic;
    using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;
    using Cytebex.POC.Framework;
    using Cytebex.POC.Framework.DMLMessage;
    using System.Linq;

    /// <summary>
    /// Defines actions for DFEs state.
    /// </summary>
    public class DFEsState : BaseState
    {
        #region Private Fields

        private const string REQUEST_DEVICE_EVENTS_CODE = "RDFE";
        private const string _msgSendReqDFE = "Request data form events sent. Code: {0}.";
        private const string _msgDFEReceived = "Data form events received. Number of events: {0}.";

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the DFEsState class.
        /// </summary>
        /// <param name="context">Context of the connector.</param>
        public DFEsState(DMtoDFConnectorContext context)
            : base(context)
        {
        }

        #endregion Public Constructors

        #region Public Methods and Operators

        /// <summary>
        /// Sends request for DFEs and receives data.
        /// </summary>
        public override void Enter()
        {
            // The exchange is skipped only when a status is known and it reports no new DFEs. A
            // null status still sends the request.
            if (ConnectorContext.DeviceContext.Status != null && ConnectorContext.DeviceContext.Status.NewDFECount <= 0)
            {
                return;
            }

            this._Execute(
                () =>
                    {
                        // Send request
                        var requestDTO = new RequestDTO { RequestCode = DFEsState.REQUEST_DEVICE_EVENTS_CODE, MessageID = this.ConnectorContext.GetNextMessageID().ToString() };

                        this._SendMsg(POCT1Translator.RequestToXml(requestDTO));

                        string msg = string.Format(_msgSendReqDFE, REQUEST_DEVICE_EVENTS_CODE);
                        this._Log("REQ.R01", msg);

                        // Receive DFEs
                        object receivedMsg = null;
                        // Read once before the loop; every list saved below is stored against this
                        // device model key.
                        long deviceModelPKID = ConnectorContext.DeviceContext.Device.DeviceModelPKID;
                        do
                        {
                            _receivedXml = this._ReceiveMsg();
                            // The header is read from the raw XML before full parsing, so a NAK
                            // can still quote the incoming message ID when parsing fails.
                            MessageHeaderDTO messageHeader = POCT1Translator.GetMessageHeader(_receivedXml);
                            string errorNote = string.Empty;
                            ErrorDetailCode errorDetailCode = ErrorDetailCode.NoError;
                            receivedMsg = POCT1Translator.ParseMessage(
                                _receivedXml, this.ConnectorContext.ConnectorLogger, ref errorNote, ref errorDetailCode);
                            // On a parse failure, the alert text carries the error detail as its
                            // integer value followed by the enum name. The throw ends the exchange
                            // after the NAK has been sent.
                            if (receivedMsg == null)
                            {
                                string notify = string.Format("{0} {1}", ((int)errorDetailCode).ToString(), errorDetailCode.ToString());
                                DMNotify.CreateDeviceAlert(ConnectorContext, errorNote, "DFE_MSG_ERR", notify);
                                this._SendNAck(
                                   messageHeader.MessageID,
                                   errorNote,
                                   errorDetailCode);
                                throw new Exception(errorNote);
                            }

                            var dfeList = receivedMsg as List<DFEEntryDTO>;
                            if (dfeList != null)
                            {
                                string logMessage = GetDFEListLogMessage(dfeList);
                                this._Log("DFE.R01", logMessage);

                                string outMsg = string.Empty;
                                // Each list is acknowledged only after it has been saved. A failed
                                // save is logged, raised as an alert and rejected with
                                // DatabaseLayerError, but the loop still goes on to read the next
                                // message.
                                if (DFDataExchangeMgr.SaveDFEList(dfeList, deviceModelPKID, out outMsg))
                                {
                                    this._SendAck(messageHeader.MessageID);
                                }
                                else
                                {
                                    this._Log("DFE.R01", outMsg, true);
                                    DMNotify.CreateDeviceAlert(ConnectorContext, outMsg, "DFE_MSG_ERR", null);
                                    this._SendNAck(
                                   messageHeader.MessageID,
                                   outMsg,
                                   ErrorDetailCode.DatabaseLayerError);
                                }
                            }
                        }
                        while (receivedMsg is List<DFEEntryDTO> || receivedMsg == null);

                        // Any message other than a DFE list ends the loop. A topic end or an
                        // escape is only logged, a terminate is acknowledged and rethrown, and any
                        // other type ends the exchange with no log entry.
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
                            // The acknowledgement must go out before the throw, because nothing
                            // after _ThrowTerminateException runs.
                            this._SendAck(terminateDTO.MessageID);
                            this._ThrowTerminateException(terminateDTO);
                        }
                    });
        }
        #endregion Public Methods and Operators

        #region Private Methods

        /// <summary>
        /// Builds the received-list log text from the entry count and appends the raw XML from
        /// _receivedXml when verbose logging is on. It must run after _receivedXml has been set for
        /// the current message.
        /// </summary>
        private string GetDFEListLogMessage(List<DFEEntryDTO> dfeList)
        {
            string logMessage = string.Format(_msgDFEReceived, dfeList.Count);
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
