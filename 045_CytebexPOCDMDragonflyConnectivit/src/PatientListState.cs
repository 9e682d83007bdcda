/*
 * Downloads the patient list to the analyzer and then closes the PTL topic. Enter chooses a full
 * or incremental list, fetches it from DFDataExchangeMgr, and splits its inserts and then its
 * deletes into chunks sized from the device's maximum message size and a per-patient size
 * estimate. Each chunk goes out through _SendPatientList, and once it is sent,
 * _ReceivePatientListAck reads the reply before the next chunk is built; a rejected reply stops
 * the loop. After the loop the stored update time is refreshed or a device alert is raised, and an
 * end-of-topic message carries _patientListCRC, which both Enter and _SendPatientList set.
 */
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using DMLMessage = Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    /// <summary>
    /// This class represents the patient list state. The logic includes
    /// assembling full patient list or incremental patient list, 
    /// sending the patient list to the analyzer 
    /// and receiving the response from the analyzer.
    /// </summary>
    public class PatientListState : BaseState
    {
        #region Private Variables

        // Used for input messages          
        private const string _msgFullPatientListSend = "Full patients list sent. Number of Patients: {0}.";
        /// <summary>
        /// Takes the insert count and then the delete count; only the incremental log message uses
        /// it.
        /// </summary>
        private const string _msgIncrementalPatientListSend = "Incremental patients list sent. Number of Insert: {0}, Number of Delete: {1}.";
        /// <summary>
        /// Logged when the fetched list is null or has neither inserts nor deletes; Enter then
        /// returns before any end-of-topic message is sent.
        /// </summary>
        private const string _msgNoOPatientsToSend = "No patient to send.";

        /// <summary>
        /// Patient's list CRC.
        /// </summary>
        private int _patientListCRC;

        #endregion

        #region Constructor

        public PatientListState(DMtoDFConnectorContext context) : base(context) { }

        #endregion

        #region Public Methods

        /// <summary>
        /// Override this method to add your logic. 
        /// DON'T call _executeTask within this method.
        /// </summary>
        public override void Enter()
        {
            // A TerminateException thrown from _ReceivePatientListAck leaves this delegate early,
            // so neither the update-time refresh nor the end-of-topic message runs.
            _Execute(() =>
            {
                // Only a rejected acknowledgement sets this to false; a chunk that is not sent
                // leaves it unchanged.
                bool isSuccessful = true;

                // A full list is needed when PatientUpdateDTT is null
                bool useFullList = ConnectorContext.DeviceContext.Status.PatientUpdateDTT == null;
                // Even with a stored update time, either test below switches to the full list:
                // enough time has passed, or the incremental check reports an excess.
                if (!useFullList)
                {                    
                    // Check threshold for full list 
                    DateTimeOffset currentDT = DateTime.Now;
                    // DateTime.Now converts implicitly to a local DateTimeOffset. The result is
                    // nullable only because the stored time is, and it is non-null in this branch.
                    // For example, an update 25 hours ago against a 24-hour interval gives a full
                    // list.
                    TimeSpan? deltaTime = currentDT - ConnectorContext.DeviceContext.Status.PatientUpdateDTT;
                    if (deltaTime >= ConnectorContext.FullListDownloadInterval)
                    {
                        useFullList = true;
                    }

                    // Receives the device context and 1000; a true result forces the full list
                    // whatever the elapsed time.
                    var isExceed = PatientDS.IsIncrementalDownloadMoreThanThreshold(ConnectorContext.DeviceContext, 1000);
                    if (isExceed)
                    {
                        useFullList = true;
                    }
                }

                // Note: Device Maximum Message Size and SizeEstimateOfEachPatientInBytes (Config) are subject to change.
                
                // Get the patient list 
                PatientDownloadOutputDTO patientDto = DFDataExchangeMgr.GetPatientList(useFullList, ConnectorContext.DeviceContext);

                // Step 1: Send patientDto
                if (patientDto == null)
                {
                    _Log(_ptLstTopicCode, _msgNoOPatientsToSend);
                    return; // Exit the method
                }

                // The counts are read without null checks, so GetPatientList must return non-null
                // InsertList and DeleteList here.
                if (patientDto.InsertList.Count == 0 && patientDto.DeleteList.Count == 0)
                {
                    _Log(_ptLstTopicCode, _msgNoOPatientsToSend);
                    return; // Exit the method
                }

                // After sending full Patient list, we should set the _patientListCRC value
                // Because _patientListCRC value can also use to check if full patient list was sent.
                _patientListCRC = patientDto.CRC;

                // Send patientDto in different packets if the size of message is larger than maximum message allowed by the device
                int sizeEstimateOfEachPatientInBytes = ConnectorContext.SizeEstimateOfEachPatientInBytes;
                // Integer division floors the chunk size. For example, a 100000-byte limit with a
                // 500-byte estimate allows 200 patients per message, and a 100100-byte limit still
                // allows 200.
                int maxNumberOfPatients = (ConnectorContext.DeviceContext.Capability.MaxMessageSize) / sizeEstimateOfEachPatientInBytes;
                // These remaining counts drop by maxNumberOfPatients per chunk and can go negative
                // on the last one; every later test treats zero or below as done.
                int totalNumberOfInsertPatients = patientDto.InsertList.Count;
                int totalNumberOfDeletePatients = patientDto.DeleteList.Count;

                _Log(_ptLstTopicCode, string.Format("Total insert patients:{0}", totalNumberOfInsertPatients.ToString()));
                _Log(_ptLstTopicCode, string.Format("Total delete patients:{0}", totalNumberOfDeletePatients.ToString()));

                // Chunks already taken from the current list, so iterationCount *
                // maxNumberOfPatients is the next copy offset. It returns to 0 after the last
                // insert chunk, so deletes start copying at index 0.
                int iterationCount = 0;
                // Example with 200 per message, 450 inserts and 30 deletes: the passes send
                // inserts 0-199, 200-399 and 400-449, then deletes 0-29, which makes four
                // messages, each acknowledged before the next.
                while (totalNumberOfInsertPatients > 0 || totalNumberOfDeletePatients > 0)
                {
                    // re-assemble the patientDto_forSending
                    PatientDownloadOutputDTO patientDto_forSending = new PatientDownloadOutputDTO();

                    // Every chunk repeats the mode and CRC of the whole list, not values for its
                    // own slice.
                    patientDto_forSending.ActionMode = patientDto.ActionMode;
                    patientDto_forSending.CRC = patientDto.CRC;
                    // Each pass fills either inserts or deletes, never both, so a message holds
                    // one kind of change.
                    if (totalNumberOfInsertPatients > 0)
                    {
                        // Reassign new chunk of patients and to be sent 
                        int numberOfPatientUpdate = iterationCount * maxNumberOfPatients;
                        // The rest fits in one message, so this is the last insert chunk. Copying
                        // exactly the remaining count keeps the copy inside InsertList.
                        if (totalNumberOfInsertPatients <= maxNumberOfPatients)
                        {
                            // In the example's third pass this copies 50 entries starting at index
                            // 400.
                            PatientInputDTO[] subPatientArray1 = new PatientInputDTO[totalNumberOfInsertPatients];
                            patientDto.InsertList.CopyTo(numberOfPatientUpdate, subPatientArray1, 0, totalNumberOfInsertPatients);
                            patientDto_forSending.InsertList = new List<PatientInputDTO>(subPatientArray1);
                            // This is the last array                                                                                            
                            iterationCount = 0;
                        }
                        else
                        {
                            // A full-size chunk; the increment moves the next offset forward by
                            // one chunk.
                            PatientInputDTO[] subPatientArrayN = new PatientInputDTO[maxNumberOfPatients];
                            patientDto.InsertList.CopyTo(numberOfPatientUpdate, subPatientArrayN, 0, maxNumberOfPatients);
                            patientDto_forSending.InsertList = new List<PatientInputDTO>(subPatientArrayN);
                            iterationCount++;
                        }

                        // After a final, smaller chunk this subtraction leaves a negative count,
                        // for example 50 - 200 = -150, which the checks below read as no inserts
                        // left.
                        totalNumberOfInsertPatients = totalNumberOfInsertPatients > 0 ? (totalNumberOfInsertPatients - maxNumberOfPatients) : 0;
                    }

                    // Deletes only start once all inserts are out, in messages of their own.
                    else if (totalNumberOfDeletePatients > 0 && totalNumberOfInsertPatients <= 0)
                    {
                        // Starts at 0, either because the last insert chunk reset iterationCount
                        // or because there were no inserts.
                        int numberOfPatientDelete = iterationCount * maxNumberOfPatients;
                        if (totalNumberOfDeletePatients <= maxNumberOfPatients)
                        {
                            PatientInputDTO[] subPatientArray1 = new PatientInputDTO[totalNumberOfDeletePatients];
                            patientDto.DeleteList.CopyTo(numberOfPatientDelete, subPatientArray1, 0, totalNumberOfDeletePatients);
                            patientDto_forSending.DeleteList = new List<PatientInputDTO>(subPatientArray1);
                            // This is the last array                                
                        }
                        else
                        {
                            PatientInputDTO[] subPatientArrayN = new PatientInputDTO[maxNumberOfPatients];
                            patientDto.DeleteList.CopyTo(numberOfPatientDelete, subPatientArrayN, 0, maxNumberOfPatients);
                            patientDto_forSending.DeleteList = new List<PatientInputDTO>(subPatientArrayN);
                            iterationCount++;
                        }
                        // As with inserts, the count goes negative after the last delete chunk,
                        // which ends the loop.
                        totalNumberOfDeletePatients = totalNumberOfDeletePatients > 0 ? (totalNumberOfDeletePatients - maxNumberOfPatients) : 0;
                    }

                    // A fresh ID is drawn for each chunk, and the same string is passed to the
                    // acknowledgement reader.
                    var messageID = ConnectorContext.GetNextMessageID();
                    string messageID_sent = messageID.ToString();

                    bool isPatientListSent = false;
                    // False only when ActionMode is neither full nor incremental; no reply is then
                    // read and the loop moves on.
                    isPatientListSent = _SendPatientList(patientDto_forSending, messageID_sent);

                    // Step 2: receive ack/nak 
                    if (isPatientListSent)
                    {
                        // A terminate reply does not return here; it throws from inside the call.
                        isSuccessful = _ReceivePatientListAck(messageID_sent);
                        // A NAK leaves isSuccessful false, so after the loop the device alert is
                        // raised instead of refreshing the update time.
                        if (!isSuccessful)
                        {
                            // Always exit when NAK is received.
                            break;
                        }
                    }

                    // Exit when already sent all insert & delete
                    if (totalNumberOfInsertPatients <= 0 && totalNumberOfDeletePatients <= 0)
                    {
                        break;
                    }
                }

                if (!isSuccessful)
                {
                    DMNotify.CreateDeviceAlert(ConnectorContext, "Patient list download to analyzer failed.", "SYS_MSG_ERR");
                }
                else
                {
                    // Step 3: Update patient table with PatientDownload
                    // Only final patient list is updated.
                    string errorMsg = string.Empty;
                    // The error text returned in errorMsg is not checked.
                    DFDataExchangeMgr.UpdateUploadEventDTT(ConnectorContext.DeviceContext, "PatientUpdateTime", out errorMsg);
                }

                // Step 4: Send end of topic info message.  
                int messageID1 = ConnectorContext.GetNextMessageID();

                // Sent after success and after a NAK alike. MessageID and TopicRequestMessageID
                // both use the ID drawn just above, and the CRC is the value stored from the last
                // chunk sent.
                TopicEndDTO topicEndDto = new TopicEndDTO()
                {
                    MessageID = messageID1.ToString(),
                    TopicRequestMessageID = messageID1.ToString(),
                    Topic = "PTL",
                    UpdateTime = ConnectorContext.DeviceContext.Status.PatientUpdateDTT, // Final patient update time
                    TorrelixCRC = _patientListCRC,
                };

                _SendMsg(POCT1Translator.EndofTopicToXml(topicEndDto));
                
                // Log MessageType_SEQ_COUNT DM->Device
                string eotLog = string.Format(_msgEOTSent, "PTL");
                _Log("EOT.R01", eotLog);
            });
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Serializes one chunk as a full or incremental XML message according to its ActionMode,
        /// sends it and logs its size and contents. For any other mode it returns false without
        /// sending.
        /// </summary>
        private bool _SendPatientList(PatientDownloadOutputDTO downloadPatients, string messageID)
        {
            string patientListMessageStr = string.Empty;

            // Save the latest patient list CRC.
            _patientListCRC = downloadPatients.CRC;

            // Full PatientList
            if (downloadPatients.ActionMode == DownloadMode.FullMode)
            {
                patientListMessageStr = POCT1Translator.FullPatientListToXml(messageID, downloadPatients);
                // The size logged next counts UTF-16 bytes, two per character, and uses integer
                // division by 1000. For example, a 1499-character message is 2998 bytes and logs
                // as 2 kb.
                _SendMsg(patientListMessageStr);

                // Log MessageType_SEQ_COUNT DM->Device 
                _Log("PTL.R01", "Sent PatientList segment size:" + System.Text.Encoding.Unicode.GetByteCount(patientListMessageStr) / 1000 + " kb");
                string fullLogMsg = _GetFullPatientListLogMessage(downloadPatients);
                _Log("PTL.R01", fullLogMsg);                    
                return true;
            }
            // Incremental PatientList
            else if (downloadPatients.ActionMode == DownloadMode.IncrementalMode)
            {
                patientListMessageStr = POCT1Translator.IncrementalPatientListToXml(messageID, downloadPatients);
                _SendMsg(patientListMessageStr);

                // Log MessageType_SEQ_COUNT DM->Device 
                _Log("PTL.R02", "Sent PatientList segment size:" + System.Text.Encoding.Unicode.GetByteCount(patientListMessageStr) / 1000 + " kb");
                string icrLogMsg = _GetIncrementalPatientListLogMessage(downloadPatients);
                _Log("PTL.R02", icrLogMsg);                    
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads one reply and returns false only for a rejected acknowledgement. An accepted
        /// acknowledgement returns true, as does any reply that is neither an acknowledgement nor a
        /// terminate message. A terminate message is acknowledged and then raised through
        /// _ThrowTerminateException.
        /// </summary>
        private bool _ReceivePatientListAck(string messageID)
        {
            string ack = _ReceiveMsg();

            // Parse message to XML type
            string errDesc = string.Empty;
            DMLMessage.ErrorDetailCode errCode = DMLMessage.ErrorDetailCode.NoError;
            // Parse problems are reported through errDesc and errCode, which this method does not
            // check.
            var receivedMsgObject = POCT1Translator.ParseMessage(ack, ConnectorContext.ConnectorLogger, ref errDesc, ref errCode);

            // Normal flow
            var receivedAckObject = receivedMsgObject as AcknowledgeDTO;
            if (receivedAckObject != null)
            {
                // Log MessageType_MessageID Device->DM  
                _Log("ACK.R01", receivedAckObject.IsAccepted ? _msgAckReceived : _msgNakReceived);

                if (!receivedAckObject.IsAccepted)
                {
                    return false;
                }

                Console.WriteLine("Received ack to patient list message of ID " + messageID);
            }

            // Error flow
            // Check it it's termination code
            var receivedTerminate = receivedMsgObject as TerminateDTO;
            if (receivedTerminate != null)
            {
                // Log MessageType_MessageID Device->DM  
                string endLogMsg = string.Format(_msgENDReceived, receivedTerminate.Reason);
                _Log("END.R01", endLogMsg);

                // The terminate message is acknowledged before the exception is thrown, so the
                // device still gets its reply.
                _SendAck(receivedTerminate.MessageID);
                _ThrowTerminateException(receivedTerminate);
            }

            return true;
        }

        /// <summary>
        /// Counts inserts only and treats a null list as zero. Patient IDs are appended only when
        /// verbose logging is on and the count is positive.
        /// </summary>
        private string _GetFullPatientListLogMessage(PatientDownloadOutputDTO patientDto)
        {
            int totalProcessed = patientDto.InsertList == null ? 0 : patientDto.InsertList.Count;
            string logMsg = string.Format(_msgFullPatientListSend, totalProcessed);

            if (ConnectorContext.LoggerConfigDO.Verbose && totalProcessed > 0)
            {
                // Add individual segment
                logMsg += _GetPatientIDListString(patientDto.InsertList);
            }

            return logMsg;
        }

        /// <summary>
        /// Null lists count as zero. In verbose mode each non-empty list gets its own labelled
        /// section of IDs.
        /// </summary>
        private string _GetIncrementalPatientListLogMessage(PatientDownloadOutputDTO patientDto)
        {
            int totalInserted = patientDto.InsertList == null ? 0 : patientDto.InsertList.Count;
            int totalDeleted = patientDto.DeleteList == null ? 0 : patientDto.DeleteList.Count;
            string logMsg = string.Format(_msgIncrementalPatientListSend, totalInserted, totalDeleted);

            if (ConnectorContext.LoggerConfigDO.Verbose)
            {
                if (totalInserted > 0)
                {
                    logMsg += "\r\n      Inserted Patients:";
                    logMsg += _GetPatientIDListString(patientDto.InsertList);
                }
                if (totalDeleted > 0)
                {
                    logMsg += "\r\n      Deleted Patients:";
                    logMsg += _GetPatientIDListString(patientDto.DeleteList);
                }
            }

            return logMsg;
        }

        /// <summary>
        /// Starts with the shared newline-indent prefix, then appends each ID followed by
        /// _FormatVerboseLogMessage(i, count), where i runs from 1 to the list's count.
        /// </summary>
        private string _GetPatientIDListString(List<PatientInputDTO> patientDTOList)
        {
            string logMsg = _msgNewLineIndent;

            int i = 0;
            foreach (var patientDTO in patientDTOList)
            {
                i++;
                logMsg += patientDTO.PatientID;
                logMsg += _FormatVerboseLogMessage(i, patientDTOList.Count);
            }

            return logMsg;
        }
        #endregion
    }
}
