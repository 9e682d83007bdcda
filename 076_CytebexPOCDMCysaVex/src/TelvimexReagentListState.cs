/*
 * Sends reagent lot changes to the meter in size-limited batches and then closes the RDL topic.
 * Enter loads the stored lot list update time and chooses a full download in three cases: no time
 * is stored, the full-list interval has passed, or the incremental change count exceeds a
 * threshold. It then asks the exchange manager for the matching list. All inserts go out first,
 * then deletes in batches of their own, and each batch waits for a reply. A rejection raises a
 * device alert instead of recording the upload time, and an End of Topic follows unless the list
 * was empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.POCT1BaseConnector;
using Cytebex.POC.Framework;
using DMLMessage = Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.DM.CysaVex
{
    public class TelvimexReagentListState : BaseState
    {
        #region Private Constants

        /// <summary>
        /// {0} - reagent count
        /// </summary>
        private const string _msgFullReagentListSent = "Full Reagent list sent. Number of Reagents: {0}.";

        /// <summary>
        /// {0} - insert reagent count, {1} - delete reagent count
        /// </summary>
        private const string _msgIncrementalReagentListSent = "Incremental Reagent list sent. Number of Insert: {0}, Number of Delete: {1}.";

        private const string _msgNoReagentsToSend = "No reagent to send.";

        #endregion Private Constants

        /// <summary>
        /// Holds the CRC of the reagent list fetched by the latest Enter, for the End of Topic
        /// message. An early return for an empty list leaves the earlier value in place.
        /// </summary>
        private int _reagentListCRC = 0;

        #region Constructor

        public TelvimexReagentListState(DMtoMeterConnectorContext context) : base(context)
        {
        }

        #endregion Constructor

        #region Public Methods

        public override void Enter(IDataExchangeMgr exchangeMgr)
        {
            _Execute(() =>
                {
                    // Only a rejected acknowledgement sets this to false. It keeps its value when
                    // a batch is not sent, and when a reply is neither an acknowledgement nor a
                    // terminate.
                    bool isSuccessful = true;

                    // Get last update timestamp
                    ((DeviceContextDTO)ConnectorContext.DeviceContext).Status.ReagentLotListUpdateDTT = GetReagentUpdateTime(ConnectorContext.DeviceContext);


                    // A null stored time forces a full download, for example when no device row
                    // matches or the row has no LotListUpdateTime.
                    bool isFullDownload = ((DeviceContextDTO)ConnectorContext.DeviceContext).Status.ReagentLotListUpdateDTT == null;
                    if (!isFullDownload)
                    {
                        //Force full download if download interval has passed
                        TimeSpan? diffLastUpdateTime = DateTimeOffset.Now - ((DeviceContextDTO)ConnectorContext.DeviceContext).Status.ReagentLotListUpdateDTT;
                        // Compares the time since the stored update with the context's interval.
                        // If the update was 3 days ago and the interval is 2 days, then 3 >= 2 and
                        // a full download is chosen.
                        if (diffLastUpdateTime >= ConnectorContext.FullListDownloadInterval)
                        {
                            // The threshold check that follows still runs in either case. Each
                            // check can only switch full download on, never back off.
                            isFullDownload = true;
                        }

                        //Force full download if the incremental download exceeds the threshold
                        if (ReagentLotDS.IsIncrementalDownloadMoreThanThreshold(
                            ConnectorContext.DeviceContext,
                            1000)) { isFullDownload = true; }
                    }
                    
                    
                    // Get the incremental list from the database.
                    ReagentDownloadOutputDTO dmMessageDTO = exchangeMgr.GetReagentLotList(isFullDownload, ConnectorContext.DeviceContext);

                    // A null result and a result whose two lists are empty are handled the same
                    // way. The method logs and returns before any batch, alert, upload-time update
                    // or End of Topic is sent.
                    if (dmMessageDTO == null) 
                    {
                        //Nothing to send
                        _Log("RDL", _msgNoReagentsToSend);
                        return;
                    }
                    else if (dmMessageDTO.InsertList.Count == 0 && dmMessageDTO.DeleteList.Count == 0)
                    {
                        _Log("RDL", _msgNoReagentsToSend);
                        return;

                    }

                    _reagentListCRC = dmMessageDTO.CRC;

                    //Calculate the maximum reagent per message
                    int sizeOfEachMessage = ConnectorContext.SizeEstimateOfEachReagentInBytes;
                    int maxMessageSize = ((DeviceContextDTO)ConnectorContext.DeviceContext).Capability.MaxMessageSize;
                    // Integer division gives the number of reagents per message, e.g. 8000 bytes
                    // with a 200-byte estimate gives 40. The estimate must be non-zero and no
                    // larger than the limit, because 0 records per batch leaves the remaining
                    // counts unchanged.
                    int maxRecordCount = maxMessageSize / sizeOfEachMessage;

                    int totalInsert = dmMessageDTO.InsertList.Count;
                    int totalDelete = dmMessageDTO.DeleteList.Count;
                    // Counts the batches already taken from the current list, so batch n starts at
                    // n * maxRecordCount. Inserts and deletes share this counter.
                    int iBatchCounter = 0;

                    _Log("RDL", string.Format("Total insert reagents:{0}", (totalInsert).ToString()));
                    _Log("RDL", string.Format("Total delete reagents:{0}", (totalDelete).ToString()));

                    // With maxRecordCount 100, 250 inserts and 30 deletes, the loop makes four
                    // passes: inserts 0-99, 100-199 and 200-249, then the 30 deletes on their own.
                    // The deletes wait for a pass of their own because the delete branch is the
                    // else of the insert branch.
                    while (totalInsert > 0 || totalDelete > 0)
                    {
                        ReagentDownloadOutputDTO dmOutputDTO = new ReagentDownloadOutputDTO();
                        dmOutputDTO.ActionMode = dmMessageDTO.ActionMode;

                        if (totalInsert > 0)
                        {
                            var index = iBatchCounter * maxRecordCount;
                            if (totalInsert <= maxRecordCount)
                            {
                                // copy the resting of the records.
                                var insertList = new ReagentInputDTO[totalInsert];
                                dmMessageDTO.InsertList.CopyTo(index, insertList, 0, totalInsert);
                                dmOutputDTO.InsertList = new List<ReagentInputDTO>(insertList);
                                // Reset after the final insert batch so that the delete batches
                                // read the delete list from index 0.
                                iBatchCounter = 0;
                            }
                            else
                            {
                                var insertList = new ReagentInputDTO[maxRecordCount];
                                dmMessageDTO.InsertList.CopyTo(index, insertList, 0, maxRecordCount);
                                dmOutputDTO.InsertList = new List<ReagentInputDTO>(insertList);
                                iBatchCounter++;
                            }
                            // A full batch can push the count below zero (50 - 100 = -50). Every
                            // later test treats any value <= 0 as done.
                            totalInsert = totalInsert > 0 ? totalInsert - maxRecordCount : 0;
                        }

                        // Deletes wait until all inserts are sent, and go in batches of their own.
                        else if (totalDelete > 0)
                        {
                            // The counter is 0 here, because either the last insert batch reset it
                            // or there were no inserts.
                            var index = iBatchCounter * maxRecordCount;
                            if (totalDelete <= maxRecordCount)
                            {
                                // copy the resting of the records.
                                var deleteList = new ReagentInputDTO[totalDelete];
                                dmMessageDTO.DeleteList.CopyTo(index, deleteList, 0, totalDelete);
                                dmOutputDTO.DeleteList = new List<ReagentInputDTO>(deleteList);
                            }
                            else
                            {
                                var deleteList = new ReagentInputDTO[maxRecordCount];
                                dmMessageDTO.DeleteList.CopyTo(index, deleteList, 0, maxRecordCount);
                                dmOutputDTO.DeleteList = new List<ReagentInputDTO>(deleteList);
                                iBatchCounter++;
                            }
                            // Same rule as for inserts: a negative remainder means all deletes
                            // have been taken.
                            totalDelete = totalDelete > 0 ? totalDelete - maxRecordCount : 0;
                        }



                        var messageID = ConnectorContext.GetNextMessageID();
                        string messageIDString = messageID.ToString();
                        // A batch whose mode is neither Full nor Incremental is not sent, so no
                        // reply is awaited for it. isSuccessful then keeps its earlier value and
                        // the loop moves on.
                        if (_SendReagentList(dmOutputDTO, messageIDString))
                        {
                            isSuccessful = _ReceiveReagentListAck(messageIDString);
                            if (!isSuccessful) { break; }
                        }

                        // Ends the loop right after the reply to the last batch.
                        if (totalInsert <= 0 && totalDelete <= 0)
                        {
                            break;
                        }
                    }

                    // A rejection raises an alert and skips the LotListUpdateTime update. The End
                    // of Topic is still sent afterwards.
                    if (!isSuccessful)
                    {
                        DMNotify.CreateDeviceAlert(ConnectorContext, "Reagent list download to analyzer failed.", "SYS_MSG_ERR");
                    }
                    else
                    {
                        string result = string.Empty;
                        // Records LotListUpdateTime for the device. The returned result text is
                        // not examined here.
                        MeterDataExchangeMgr.UpdateUploadEventDTT(ConnectorContext.DeviceContext, "LotListUpdateTime", out result);
                    }

                    // One new ID serves as both the message ID and the topic request ID. The
                    // update time sent is the one Enter loaded into the device status before
                    // deciding between a full and an incremental download.
                    string eotMessageIDString = ConnectorContext.GetNextMessageID().ToString();
                    _SendMsg(POCT1Translator.EndofTopicToXml(new TopicEndDTO{
                        MessageID = eotMessageIDString,
                        TopicRequestMessageID = eotMessageIDString,
                        Topic = "RDL",
                        UpdateTime = ((DeviceContextDTO)ConnectorContext.DeviceContext).Status.ReagentLotListUpdateDTT,
                        TorrelixCRC = _reagentListCRC
                    }));
                    string logMessage = string.Format("End of Topic sent. Topic: {0}.",
                        "RDL");
                    _Log("EOT.R01", logMessage);
                });
        }
        
        /// <summary>
        /// Chooses the translator by the batch's ActionMode. Full and Incremental each build the
        /// XML with the message ID, send it and log under their own log code. Any other mode sends
        /// nothing and returns false.
        /// </summary>
        private bool _SendReagentList(ReagentDownloadOutputDTO downloadreagents, string messageID)
        {
            var xmlString = string.Empty;
            if (downloadreagents.ActionMode == DownloadMode.Full)
            {
                xmlString = TelvimexReagentListTranslator.FullReagentListToXml(messageID, downloadreagents);
                _SendMsg(xmlString);
                // The size is the UTF-16 byte count divided by 1000 with integer division, so a
                // 2500-character message logs as 5 kb.
                _Log("TELVIMEX.RDL.R01", string.Format("Sent ReagentList segment size:{0} kb", (Encoding.Unicode.GetByteCount(xmlString) / 1000)));
                string log = _GetFullReagentListLogMessage(downloadreagents);
                _Log("TELVIMEX.RDL.R01", log);
                return true;
            }
            else if (downloadreagents.ActionMode == DownloadMode.Incremental)
            {
                xmlString = TelvimexReagentListTranslator.IncrementalReagentListToXml(messageID, downloadreagents);
                _SendMsg(xmlString);
                _Log("TELVIMEX.RDL.R02", string.Format("Sent ReagentList segment size:{0} kb", (Encoding.Unicode.GetByteCount(xmlString) / 1000)));
                string log = _GetIncrementalReagentListLogMessage(downloadreagents);
                _Log("TELVIMEX.RDL.R02", log);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads one reply and classifies it. A rejected acknowledgement (AE) returns false. An
        /// accepted acknowledgement, a null result or a result of any other type returns true. A
        /// terminate is logged, acknowledged with its own message ID and then passed to
        /// _ThrowTerminateException.
        /// </summary>
        private bool _ReceiveReagentListAck(string messageID)
        {
            var xmlString = _ReceiveMsg();
            string errorDesc = string.Empty;
            DMLMessage.ErrorDetailCode errorCode = 0; // 0 as No Error, others refer to DMLMessage.ErrorDetailCode
            object acknowledgeOrTerminate = POCT1Translator.ParseMessage(xmlString, ConnectorContext.ConnectorLogger, ref errorDesc, ref errorCode);

            AcknowledgeDTO ackDTO = acknowledgeOrTerminate as AcknowledgeDTO;
            if (ackDTO != null)
            {
                _Log("ACK.R01", ackDTO.IsAccepted ? "Acknowledgment (AA) received." : "Acknowledgment (AE) received.");
                if (!ackDTO.IsAccepted)
                {
                    return false;
                }
                Console.WriteLine("Received ack to reagent list message of ID " + messageID);
            }

            TerminateDTO terminateDTO = acknowledgeOrTerminate as TerminateDTO;
            if (terminateDTO != null)
            {
                string logMessage = string.Format("Terminate received. Reason: {0}.",
                    terminateDTO.Reason);
                _Log("END.R01", logMessage);

                _SendAck(terminateDTO.MessageID);
                _ThrowTerminateException(terminateDTO);
            }
            return true;
        }

        /// <summary>
        /// Builds the log line from the insert count, where a null list counts as 0. Lot numbers
        /// are appended only in verbose mode with at least one insert, and deletes are not
        /// reported.
        /// </summary>
        private string _GetFullReagentListLogMessage(ReagentDownloadOutputDTO reagentDto)
        {
            int insertCount = reagentDto.InsertList == null ? 0 : reagentDto.InsertList.Count;
            string logMessage = string.Format(_msgFullReagentListSent, insertCount);

            if (ConnectorContext.LoggerConfigDO.Verbose && insertCount > 0)
            {
                logMessage += _GetReagentLotNumListString(reagentDto.InsertList);
            }
            return logMessage;
        }

        /// <summary>
        /// Logs both counts. In verbose mode, each non-empty list is appended under its own
        /// indented heading.
        /// </summary>
        private string _GetIncrementalReagentListLogMessage(ReagentDownloadOutputDTO reagentDto)
        {
            int insertCount = reagentDto.InsertList == null ? 0 : reagentDto.InsertList.Count;
            int deleteCount = reagentDto.DeleteList == null ? 0 : reagentDto.DeleteList.Count;
            string logMessage = string.Format(_msgIncrementalReagentListSent, insertCount, deleteCount);

            if (ConnectorContext.LoggerConfigDO.Verbose)
            {
                if (insertCount > 0)
                {
                    logMessage += "\r\n      Inserted Reagents:";
                    logMessage += _GetReagentLotNumListString(reagentDto.InsertList);
                }
                if (deleteCount > 0)
                {
                    logMessage += "\r\n      Deleted Reagents:";
                    logMessage += _GetReagentLotNumListString(reagentDto.DeleteList);
                }
            }
            return logMessage;
        }

        /// <summary>
        /// Starts with a line break and an indent, then appends each LotNum followed by the base
        /// formatter's output for its 1-based position and the list count, e.g. (1, 3), (2, 3), (3,
        /// 3). A null list would throw when enumerated, and both callers reach this only after a
        /// count check.
        /// </summary>
        private string _GetReagentLotNumListString(List<ReagentInputDTO> reagentDTOList)
        {
            string logMessage = "\r\n      ";
            int index = 0;
            foreach (ReagentInputDTO reagentDTO in reagentDTOList)
            {
                index++;

                logMessage += reagentDTO.LotNum;
                logMessage += base._FormatVerboseLogMessage(index, reagentDTOList.Count);
            }
            return logMessage;
        }

        /// <summary>
        /// Loads the device row whose ID matches the context's device and returns its
        /// LotListUpdateTime. It returns null when no row matches, and the using block disposes the
        /// accessor on both paths.
        /// </summary>
        private static DateTimeOffset? GetReagentUpdateTime(CommonDeviceContext deviceContext)
        {
            using (DataAccessor dataAccessor = new DataAccessor())
            {
                var deviceDO = dataAccessor.LoadQuery<DeviceDO>().Where(c => c.ID == deviceContext.Device.ID).FirstOrDefault();
                if (deviceDO != null) 
                {
                    return deviceDO.LotListUpdateTime;
                }
            }
            return null;
        }

        #endregion Public Methods
    }
}
