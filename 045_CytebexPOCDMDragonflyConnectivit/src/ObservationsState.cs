/*
 * Collects test results from the device after a status report. It sends an observations request,
 * then reads messages in a loop. Each patient or QC result list is logged and saved through
 * DFDataExchangeMgr, then acknowledged after a successful save, or answered with a negative
 * acknowledgement and an alert. The loop stops at the first message that is not a result list.
 * End-of-topic and escape messages end the state quietly, a terminate is acknowledged and raised,
 * and a parse failure raises an alert, is refused and throws OBSException.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using ErrorDetailCode = Cytebex.POC.Framework.DMLMessage.ErrorDetailCode;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    /// <summary>
    /// Describes implementation of ObservationsState.
    /// </summary>
    public class ObservationsState: BaseState
    {
        /// <summary>
        /// Request code sent by _SendRequest and repeated in its log line.
        /// </summary>
        private const string REQUEST_OBSERVATIONS_CODE = "ROBS";
        private const string _msgSendReqObservation = "Request observations sent. Code: {0}.";
        private const string _msgPatientObsReceived = "Patient observations received. Number of observations: {0}.";
        private const string _msgQCObsReceived = "QC observations received. Number of observations: {0}.";

    	/// <summary>
    	/// Initializes a new instance of the ObservationsState class.
    	/// </summary>
    	/// <param name="context">The connector context</param>
		public ObservationsState(DMtoDFConnectorContext context) : base(context)
        {
        }

    	/// <summary>
    	/// The entrance proxy action of Observations State.
    	/// </summary>
		public override void Enter()
		{
			this._Execute(
              	() =>
				{
					// Without a status from DeviceStatusState, no request is made and nothing is
					// read.
					if (this.ConnectorContext.DeviceContext.Status == null)
					{
						return;
					}
                    
					this._SendRequest();
					object messageData = null;
                    
					do
					{
						// Stored on the instance so the verbose log builders below can append the
						// raw text of this same message.
						this._receivedXml = this._ReceiveMsg();
						MessageHeaderDTO messageHeader = POCT1Translator.GetMessageHeader(this._receivedXml);
						string errorDetailMessage = string.Empty;
                        ErrorDetailCode errorDetailCode = ErrorDetailCode.Unknown;
						messageData = POCT1Translator.ParseMessage(this._receivedXml, this.ConnectorContext.ConnectorLogger, ref errorDetailMessage, ref errorDetailCode);

						// if failed to parse
						if(messageData == null)
						{
							string detailCodeStr = string.Format("{0} {1}", ((int)errorDetailCode).ToString(), errorDetailCode.ToString());
							DMNotify.CreateDeviceAlert(this.ConnectorContext, errorDetailMessage, "OBS_MSG_ERR", detailCodeStr);
                            this._SendNAck(messageHeader.MessageID, errorDetailMessage, errorDetailCode);
							throw new OBSException(errorDetailMessage);
						}

						// handle patient observations
						this._ProcessPatientsTests(messageHeader.MessageID, messageData);

						// handle Quality Control observations
						this._ProcessQCTests(messageHeader.MessageID, messageData);

					} while (this._IsObservation(messageData) || messageData == null);

					// if the message is "EOT".
					if(messageData is TopicEndDTO)
					{
						string eotMessageDetail = string.Format(BaseState._msgEOTReceived, ((TopicEndDTO)messageData).Topic);
						this._Log("EOT.R01", eotMessageDetail);
						return;
					}


					// if the message is "ESCAPE"
					if(messageData is EscapeDTO)
					{
						string escapeMessageDetail = string.Format(BaseState._msgEscapeReceived, ((EscapeDTO)messageData).Detail);
						this._Log("ESC.R01", escapeMessageDetail);
						return;
					}
                    
					// if the message is "TERMINATE" message.
					if(messageData is TerminateDTO)
					{
						var terminateMessage = messageData as TerminateDTO;
						string terminateMessageDetail = string.Format(BaseState._msgENDReceived, terminateMessage.Reason);
						this._Log("END.R01", terminateMessageDetail);
						this._SendAck(terminateMessage.MessageID);
						this._ThrowTerminateException(terminateMessage);
					}
				});
		}

		/// <summary>
		/// Process patient observations.
		/// </summary>
		/// <param name="responseMessageID">The message ID of the response message of the observations.</param>
		/// <param name="obj">The data which is parse from the observation message.</param>
        private void _ProcessPatientsTests(string responseMessageID, object obj)
        {
			List<DFPatientTestInputDTO> patientTestResultList = obj as List<DFPatientTestInputDTO>;

            if (patientTestResultList != null)
            {
                string patientTestResultMessage = this._GetPatientObservationListLogMessage(patientTestResultList);
                this._Log("OBS.R01", patientTestResultMessage);
                string errorMessage = "";
                // The persistence service is notified and the acknowledgement sent only after the
                // save succeeds, so the device hears of success only once the results are stored.
                if (DFDataExchangeMgr.SavePatientTestResults(this.ConnectorContext.DeviceContext, patientTestResultList, out errorMessage))
                {
                    DFPersistenceService.Instance.NotifyToBeProcessed();
                    this._SendAck(responseMessageID);
                }
                else
                {
                    this._Log("OBS.R01", errorMessage, true);
                    // A save failure is reported as APP_ERROR, both in the alert detail and in the
                    // negative acknowledgement.
                    ErrorDetailCode currentErrorCode = ErrorDetailCode.APP_ERROR;
                    string detailCodeStr = string.Format("{0} {1}", ((int)currentErrorCode).ToString(), currentErrorCode.ToString());
                    DMNotify.CreateDeviceAlert(this.ConnectorContext, errorMessage, "PERSISTENCE_TESTRESULTS_ERR", detailCodeStr);
                    this._SendNAck(responseMessageID, errorMessage, ErrorDetailCode.APP_ERROR);
                }
            }
		}

		/// <summary>
		/// Process QC observations.
		/// </summary>
		/// <param name="responseMessageID">The message ID of the response message of the observations.</param>
		/// <param name="obj">The data which is parse from the observation message.</param>
        private void _ProcessQCTests(string responseMessageID, object obj)
        {
			// Mirrors _ProcessPatientsTests for QC lists, with its own log code and alert type.
			List<DFQCTestInputDTO> qcTestResultList = obj as List<DFQCTestInputDTO>;

            if (qcTestResultList != null)
            {
                string qctestResultMessage = this._GetNonPatientObservationListLogMessage(qcTestResultList);
                this._Log("OBS.R02", qctestResultMessage);
                string errorMessage = "";
                if (DFDataExchangeMgr.SaveQCTestResults(this.ConnectorContext.DeviceContext, qcTestResultList, out errorMessage))
                {
                    DFPersistenceService.Instance.NotifyToBeProcessed();
                    this._SendAck(responseMessageID);
                }
                else
                {
                    this._Log("OBS.R02", errorMessage, true);
                    ErrorDetailCode currentErrorCode = ErrorDetailCode.APP_ERROR;
                    string detailCodeStr = string.Format("{0} {1}", ((int)currentErrorCode).ToString(), currentErrorCode.ToString());
                    DMNotify.CreateDeviceAlert(this.ConnectorContext, errorMessage, "PERSISTENCE_QCTESTRESULTS_ERR", detailCodeStr);
                    this._SendNAck(responseMessageID, errorMessage, ErrorDetailCode.APP_ERROR);
                }
            }
        }

    	/// <summary>
		/// Send "Request" message.
        /// </summary>
        private void _SendRequest()
        {
			// Each request takes the next ID from the shared counter on the connector context.
			var requestDTO = new RequestDTO
			{
				RequestCode = ObservationsState.REQUEST_OBSERVATIONS_CODE,
				MessageID = this.ConnectorContext.GetNextMessageID().ToString()
			};

            this._SendMsg(POCT1Translator.RequestToXml(requestDTO));
            string message = string.Format(ObservationsState._msgSendReqObservation, ObservationsState.REQUEST_OBSERVATIONS_CODE);
            this._Log("REQ.R01", message);
        }

    	/// <summary>
		/// Check whether the object is an observation.
		/// </summary>
		/// <param name="obj">The receiving object.</param>
		/// <returns>True if the object is an observation.</returns>
		private bool _IsObservation(object obj)
		{
			// Only the two result list types count; null or any other object returns false.
			if (obj is List<DFPatientTestInputDTO>)
            {
                return true;
            }

			if (obj is List<DFQCTestInputDTO>)
            {
                return true;
            }

			return false;
		}

		/// <summary>
		/// Get the detail string of the patient observations.
		/// </summary>
		/// <param name="obsList">The patient observation DTO list.</param>
		/// <returns>The log message.</returns>
		private string _GetPatientObservationListLogMessage(List<DFPatientTestInputDTO> obsList)
		{
            string message = string.Format(ObservationsState._msgPatientObsReceived, obsList.Count);
			// In verbose mode the whole raw message is appended after a line break, so these log
			// lines can be large.
			if(this.ConnectorContext.LoggerConfigDO.Verbose)
            {
                message += ObservationsState._msgNewLine;
                message += this._receivedXml;
            }

			return message;
		}

		/// <summary>
		/// Get the detail string of the QC observations.
		/// </summary>
		/// <param name="qcList">The QC observation list.</param>
		/// <returns>The log message.</returns>
		private string _GetNonPatientObservationListLogMessage(List<DFQCTestInputDTO> qcList)
		{
            string message = string.Format(ObservationsState._msgQCObsReceived, qcList.Count);
            if(this.ConnectorContext.LoggerConfigDO.Verbose)
            {
                message += ObservationsState._msgNewLine;
                message += this._receivedXml;
            }

			return message;
		}
    }
}
