/*
 * Sends the patient list to a meter as one or more POCT1 list messages, then closes the topic with
 * an end-of-topic message. Enter chooses between a full and an incremental download, asks the data
 * exchange manager for the list, and cuts the inserts and deletes into chunks sized from the
 * meter's maximum message size. _SendPatientList sends each chunk, and _ReceivePatientListAck
 * reads the reply before the next chunk is built; a refused acknowledgment stops the loop and
 * raises a device alert. The CRC of the whole download is kept in _patientListCRC and reported in
 * the end-of-topic message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.Common.POCT1BaseConnector;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class PatientListState : BaseState
    {
        #region "log message"
        const string _msgFullPatientListSend = "Full patients list sent. Number of Patients: {0}.";
        const string _msgIncrementalPatientListSend = "Incremental patients list sent. Number of Insert: {0}, Number of Delete: {1}.";
        const string _msgNoOPatientsToSend = "No patient to send.";
        #endregion

        /// <summary>
        /// CRC of the whole download, set in Enter and again by each chunk send; it is read only
        /// when the end-of-topic message is built.
        /// </summary>
        private int _patientListCRC;

        public PatientListState(DMtoMeterConnectorContext context) : base(context) { 
        }

        public override void Enter(IDataExchangeMgr exchangeMgr)
        {
            // Every step runs inside _Execute, and a return in this lambda leaves only the lambda,
            // so the early exits below skip both the chunk loop and the end-of-topic message.
            _Execute(() =>
            {
                bool isSuccessful = true;

                // The stored update time is read fresh from the database and kept on the device
                // status, where the end-of-topic message later picks it up.
                ConnectorContext.DeviceContext.Status.PatientUpdateDTT = GetPatientUpdateTime(ConnectorContext.DeviceContext);
                var isFull = false;
                // A full download is chosen when the meter has no stored update time, when that
                // time is at least FullListDownloadInterval old, or when the incremental check
                // with a threshold of 1000 reports true; otherwise an incremental list is
                // requested.
                if (false == ConnectorContext.DeviceContext.Status.PatientUpdateDTT.HasValue)
                {
                    isFull = true;
                }
                else
                {
                    if(DateTimeOffset.Now - ConnectorContext.DeviceContext.Status.PatientUpdateDTT >= ConnectorContext.FullListDownloadInterval)
                        isFull = true;
                    if (PatientDS.IsIncrementalDownloadMoreThanThreshold(ConnectorContext.DeviceContext, 1000))
                        isFull = true;
                }

                PatientDownloadOutputDTO downloadPatients = exchangeMgr.GetPatientList(isFull, ConnectorContext.DeviceContext);
                // A null result, or a result with no inserts and no deletes, is logged as nothing
                // to send, and no message at all goes to the meter.
                if (null == downloadPatients)
                {
                    _Log(_ptLstTopicCode, _msgNoOPatientsToSend, false);
                    return;
                }
                if(downloadPatients.InsertList.Count == 0 && downloadPatients.DeleteList.Count == 0)
                {
                    _Log(_ptLstTopicCode, _msgNoOPatientsToSend, false);
                    return;
                }

                _patientListCRC = downloadPatients.CRC;
                // send patient download as multiple messages
                int sizeOfEachPatientInBytes = ConnectorContext.SizeEstimateOfEachPatientInBytes; 
                // Integer division: a 10000-byte maximum message with a 500-byte estimate gives 20
                // patients per message, and any remainder is dropped.
                int numberOfPatientsPerMessage = ConnectorContext.DeviceContext.Capability.MaxMessageSize / sizeOfEachPatientInBytes;

                int totalInsertPatients = downloadPatients.InsertList.Count;
                int totalDeletePatients = downloadPatients.DeleteList.Count;
                _Log(_ptLstTopicCode, string.Format("Total insert patients:{0}", totalInsertPatients.ToString()), false);
                _Log(_ptLstTopicCode, string.Format("Total delete patients:{0}", totalDeletePatients.ToString()), false);
                // index counts the chunks already taken from the current list, so index times the
                // chunk size is the copy offset; it returns to 0 after the last insert chunk so
                // that the deletes start at offset 0.
                int index = 0;
                // Worked example with 20 per message, 45 inserts and 5 deletes: the inserts go as
                // 20 at offset 0, 20 at offset 20 and 5 at offset 40, which leaves
                // totalInsertPatients at -15; then the 5 deletes go at offset 0, for four messages
                // in all.
                while (totalInsertPatients > 0 || totalDeletePatients > 0)
                {
                    // Each chunk is a new DTO that copies the mode and CRC of the whole download,
                    // so the meter sees the same action and CRC in every chunk.
                    PatientDownloadOutputDTO tempDownloadPatients = new PatientDownloadOutputDTO();
                    tempDownloadPatients.ActionMode = downloadPatients.ActionMode;
                    tempDownloadPatients.CRC = downloadPatients.CRC;
                    if (totalInsertPatients > 0)
                    {
                        int insertOffset = index * numberOfPatientsPerMessage;
                        // The last chunk copies only what remains, so CopyTo stays inside the
                        // list.
                        if (totalInsertPatients <= numberOfPatientsPerMessage)
                        {
                            PatientInputDTO[] insertPatientsRemaining = new PatientInputDTO[totalInsertPatients];
                            downloadPatients.InsertList.CopyTo(insertOffset, insertPatientsRemaining,0, totalInsertPatients);
                            tempDownloadPatients.InsertList = new List<PatientInputDTO>(insertPatientsRemaining);
                            index = 0;
                        }
                        else
                        {
                            PatientInputDTO[] copiedInsertPatients = new PatientInputDTO[numberOfPatientsPerMessage];
                            downloadPatients.InsertList.CopyTo(insertOffset, copiedInsertPatients, 0, numberOfPatientsPerMessage);
                            tempDownloadPatients.InsertList = new List<PatientInputDTO>(copiedInsertPatients);
                            index++;
                        }
                        // Subtracting a full chunk drives the counter below zero on a short last
                        // chunk; the loop tests use > 0 and <= 0, so a negative value counts as
                        // done.
                        totalInsertPatients = totalInsertPatients > 0 ? totalInsertPatients - numberOfPatientsPerMessage : 0;
                    }
                    // Deletes only begin once every insert has been sent, in messages of their own.
                    else if (totalDeletePatients > 0 && totalInsertPatients <= 0)
                    {
                        int deleteOffset = index * numberOfPatientsPerMessage;
                        if(totalDeletePatients <= numberOfPatientsPerMessage)
                        {
                            PatientInputDTO[] deletePatientsRemaining = new PatientInputDTO[totalDeletePatients];
                            downloadPatients.DeleteList.CopyTo(deleteOffset, deletePatientsRemaining, 0, totalDeletePatients);
                            tempDownloadPatients.DeleteList = new List<PatientInputDTO>(deletePatientsRemaining);
                        }
                        else
                        {
                            PatientInputDTO[] copiedDeletePatients = new PatientInputDTO[numberOfPatientsPerMessage];
                            downloadPatients.DeleteList.CopyTo(deleteOffset, copiedDeletePatients, 0, numberOfPatientsPerMessage);
                            tempDownloadPatients.DeleteList = new List<PatientInputDTO>(copiedDeletePatients);
                            index++;
                        }
                        totalDeletePatients = totalDeletePatients > 0 ? totalDeletePatients - numberOfPatientsPerMessage : 0;
                    }

                    // Each chunk gets its own message ID from the context, and the acknowledgment
                    // is read for that ID before the next chunk is built.
                    string messageID = ConnectorContext.GetNextMessageID().ToString();
                    // When _SendPatientList returns false nothing was sent, so no acknowledgment
                    // is read and the loop moves on to the next chunk.
                    if (_SendPatientList(tempDownloadPatients, messageID))
                    {
                        isSuccessful = _ReceivePatientListAck(messageID);
                        if (false == isSuccessful)
                            break;
                    }
                    // Leaves the loop right after the last chunk, before the while condition is
                    // tested again.
                    if ((totalInsertPatients <= 0) && (totalDeletePatients <= 0))
                        break;
                }
                
                // A refused acknowledgment raises a device alert and leaves the stored update time
                // unchanged; PatientUpdateTime is recorded through the data exchange manager only
                // when no chunk was refused.
                if (!isSuccessful)
                {
                    DMNotify.CreateDeviceAlert(ConnectorContext, "Patient list download to analyzer failed.", "SYS_MSG_ERR", null);
                }
                else
                {
                    string errorNote = string.Empty;
                    MeterDataExchangeMgr.UpdateUploadEventDTT(ConnectorContext.DeviceContext, "PatientUpdateTime", out errorNote);
                }

                // The end-of-topic message is sent after both success and failure; it uses its own
                // new ID as TopicRequestMessageID and carries the CRC of the whole download.
                string eotMessageID = ConnectorContext.GetNextMessageID().ToString();
                _SendMsg(POCT1Translator.EndofTopicToXml(new TopicEndDTO()
                {
                    MessageID = eotMessageID,
                    TopicRequestMessageID = eotMessageID,
                    Topic = "PTL",
                    UpdateTime = ConnectorContext.DeviceContext.Status.PatientUpdateDTT,
                    TorrelixCRC = _patientListCRC
                }));
                string msg = string.Format(_msgEOTSent, "PTL");
                _Log("EOT.R01", msg, false);
             });
         }

        /// <summary>
        /// Chooses the full or incremental translator from the chunk's ActionMode, sends the XML
        /// and logs its size and contents; it returns false only when the mode is neither, and then
        /// nothing is sent.
        /// </summary>
        private bool _SendPatientList(PatientDownloadOutputDTO downloadPatients, string messageID)
        {
            string xml = string.Empty;
            // Each chunk carries the CRC of the whole download, so _patientListCRC keeps the value
            // saved in Enter for the end-of-topic message.
            _patientListCRC = downloadPatients.CRC;
            if (downloadPatients.ActionMode == DownloadMode.Full)
            {
                xml = POCT1Translator.FullPatientListToXml(messageID, downloadPatients);
                _SendMsg(xml);
                // The size is the UTF-16 byte count divided by 1000 with integer division, so 3000
                // characters make 6000 bytes and log as 6 kb.
                _Log("PTL.R01", string.Format("Sent PatientList segment size:{0} kb", Encoding.Unicode.GetByteCount(xml)/1000), false);

                string logmsg = _GetFullPatientListLogMessage(downloadPatients);
                _Log("PTL.R01", logmsg, false);
                return true; //patient full list
            }
            else if (downloadPatients.ActionMode == DownloadMode.Incremental)
            {
                xml = POCT1Translator.IncrementalPatientListToXml(messageID, downloadPatients);
                _SendMsg(xml);
                _Log("PTL.R02", string.Format("Sent PatientList segment size:{0} kb", Encoding.Unicode.GetByteCount(xml)/1000), false);

                string logmsg = _GetIncrementalPatientListLogMessage(downloadPatients);
                _Log("PTL.R02", logmsg, false);
                return true; // patient incremental list
            }

            return false; // no patient
        }

        /// <summary>
        /// Reads one reply and returns false only for a refused acknowledgment; an accepted
        /// acknowledgment or any other message returns true, and a terminate request is
        /// acknowledged and passed to _ThrowTerminateException.
        /// </summary>
        private bool _ReceivePatientListAck(string messageID)
        {
            string xml = _ReceiveMsg();
            string errMessage = string.Empty;
            ErrorDetailCode errCode = 0;
            object dto = POCT1Translator.ParseMessage(xml, ConnectorContext.ConnectorLogger, ref errMessage, ref errCode);
            if (dto is AcknowledgeDTO)
            {
                _Log("ACK.R01", ((AcknowledgeDTO)dto).IsAccepted ? _msgAckReceived : _msgNakReceived, false);
                if (!((AcknowledgeDTO)dto).IsAccepted)
                {
                    return false;
                }
                Console.WriteLine("Received ack to patient list message of ID " + messageID);
            }

            if (dto is TerminateDTO)
            {
                var logmsg = string.Format(_msgENDReceived, ((TerminateDTO)dto).Reason);
                _Log("END.R01", logmsg, false);
                // The terminate request is acknowledged with its own message ID before
                // _ThrowTerminateException is called.
                _SendAck(((TerminateDTO)dto).MessageID);
                _ThrowTerminateException((TerminateDTO)dto);
            }

            return true;
        }

        /// <summary>
        /// Counts only inserts, treating a null list as 0, and appends patient IDs only when
        /// verbose logging is on and there is at least one patient.
        /// </summary>
        private string _GetFullPatientListLogMessage(PatientDownloadOutputDTO patientDto)
        {
            int newPatientsCount = patientDto.InsertList == null ? 0 : patientDto.InsertList.Count;
            string logMsg = string.Format(_msgFullPatientListSend, newPatientsCount);
            if (ConnectorContext.LoggerConfigDO.Verbose && newPatientsCount > 0)
            {
                logMsg += _GetPatientIDListString(patientDto.InsertList);
            }
            return logMsg;
        }

        /// <summary>
        /// Reports the insert and delete counts, with null lists counting as 0; in verbose mode
        /// each non-empty list is appended under its own heading.
        /// </summary>
        private string _GetIncrementalPatientListLogMessage(PatientDownloadOutputDTO patientDto)
        {
            int insertCount = patientDto.InsertList == null ? 0 : patientDto.InsertList.Count;
            int deleteCount = patientDto.DeleteList == null ? 0 : patientDto.DeleteList.Count;
            string logMsg = string.Format(_msgIncrementalPatientListSend, insertCount, deleteCount);
            if (ConnectorContext.LoggerConfigDO.Verbose)
            {
                if (insertCount > 0)
                {
                    logMsg += "\r\n      Inserted Patients:";
                    logMsg += _GetPatientIDListString(patientDto.InsertList);
                }
                if (deleteCount > 0)
                {
                    logMsg += "\r\n      Deleted Patients:";
                    logMsg += _GetPatientIDListString(patientDto.DeleteList);
                }
            }
            return logMsg;
        }

        /// <summary>
        /// Starts with _msgNewLineIndent and appends each patient ID, followed by
        /// _FormatVerboseLogMessage called with the 1-based position and the list count.
        /// </summary>
        private string _GetPatientIDListString(List<PatientInputDTO> patientDTOList)
        {
            string strPatientIDList = _msgNewLineIndent;
            int currentPos = 0;
            foreach (PatientInputDTO patientDto in patientDTOList)
            {
                currentPos++;
                strPatientIDList += patientDto.PatientID;
                strPatientIDList += _FormatVerboseLogMessage(currentPos, patientDTOList.Count);
            }
            return strPatientIDList;
        }

        /// <summary>
        /// Opens its own data accessor, looks the device up by ID and returns its
        /// PatientUpdateTime; a missing device gives null, which Enter treats as a reason for a
        /// full download.
        /// </summary>
        private static DateTimeOffset? GetPatientUpdateTime(CommonDeviceContext deviceContext)
        {
            using (var db = new DataProvider.DataAccessor())
            {
                var device = db.LoadQuery<DeviceDO>().Where(c => c.ID == deviceContext.Device.ID).FirstOrDefault();

                if (null != device)
                {
                    return device.PatientUpdateTime;
                }
            }

            return null;
        }
    }
}
