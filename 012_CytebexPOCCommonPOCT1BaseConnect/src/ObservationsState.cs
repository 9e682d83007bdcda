/*
 * Pulls stored results from the device. After a request with code ROBS is sent, messages are read
 * in a loop; each patient or QC result list is saved through the data exchange manager and
 * answered with its own ACK, or with a NAK if saving fails. The loop ends at the first message
 * that is not a result list: an end-of-topic or escape message is only logged, while a terminate
 * message is ACKed and rethrown. A message that cannot be parsed raises a device alert, is NAKed
 * and ends the state with an OBSException.
 */
using System.Collections.Generic;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class ObservationsState : BaseState
    {
        private const string REQUEST_OBSERVATIONS_CODE = "ROBS";
        private const string _msgSendReqObservation = "Request observations sent. Code: {0}.";
        private const string _msgPatientObsReceived = "Patient observations received. Number of observations: {0}.";
        private const string _msgQCObsReceived = "QC observations received. Number of observations: {0}.";

        public ObservationsState(DMtoMeterConnectorContext context) : base(context)
        {
        }

        /// <summary>
        /// Nothing is requested when the device context has no status yet.
        /// </summary>
        public override void Enter(IDataExchangeMgr exchangeMgr)
        {
            _Execute(
                () =>
                {
                    if (ConnectorContext.DeviceContext.Status == null)
                        return;
                    _SendRequest();
                    object obj = null;
                    MessageHeaderDTO headerDto;
                    string errMsg;
                    ErrorDetailCode errCode;
                    // Each pass handles exactly one message. Both processing helpers are called,
                    // but each acts only when the parsed object is its own list type, so a message
                    // is saved and acknowledged once.
                    do
                    {
                        // The XML is stored in the field before the helpers run, because their
                        // verbose log text appends this same XML.
                        _receivedXml = _ReceiveMsg();
                        headerDto = POCT1Translator.GetMessageHeader(_receivedXml);
                        errMsg = string.Empty;
                        errCode = ErrorDetailCode.Success;
                        obj = POCT1Translator.ParseMessage(_receivedXml, ConnectorContext.ConnectorLogger,
                            ref errMsg,
                            ref errCode);
                        // A parse failure aborts the whole download; results saved and ACKed in
                        // earlier passes stay saved.
                        if (obj == null)
                        {
                            var code = string.Format("{0} {1}", ((int) errCode).ToString(), errCode.ToString());
                            DMNotify.CreateDeviceAlert(ConnectorContext, errMsg, "OBS_MSG_ERR", code);
                            _SendNAck(headerDto.MessageID, errMsg, errCode);
                            throw new OBSException(errMsg);
                        }
                        _ProcessPatientsTests(exchangeMgr, headerDto.MessageID, obj);
                        _ProcessQCTests(exchangeMgr, headerDto.MessageID, obj);
                    } while (_IsObservation(obj) || obj == null);

                    // Only the message that ended the loop is examined here; any type other than
                    // these three ends the state without a reply.
                    if (obj is TopicEndDTO)
                    {
                        // EOT Message
                        var logMessageText = string.Format(_msgEOTReceived, ((TopicEndDTO) obj).Topic);
                        _Log("EOT.R01", logMessageText, false);
                    }
                    else if (obj is EscapeDTO)
                    {
                        // ESC Message
                        var logMessageText = string.Format(_msgEscapeReceived, ((EscapeDTO) obj).Detail);
                        _Log("ESC.R01", logMessageText, false);
                    }
                    else if (obj is TerminateDTO)
                    {
                        // Terminate Message
                        var terminateDTO = obj as TerminateDTO;
                        var logTxt = string.Format(_msgENDReceived, terminateDTO.Reason);
                        _Log("END.R01", logTxt, false);
                        _SendAck(terminateDTO.MessageID);
                        _ThrowTerminateException(terminateDTO);
                    }
                });
        }

        /// <summary>
        /// A save failure is not thrown. It is logged, raised as a device alert with code
        /// PERSISTENCE_TESTRESULTS_ERR and NAKed with PersistenceFailure, and the receive loop goes
        /// on to the next message.
        /// </summary>
        private void _ProcessPatientsTests(IDataExchangeMgr exchangeMgr, string responseMessageID, object obj)
        {
            var patientTestResults = obj as List<CommonPatientResultInputDTO>;
            if (patientTestResults != null)
            {
                // Successfully parsed.

                // Log the received observations.
                var logMessageText = _GetPatientObservationListLogMessage(patientTestResults);
                _Log("OBS.R01", logMessageText, false);

                // Save the received observations.
                var exceptionMessage = "";
                if (exchangeMgr.SavePatientTestResults(ConnectorContext.DeviceContext, patientTestResults,
                    out exceptionMessage))
                {
                    _SendAck(responseMessageID);
                }
                else
                {
                    // Not successfully saved.
                    _Log("OBS.R01", exceptionMessage, true);
                    // The code text is the numeric value of PersistenceFailure, a space, then its
                    // name.
                    var code = string.Format("{0} {1}", ((int) ErrorDetailCode.PersistenceFailure).ToString(),
                        ErrorDetailCode.PersistenceFailure.ToString());
                    DMNotify.CreateDeviceAlert(ConnectorContext, exceptionMessage, "PERSISTENCE_TESTRESULTS_ERR", code);
                    _SendNAck(responseMessageID, exceptionMessage, ErrorDetailCode.PersistenceFailure);
                }
            }
        }

        /// <summary>
        /// Follows the same flow as _ProcessPatientsTests for QC result lists, with OBS.R02 log
        /// entries and PERSISTENCE_QCTESTRESULTS_ERR alerts.
        /// </summary>
        private void _ProcessQCTests(IDataExchangeMgr exchangeMgr, string responseMessageID, object obj)
        {
            var qcTestResults = obj as List<CommonQCResultInputDTO>;
            if (qcTestResults != null)
            {
                // Successfully parsed.

                // Log the received observations.
                var logMessageText = _GetNonPatientObservationListLogMessage(qcTestResults);
                _Log("OBS.R02", logMessageText, false);

                // Save the received observations.
                var exceptionMessage = "";
                if (exchangeMgr.SaveQCTestResults(ConnectorContext.DeviceContext, qcTestResults, out exceptionMessage))
                    _SendAck(responseMessageID);
                else
                {
                    // Not successfully saved.
                    _Log("OBS.R02", exceptionMessage, true);
                    var code = string.Format("{0} {1}", ((int) ErrorDetailCode.PersistenceFailure).ToString(),
                        ErrorDetailCode.PersistenceFailure.ToString());
                    DMNotify.CreateDeviceAlert(ConnectorContext, exceptionMessage, "PERSISTENCE_QCTESTRESULTS_ERR",
                        code);
                    _SendNAck(responseMessageID, exceptionMessage, ErrorDetailCode.PersistenceFailure);
                }
            }
        }

        private void _SendRequest()
        {
            // Each request takes a fresh message ID from the connector context's counter.
            var requestDTO = new RequestDTO {RequestCode = REQUEST_OBSERVATIONS_CODE, MessageID = ConnectorContext.GetNextMessageID().ToString()};
            _SendMsg(POCT1Translator.RequestToXml(requestDTO));
            var logMessageText = string.Format(_msgSendReqObservation, REQUEST_OBSERVATIONS_CODE);
            _Log("REQ.R01", logMessageText, false);
        }

        /// <summary>
        /// Decides whether the receive loop keeps going: true only for a patient or QC result list.
        /// </summary>
        private bool _IsObservation(object obj)
        {
            if (obj is List<CommonPatientResultInputDTO>)
                return true;
            if (obj is List<CommonQCResultInputDTO>)
                return true;
            return false;
        }

        /// <summary>
        /// The log text holds the observation count, so 3 results give "Number of observations:
        /// 3."; in verbose mode a newline and the raw XML of the message follow.
        /// </summary>
        private string _GetPatientObservationListLogMessage(List<CommonPatientResultInputDTO> obsList)
        {
            var logMessageText = string.Format(_msgPatientObsReceived, obsList.Count);
            if (ConnectorContext.LoggerConfigDO.Verbose)
            {
                logMessageText += _msgNewLine;
                logMessageText += _receivedXml;
            }

            return logMessageText;
        }

        /// <summary>
        /// The QC counterpart of the patient log message, with the same verbose rule.
        /// </summary>
        private string _GetNonPatientObservationListLogMessage(List<CommonQCResultInputDTO> qcList)
        {
            var logMessageText = string.Format(_msgQCObsReceived, qcList.Count);
            if (ConnectorContext.LoggerConfigDO.Verbose)
            {
                logMessageText += _msgNewLine;
                logMessageText += _receivedXml;
            }

            return logMessageText;
        }
    }
}
