/*
 * Downloads the operator list to the device as a sequence of size-limited messages. Enter first
 * chooses a full or an incremental download from the stored operator update time, the configured
 * full-list interval and an incremental-size threshold, then fetches the list through the data
 * exchange manager. Inserts are sent in chunks first, then deletes, and each chunk waits for an
 * ACK. A NAK stops the sending and raises a device alert; otherwise the operator update time is
 * recorded. When there was anything to send, the topic closes with an end-of-topic message
 * carrying the list CRC kept in _operatorListCRC, while a missing or empty list returns early with
 * only a log entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class OperatorListState : BaseState
    {
        private const string _msgFullOperatorListSend = "Full operators list sent. Number of Operators: {0}.";

        private const string _msgIncrementalOperatorListSend =
            "Incremental operators list sent. Number of Insert: {0}, Number of Delete: {1}.";

        private const string _msgNoOperatorsToSend = "No operator to send.";
        /// <summary>
        /// Set from the fetched list just before chunking, and read back when the end-of-topic
        /// message is built at the end of the same Enter call.
        /// </summary>
        private int _operatorListCRC;
        public OperatorListState(DMtoMeterConnectorContext context) : base(context)
        {
        }

        public override void Enter(IDataExchangeMgr exchangeMgr)
        {
            _Execute(
                () =>
                {
                    var toContinue = true;
                    // The last update time is re-read from the database on each entry and
                    // overwrites what the status held. No stored time means a full download is
                    // forced.
                    ConnectorContext.DeviceContext.Status.OperatorUpdateDTT = GetOprUpdateTime(ConnectorContext.DeviceContext);
                    var downloadFullList = !ConnectorContext.DeviceContext.Status.OperatorUpdateDTT.HasValue;
                    if (!downloadFullList)
                    {
                        var currentTime = DateTimeOffset.Now;
                        var oprUpdttm = ConnectorContext.DeviceContext.Status.OperatorUpdateDTT;
                        // This cannot be null here, because the branch is only entered when a time
                        // exists.
                        var deltaOperatorTime = oprUpdttm == null
                            ? null
                            : (TimeSpan?)(currentTime - oprUpdttm);
                        var fullListDownloadInterval = ConnectorContext.FullListDownloadInterval;
                        // A full download is chosen once the time since the last update reaches
                        // the interval, for example a 24-hour interval with the last update 25
                        // hours ago.
                        if (deltaOperatorTime >= fullListDownloadInterval)
                            downloadFullList = true;

                        // A pending incremental change set above 1000 also switches to a full
                        // download.
                        if (OperatorDS.IsIncrementalDownloadMoreThanThreshold(ConnectorContext.DeviceContext, 1000))
                            downloadFullList = true;

                    }

                    var downloadOperatorList = exchangeMgr.GetOperatorList(downloadFullList,
                        ConnectorContext.DeviceContext);

                    // Both early returns skip the end-of-topic message and the update-time record.
                    if (downloadOperatorList == null)
                    {
                        _Log(_opLstTopicCode, _msgNoOperatorsToSend, false);
                        return;
                    }

                    if (downloadOperatorList.InsertList.Count == 0 && downloadOperatorList.DeleteList.Count == 0)
                    {
                        _Log(_opLstTopicCode, _msgNoOperatorsToSend, false);
                        return;
                    }
                    // Get the CRC of the operator list
                    _operatorListCRC = downloadOperatorList.CRC;
                    // The operators per message come from integer division of the device's
                    // MaxMessageSize by the estimated operator size, floored at one: 50000 / 500
                    // gives 100, while 300 / 500 gives 0, which is raised to 1.
                    var operatorSize = ConnectorContext.SizeEstimateOfEachOperatorInBytes;
                    //caculate how many patients detail can be sent per message
                    //at least one operator is sent per message so that every pass makes progress
                    var maxPatientsPerMsg = Math.Max(1,
                        ConnectorContext.DeviceContext.Capability.MaxMessageSize/operatorSize);
                    //remaning patients to send details
                    var remainingInsertOperatorsCount = downloadOperatorList.InsertList.Count;
                    var remainingDeleteOperatorsCount = downloadOperatorList.DeleteList.Count;
                    var totalInsertOperators = downloadOperatorList.InsertList.Count;
                    var totalDeleteOperators = downloadOperatorList.DeleteList.Count;
                    // skipOrderID counts the chunks already taken from the list being sent, and
                    // startIndex is skipOrderID times the chunk size. With 250 inserts and 100 per
                    // message, the passes copy indexes 0-99, 100-199 and 200-249; the last pass
                    // resets skipOrderID to 0 so that deletes start from their own index 0.
                    var skipOrderID = 0;
                    _Log(_opLstTopicCode, string.Format("Total insert operators:{0}", totalInsertOperators.ToString()), false);
                    _Log(_opLstTopicCode, string.Format("Total delete operators:{0}", totalDeleteOperators.ToString()), false);

                    // Each pass sends one message holding either inserts or deletes, never both.
                    // Deletes begin only after the remaining insert count drops to zero or below.
                    while (remainingInsertOperatorsCount > 0 || remainingDeleteOperatorsCount > 0)
                    {
                        var downLoadOperators = new OperatorDownloadOutputDTO();
                        //set the action as as full or delta list(to be send in operatorlist element in OPL message)
                        downLoadOperators.ActionMode = downloadOperatorList.ActionMode;
                        if (remainingInsertOperatorsCount > 0)
                        {
                            //calculate skip order id to find from which index of patient orders insertList has to be retrive
                            var startIndex = skipOrderID*maxPatientsPerMsg;
                            //for eg: if 10 patients has to be send then insertlist.add as 10
                            if (remainingInsertOperatorsCount <= maxPatientsPerMsg)
                            {
                                // For the final insert chunk, exactly the remaining count is
                                // copied and the chunk counter is reset for the delete list.
                                var presentPatients = new OperatorInputDTO[remainingInsertOperatorsCount];
                                downloadOperatorList.InsertList.CopyTo(startIndex, presentPatients, 0,
                                    remainingInsertOperatorsCount);
                                downLoadOperators.InsertList = new List<OperatorInputDTO>(presentPatients);
                                skipOrderID = 0;
                            }
                            else
                            {
                                //for eg: if 110 operators has to send for incremental operatorlist then,
                                // 1st message will be insertlist.add as 100 and 
                                //2nd messages will be insertlist.add as 10.
                                var presentOperators = new OperatorInputDTO[maxPatientsPerMsg];
                                downloadOperatorList.InsertList.CopyTo(startIndex, presentOperators, 0,
                                    maxPatientsPerMsg);
                                downLoadOperators.InsertList = new List<OperatorInputDTO>(presentOperators);
                                skipOrderID = skipOrderID + 1;
                            }
                            // The count can go negative after the last chunk (50 left minus 100
                            // gives -50); since the tests use > 0 and <= 0, a negative value reads
                            // as nothing left.
                            remainingInsertOperatorsCount = remainingInsertOperatorsCount > 0
                                ? remainingInsertOperatorsCount - maxPatientsPerMsg
                                : 0;
                        }

                        else if (remainingDeleteOperatorsCount > 0 && remainingInsertOperatorsCount <= 0)
                        {
                            //calculate skip order id to find from which index of patient orders DeleteList has to be retrive
                            var startIndex = skipOrderID*maxPatientsPerMsg;
                            //for eg: if 10 patients has to be send then deletelist.add as 10
                            if (remainingDeleteOperatorsCount <= maxPatientsPerMsg)
                            {
                                // The last delete chunk copies only what remains; skipOrderID is
                                // not reset because no more chunks follow.
                                var deletedPatients = new OperatorInputDTO[remainingDeleteOperatorsCount];
                                downloadOperatorList.DeleteList.CopyTo(startIndex, deletedPatients, 0,
                                    remainingDeleteOperatorsCount);
                                downLoadOperators.DeleteList = new List<OperatorInputDTO>(deletedPatients);
                            }
                            else
                            {     
                                //for eg: if 110 patients has to send details for delete, 
                                // then 1st message will be deletelist.add as 100 and 
                                //2nd messages will be deletelist.add as 10.
                                var deletedPatients = new OperatorInputDTO[maxPatientsPerMsg];
                                downloadOperatorList.DeleteList.CopyTo(startIndex, deletedPatients, 0,
                                    maxPatientsPerMsg);
                                downLoadOperators.DeleteList = new List<OperatorInputDTO>(deletedPatients);
                                skipOrderID = skipOrderID + 1;
                            }
                            remainingDeleteOperatorsCount = remainingDeleteOperatorsCount > 0
                                ? remainingDeleteOperatorsCount - maxPatientsPerMsg
                                : 0;
                        }

                        // Every chunk gets its own message ID, and that is the ID the awaited ACK
                        // answers.
                        var messageID = ConnectorContext.GetNextMessageID().ToString();
                        // When the action mode is neither full nor incremental, nothing is sent
                        // and no ACK is awaited. The counts above have already advanced, so the
                        // loop still ends.
                        if (_SendOperatorList(downLoadOperators, messageID))
                        {
                            toContinue = _ReceiveOperatorListAck(messageID);
                            if (!toContinue)
                                break;
                        }

                        //LOOp should break if is there is not records to either insert or delete
                        if (remainingInsertOperatorsCount <= 0 && remainingDeleteOperatorsCount <= 0)
                            break;
                    }

                    // toContinue becomes false only after a NAK. In that case the device alert is
                    // raised, and the end-of-topic message below is still sent.
                    if (!toContinue)
                    {
                        DMNotify.CreateDeviceAlert(ConnectorContext,
                            "Operator list download to analyzer failed.",
                            "SYS_MSG_ERR", null);
                    }
                    else
                    {
                        var ex = string.Empty;
                        // The operator update time is recorded only after every chunk was
                        // accepted.
                        MeterDataExchangeMgr.UpdateUploadEventDTT(ConnectorContext.DeviceContext, "OperatorUpdateTime",
                            out ex);
                        
                    }
                    // Send End of Topic message
                    var nextmessageID = ConnectorContext.GetNextMessageID().ToString();
                    // TopicRequestMessageID reuses the new message ID, and UpdateTime is whatever
                    // Status.OperatorUpdateDTT holds at this point.
                    var eotDTO = new TopicEndDTO
                    {
                        MessageID = nextmessageID,
                        TopicRequestMessageID = nextmessageID,
                        Topic = "OPL",
                        UpdateTime = ConnectorContext.DeviceContext.Status.OperatorUpdateDTT,
                        TorrelixCRC = _operatorListCRC
                        
                    };
                    _SendMsg(POCT1Translator.EndofTopicToXml(eotDTO));
                    var logText = string.Format(_msgEOTSent, "OPL");
                    _Log("EOT.R01", logText, false);
                });
        }

        /// <summary>
        /// Serializes one chunk in the translator format that matches its ActionMode, sends it and
        /// logs its size; for any other mode it returns false without sending.
        /// </summary>
        private bool _SendOperatorList(OperatorDownloadOutputDTO downloadOperators, string messageID)
        {
            var msgXml = string.Empty;
            // Send Full/Incremental Operators List
            if (downloadOperators.ActionMode == DownloadMode.FullDownload)
            {
                msgXml = POCT1Translator.FullOperatorListToXml(messageID, downloadOperators);
                _SendMsg(msgXml);
                // The size is the UTF-16 byte count divided by 1000 in integer arithmetic, so
                // 12,500 characters give 25,000 bytes and a logged 25.
                _Log("OPL.R01",
                    string.Format("Sent OperatorList segment size:{0} kb",
                        (System.Text.Encoding.Unicode.GetByteCount(msgXml) / 1000).ToString()), false);
                var fullLogMsg = _GetFullOperatorListLogMessage(downloadOperators);
                _Log("OPL.R01", fullLogMsg, false);
                return true;
            }
            if (downloadOperators.ActionMode == DownloadMode.IncrementalDownload)
            {
                msgXml = POCT1Translator.IncrementalOperatorListToXml(messageID, downloadOperators);
                _SendMsg(msgXml);
                _Log("OPL.R02",
                    string.Format("Sent OperatorList segment size:{0} kb",
                        (System.Text.Encoding.Unicode.GetByteCount(msgXml) / 1000).ToString()), false);
                var incrementalLogtMsg = _GetIncrementalOperatorListLogMessage(downloadOperators);
                _Log("OPL.R02", incrementalLogtMsg, false);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads one reply. An ACK returns true, a NAK returns false, and a terminate message is
        /// ACKed and rethrown; any other reply, including one that fails to parse, returns true, so
        /// sending continues.
        /// </summary>
        private bool _ReceiveOperatorListAck(string messageID)
        {
            // An ACK/NAK message is expected.
            var xmlMsg = _ReceiveMsg();
            var errMsg = ""; //receive message actual error message in case of err
            var errCode = ErrorDetailCode.Success;
            var parsedMsg = POCT1Translator.ParseMessage(xmlMsg, ConnectorContext.ConnectorLogger, ref errMsg,
                ref errCode);

                var ackDTO = parsedMsg as AcknowledgeDTO;

                if (ackDTO != null)
                {
                    _Log("ACK.R01", ackDTO.IsAccepted ? _msgAckReceived : _msgNakReceived, false);
                    if (!ackDTO.IsAccepted) return false;
                    Console.WriteLine("Received ack to operator list message of ID " + messageID);
                }
                else
                {
                    var terminateDTO = parsedMsg as TerminateDTO;
                    if (terminateDTO != null)
                    {
                        // Terminate Message
                        var logTxt = string.Format(_msgENDReceived, terminateDTO.Reason);
                        _Log("END.R01", logTxt, false);
                        _SendAck(terminateDTO.MessageID);
                        _ThrowTerminateException(terminateDTO);
                    }
                }

            return true;
        }

        /// <summary>
        /// Counts inserts only; in verbose mode, when there is at least one, the operator IDs are
        /// appended.
        /// </summary>
        private string _GetFullOperatorListLogMessage(OperatorDownloadOutputDTO operatorDto)
        {
            var operatorCount = operatorDto.InsertList == null ? 0 : operatorDto.InsertList.Count;

            var logMessageText = string.Format(_msgFullOperatorListSend, operatorCount);

            if (ConnectorContext.LoggerConfigDO.Verbose && operatorCount > 0)
            {
                logMessageText += _GetOperatorIDListString(operatorDto.InsertList);
            }

            return logMessageText;
        }

        /// <summary>
        /// Logs the insert and delete counts, counting a null list as zero; verbose mode adds a
        /// labelled ID list for each non-empty list.
        /// </summary>
        private string _GetIncrementalOperatorListLogMessage(OperatorDownloadOutputDTO operatorDto)
        {
            var insertedOperatorCount = operatorDto.InsertList == null ? 0 : operatorDto.InsertList.Count;
            var deletedOperatorCount = operatorDto.DeleteList == null ? 0 : operatorDto.DeleteList.Count;

            var logMessageText = string.Format(_msgIncrementalOperatorListSend, insertedOperatorCount, deletedOperatorCount);

            if (ConnectorContext.LoggerConfigDO.Verbose)
            {
                if (insertedOperatorCount > 0)
                {
                    logMessageText += "\r\n      Inserted Operators:";
                    logMessageText += _GetOperatorIDListString(operatorDto.InsertList);
                }
                if (deletedOperatorCount > 0)
                {
                    logMessageText += "\r\n      Deleted Operators:";
                    logMessageText += _GetOperatorIDListString(operatorDto.DeleteList);
                }
            }

            return logMessageText;
        }

        /// <summary>
        /// Starts with the indented-newline prefix, then appends each OperatorID followed by the
        /// text _FormatVerboseLogMessage returns for its 1-based position and the list size.
        /// </summary>
        private string _GetOperatorIDListString(List<OperatorInputDTO> operatorDTOList)
        {

            var operatorListString = _msgNewLineIndent;
            var i = 0;
            foreach (var operatorDTO in operatorDTOList)
            {
                i++;
                operatorListString += operatorDTO.OperatorID;
                operatorListString += _FormatVerboseLogMessage(i, operatorDTOList.Count);
            }

            return operatorListString;
        }

        /// <summary>
        /// Opens a new data accessor per call and returns the OperatorUpdateTime of the first
        /// DeviceDO whose ID matches the device; returns null when no row matches.
        /// </summary>
        private static DateTimeOffset? GetOprUpdateTime(CommonDeviceContext deviceContext)
        {
            using (var dataAccessor = new DataAccessor())
            {
                var codev = dataAccessor.LoadQuery<DeviceDO>().FirstOrDefault(c => c.ID == deviceContext.Device.ID);
                if (codev!=null)
                    return codev.OperatorUpdateTime;
            }
            return null;
        }
    }
}
