/*
 * Handles one device status message from the analyzer. Enter reads a single message inside
 * _Execute. A status is stored on the device context, saved through exchangeMgr and acknowledged,
 * while a terminate message is acknowledged and raised as a TerminateException. A message that
 * fails to parse is logged, raised as a device alert and rejected with a NAK before DSTException
 * ends the state.
 */
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;


namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class DeviceStatusState : BaseState
    {

        #region [Constance]

        private const string _msgReceivedDeviceStatus = "Device status received.";
        private const string _msgUnableToProcessDeviceStatus = "Unable to process Device status.";
        #endregion

        #region [Constructors]

        public DeviceStatusState(DMtoMeterConnectorContext context) : base(context) { }
        #endregion // [Constructors]

        #region [Methods]

        public override void Enter(IDataExchangeMgr exchangeMgr)
        {
            _Execute(delegate
            { 

                #region [1. Receive DST message]
                //Receive DST message
                string xmlText = _ReceiveMsg();
                MessageHeaderDTO headerDTO = POCT1Translator.GetMessageHeader(xmlText);

                string errorNote = string.Empty;
                ErrorDetailCode errorDetail = ErrorDetailCode.InvalidDataMissed;
                object xmlObj = POCT1Translator.ParseMessage(xmlText, ConnectorContext.ConnectorLogger, ref errorNote, ref errorDetail);
                // On a parse failure, the message is logged, a DST_MSG_ERR device alert is raised
                // and a NAK is sent before DSTException ends the state.
                if (xmlObj == null)
                {
                    _Log("DST.R01", errorNote);

                    string strErrorDetail = string.Format("{0} {1}", ((int)errorDetail).ToString(), errorDetail.ToString());
                    DMNotify.CreateDeviceAlert(ConnectorContext, errorNote, DeviceAlertSubtype.DST_MSG_ERR, strErrorDetail);

                    _SendNAck(headerDTO.MessageID, errorNote, errorDetail);
                    throw new DSTException(errorNote);
                }

                Cytebex.POC.Framework.DeviceStatusDTO statusDTO = xmlObj as Cytebex.POC.Framework.DeviceStatusDTO;
                if (statusDTO != null)
                {
                    _Log("DST.R01", _msgReceivedDeviceStatus);

                    // The received status is stored on the shared device context first, since
                    // SaveDeviceStatus takes the context rather than the DTO.
                    ConnectorContext.DeviceContext.Status = statusDTO;
                    exchangeMgr.SaveDeviceStatus(ConnectorContext.DeviceContext, out errorNote);

                    _SendAck(headerDTO.MessageID);
                }
                else
                {
                    // Besides a status, only a terminate message is handled: it is acknowledged
                    // and then raised as a TerminateException, while any other type gets no reply.
                    TerminateDTO terminateDTO = xmlObj as TerminateDTO;
                    if (terminateDTO != null)
                    {
                        string msg = string.Format(_msgENDReceived, terminateDTO.Reason);
                        _Log(POCT1MessageDefinitions.TERMINATION_MESSAGE_NAME, msg);
 
                        _SendAck(terminateDTO.MessageID);

                        _ThrowTerminateException(terminateDTO);
                    }
                }
                #endregion

            });
        }

        #endregion // [Methods]
    }
}
