/*
 * Downloads the meter canned comment list to a connected analyzer as one state of the connector's
 * state machine. Enter reloads the stored list update time, picks a full or incremental download,
 * asks the exchange manager for the comment DTO, and splits its insert and delete lists into
 * chunks sized from the device's maximum message size. Each chunk is translated to XML and sent,
 * and one reply is read before the next chunk goes out. The list CRC is kept in a field between
 * the send loop and the closing End of Topic message, and a rejected acknowledgement raises a
 * device alert instead of recording the upload event time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.POCT1BaseConnector;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.CysaVex
{
    /// <summary>
    /// State whose Enter runs the whole comment download in one call, wrapped in _Execute.
    /// </summary>
    public class MeterCannedCommentListState : BaseState
    {
        private const string _msgFullCommentListSent = "Full Meter Canned Comment list sent. Number of comments: {0}.";
        private const string _msgIncrementalCommentListSent = "Incremental Meter Canned Comment list sent. Number of Insert: {0}, Number of Delete: {1}.";
        private const string _msgNoCommentsToSend = "No meter canned comment to send.";

        /// <summary>
        /// Set from the downloaded list just before chunking and echoed in the End of Topic
        /// message, so the CRC sent is that of the whole list rather than of any one chunk.
        /// </summary>
        private int _meterCannedCommentListCRC;
        public MeterCannedCommentListState(DMtoMeterConnectorContext context)
            : base(context)
        { }
        public override void Enter(IDataExchangeMgr exchangeMgr)
        {
            _Execute(() =>
            {
                bool isSuccess = true;
                // Reloads the last recorded update time from the database on every Enter,
                // overwriting the in-memory status; a null result (no matching device row, or no
                // time stored) forces a full download below.
                ConnectorContext.DeviceContext.Status.MeterCannedCommentListUpdateDTT = GetMeterCannedCommentUpdateTime(ConnectorContext.DeviceContext);

                // If meter canned comment list has never downloaded before, do a full download.
                bool isFullDownload = !ConnectorContext.DeviceContext.Status.MeterCannedCommentListUpdateDTT.HasValue;

                // If full list has not been downloaded for more than some configured amount of time... perform a full download
                if (!isFullDownload)
                {
                    // DateTime.Now converts implicitly to a DateTimeOffset with the local offset,
                    // so the subtraction compares two absolute instants; the nullable result is
                    // never null here because this branch runs only when the stored time has a
                    // value.
                    DateTimeOffset tempDTT = DateTime.Now;
                    TimeSpan? durationSinceLastFullDownload = tempDTT - ConnectorContext.DeviceContext.Status.MeterCannedCommentListUpdateDTT;

                    TimeSpan downloadInterval = ConnectorContext.FullListDownloadInterval;
                    // Example: with a 24-hour interval and a last update 30 hours ago, 30h >= 24h
                    // switches to a full download.
                    if ((durationSinceLastFullDownload >= downloadInterval))
                    {
                        isFullDownload = true;
                    }
                    // If number of records pending to send is more than the threshold,
                    // Perform a Full Download
                    if (MeterCannedCommentDS.IsIncrementalDownloadMoreThanThreshold(ConnectorContext.DeviceContext, 1000))
                    {
                        isFullDownload = true;
                    }
                }

                // The flag only requests a mode; the returned DTO's ActionMode is what every chunk
                // copies and what _SendCommentList picks its translator by.
                MeterCannedCommentDownloadOutputDTO commentDto = exchangeMgr.GetMeterCannedCommentList(isFullDownload, ConnectorContext.DeviceContext);
                if (commentDto == null)
                {
                    // There is nothing to transfer to the device.
                    _Log("CML", _msgNoCommentsToSend, false);
                }
                else
                {
                    // Both lists must be non-null here; an empty result logs the same message as a
                    // null one and sends no End of Topic message.
                    if (commentDto.InsertList.Count == 0 && commentDto.DeleteList.Count == 0)
                    {
                        // There is nothing to transfer to the device.
                        _Log("CML", _msgNoCommentsToSend, false);
                    }
                    else
                    {
                        _meterCannedCommentListCRC = commentDto.CRC;
                        // Determine number of comments per loop
                        int estimatedMaxMessageSize = ConnectorContext.SizeEstimateOfEachCommentInBytes;
                        // Integer division gives the chunk size; for example a 10000-byte maximum
                        // and a 200-byte estimate per comment give 50 comments per message. The
                        // estimate must be non-zero and no larger than the maximum message size
                        // for the counts below to decrease.
                        int maxCannedCommentPerMessage = ConnectorContext.DeviceContext.Capability.MaxMessageSize / estimatedMaxMessageSize;

                        int tmpinsertCount = commentDto.InsertList.Count;
                        int tmpdeleteCount = commentDto.DeleteList.Count;
                        // Index of the next chunk within whichever list is being sent; it returns
                        // to 0 when the last insert chunk goes out, so deletes start at index 0 of
                        // DeleteList.
                        int currentBatch = 0;


                        _Log("CML", String.Format("Total insert reagents:{0}", tmpinsertCount.ToString()), false);
                        _Log("CML", String.Format("Total delete reagents:{0}", tmpdeleteCount.ToString()), false);

                        // Inserts are sent first. Deletes start only once the insert count reaches
                        // zero or below. The first delete chunk goes in the message after the last
                        // insert chunk.
                        while (tmpinsertCount > 0 || tmpdeleteCount > 0)
                        {
                            // Example with 50 per message, 120 inserts and 30 deletes: message 1
                            // carries inserts 0-49 (batch 1, count 70), message 2 inserts 50-99
                            // (batch 2, count 20), message 3 inserts 100-119 (batch reset to 0,
                            // count -30), message 4 deletes 0-29 (count -20), after which the loop
                            // stops.
                            MeterCannedCommentDownloadOutputDTO tmpoutput = new MeterCannedCommentDownloadOutputDTO();
                            tmpoutput.ActionMode = commentDto.ActionMode;
                            if (tmpinsertCount > 0)
                            {
                                var tmpstartIndex = currentBatch * maxCannedCommentPerMessage;
                                if (tmpinsertCount <= maxCannedCommentPerMessage)
                                {
                                    MeterCannedCommentInputDTO[] cannedcommentlist = new MeterCannedCommentInputDTO[tmpinsertCount];
                                    commentDto.InsertList.CopyTo(tmpstartIndex, cannedcommentlist, 0, tmpinsertCount);
                                    tmpoutput.InsertList = new List<MeterCannedCommentInputDTO>(cannedcommentlist);
                                    currentBatch = 0;
                                }
                                else
                                {
                                    MeterCannedCommentInputDTO[] cannedcommentlist = new MeterCannedCommentInputDTO[maxCannedCommentPerMessage];
                                    commentDto.InsertList.CopyTo(tmpstartIndex, cannedcommentlist, 0, maxCannedCommentPerMessage);
                                    tmpoutput.InsertList = new List<MeterCannedCommentInputDTO>(cannedcommentlist);
                                    currentBatch++;
                                }
                                // Subtracting the full chunk size drives the count below zero
                                // after a partial last chunk, which is why the tests use > 0 and
                                // <= 0 rather than comparing with zero exactly.
                                tmpinsertCount = tmpinsertCount > 0 ? tmpinsertCount - maxCannedCommentPerMessage : 0;
                            }
                            // Only checked when no inserts were sent in this message, so a message
                            // never carries more than one chunk.
                            else if (tmpdeleteCount > 0 && tmpinsertCount <= 0)
                            {
                                var tmpstartIndex = currentBatch * maxCannedCommentPerMessage;
                                if (tmpdeleteCount <= maxCannedCommentPerMessage)
                                {
                                    MeterCannedCommentInputDTO[] cannedcommentlist = new MeterCannedCommentInputDTO[tmpdeleteCount];
                                    commentDto.DeleteList.CopyTo(tmpstartIndex, cannedcommentlist, 0, tmpdeleteCount);
                                    tmpoutput.DeleteList = new List<MeterCannedCommentInputDTO>(cannedcommentlist);
                                }
                                else
                                {
                                    MeterCannedCommentInputDTO[] cannedcommentlist = new MeterCannedCommentInputDTO[maxCannedCommentPerMessage];
                                    commentDto.DeleteList.CopyTo(tmpstartIndex, cannedcommentlist, 0, maxCannedCommentPerMessage);
                                    tmpoutput.DeleteList = new List<MeterCannedCommentInputDTO>(cannedcommentlist);
                                    currentBatch++;
                                }
                                tmpdeleteCount = tmpdeleteCount > 0 ? tmpdeleteCount - maxCannedCommentPerMessage : 0;
                            }

                            // Each chunk takes a fresh message ID from the context, and the same
                            // string goes to both the send and the acknowledgement step.
                            int lastMessageID = ConnectorContext.GetNextMessageID();
                            String lastMessageIDString = Convert.ToString(lastMessageID);
                            // If the action mode is neither full nor incremental nothing is sent,
                            // no reply is read and isSuccess keeps its value, so the loop simply
                            // moves on to the next chunk.
                            if (_SendCommentList(tmpoutput, lastMessageIDString))
                            {
                                // A rejected acknowledgement stops the loop with chunks still
                                // unsent; a Terminate reply hands control to
                                // _ThrowTerminateException inside the ack step.
                                isSuccess = _ReceiveCommentListAck(lastMessageIDString);
                                if (!isSuccess)
                                {
                                    break;
                                }
                            }
                            if ((tmpinsertCount <= 0) && (tmpdeleteCount <= 0))
                            {
                                break;
                            }
                        }

                        // On failure the device gets an alert and no upload event time is
                        // recorded; on success the event time is recorded under the key
                        // MeterCannedCommentUpdateTime.
                        if (!isSuccess)
                        {
                            DMNotify.CreateDeviceAlert(ConnectorContext, "Meter Canned Comment list download to analyzer failed.", "SYS_MSG_ERR", null);
                        }
                        else
                        {
                            String errorMsg = string.Empty;
                            MeterDataExchangeMgr.UpdateUploadEventDTT(ConnectorContext.DeviceContext, "MeterCannedCommentUpdateTime", out errorMsg);
                        }
                        // The End of Topic message is sent after success and failure alike; one
                        // new ID fills both MessageID and TopicRequestMessageID, and the update
                        // time it carries is the one read at the start of Enter.
                        String eotMessageID = ConnectorContext.GetNextMessageID().ToString();
                        _SendMsg(POCT1Translator.EndofTopicToXml(
                            new TopicEndDTO()
                            {
                                MessageID = eotMessageID,
                                TopicRequestMessageID = eotMessageID,
                                Topic = "CML",
                                UpdateTime = ConnectorContext.DeviceContext.Status.MeterCannedCommentListUpdateDTT,
                                TorrelixCRC = _meterCannedCommentListCRC

                            }));
                        string logMessage = string.Format("End of Topic sent. Topic: {0}.", "CML");
                        _Log("EOT.R01", logMessage, false);
                    }
                }
            });
        }
        /// <summary>
        ///     Sends the Comment List to the instrument
        /// </summary>
        /// <param name="downloadcomments">The list of output DTOs to be sent</param>
        /// <param name="messageID">The message id to be used</param>
        /// <returns>true if the Comment list was sent, false otherwise</returns>
        private bool _SendCommentList(MeterCannedCommentDownloadOutputDTO downloadcomments,
                                                  string messageID)
        {
            string xmlMessage = string.Empty;
            if (downloadcomments.ActionMode == DownloadMode.FullDownload)
            {
                xmlMessage = MeterCannedCommentListTranslator.FullMeterCannedCommentListToXml(messageID, downloadcomments);
                _SendMsg(xmlMessage);
                // The logged size counts UTF-16 bytes and divides by 1000 with integer division,
                // so a 4500-character message is logged as 9 kb and anything under 500 characters
                // as 0 kb.
                _Log("TELVIMEX.CML.R01", String.Format("Sent CommentList segment size:{0} kb", (System.Text.Encoding.Unicode.GetByteCount(xmlMessage) / 1000)), false);
                String logMessage = _GetFullCommentListLogMessage(downloadcomments);
                _Log("TELVIMEX.CML.R01", logMessage, false);

                return true;
            }
            else if (downloadcomments.ActionMode == DownloadMode.IncrementalDownload)
            {
                // Incremental chunks go through a separate translator and are logged under R02
                // with both insert and delete counts.
                xmlMessage = MeterCannedCommentListTranslator.IncrementalCommentListToXml(messageID, downloadcomments);
                _SendMsg(xmlMessage);
                _Log("TELVIMEX.CML.R02", String.Format("Sent CommentList segment size:{0} kb", (System.Text.Encoding.Unicode.GetByteCount(xmlMessage) / 1000)), false);
                String logMessage = _GetIncrementalCommentListLogMessage(downloadcomments);
                _Log("TELVIMEX.CML.R02", logMessage, false);

                return true;
            }
            return false;
        }

        /// <summary>
        ///     Waits to receive an ack for the Comment list message with the given message ID
        /// </summary>
        /// <param name="messageID">The Comment list message ID to wait the ack for</param>
        /// <returns>true if an ack was received, false if an ack was not received for some reason</returns>
        private bool _ReceiveCommentListAck(string messageID)
        {
            // Reads exactly one message and parses it; the messageID parameter appears only in the
            // console line, so whatever message arrives next is treated as the reply to this
            // chunk.
            string receivedMessage = _ReceiveMsg();
            string failureDescription = string.Empty;
            Cytebex.POC.Framework.DMLMessage.ErrorDetailCode errorDetailCode = Cytebex.POC.Framework.DMLMessage.ErrorDetailCode.Undefined;
            object parseOutput = POCT1Translator.ParseMessage(receivedMessage, ConnectorContext.ConnectorLogger, ref failureDescription, ref errorDetailCode);

            AcknowledgeDTO ack = parseOutput as AcknowledgeDTO;
            if (ack != null)
            {
                _Log(ack.IsAccepted ? POCT1Instr.TransactionTelvimex_ACK_RSP_AA : POCT1Instr.TransactionTelvimex_ACK_RSP_AE
                    , ack.IsAccepted
                        ? "Acknowledgment (AA) received."
                        : "Acknowledgment (AE) received.", false);
                // An AE reply makes the whole download fail; an AA reply falls through to the
                // terminate check, which finds no TerminateDTO, and returns true.
                if (!ack.IsAccepted)
                {
                    return false;
                }
                Console.WriteLine("Received ack to comment list message of ID " + messageID);
            }

            // A Terminate reply is logged and acknowledged with its own message ID before
            // _ThrowTerminateException is called.
            TerminateDTO terminate = parseOutput as TerminateDTO;
            if (terminate != null)
            {
                string logMessage = string.Format("Terminate received. Reason: {0}.",
                                                terminate.Reason);
                _Log(POCT1Instr.TransactionTelvimex_END_RSP, logMessage, false);
                _SendAck(terminate.MessageID);
                _ThrowTerminateException(terminate);
            }
            // Any other reply, including one the parser could not turn into a known DTO, counts as
            // success.
            return true;
        }

        /// <summary>
        /// Comment texts are appended only when verbose logging is on and the chunk has inserts; a
        /// null InsertList counts as zero.
        /// </summary>
        private string _GetFullCommentListLogMessage(MeterCannedCommentDownloadOutputDTO commentDto)
        {
            int insertCount = commentDto.InsertList == null ? 0 : commentDto.InsertList.Count;
            string message = string.Format(_msgFullCommentListSent, insertCount);

            if (ConnectorContext.LoggerConfigDO.Verbose && insertCount > 0)
            {
                message += _GetCommentTextListString(commentDto.InsertList);
            }
            return message;
        }

        private string _GetIncrementalCommentListLogMessage(MeterCannedCommentDownloadOutputDTO commentDto)
        {
            int insCount = commentDto.InsertList == null ? 0 : commentDto.InsertList.Count;
            int delCount = commentDto.DeleteList == null ? 0 : commentDto.DeleteList.Count;
            string message = string.Format(_msgIncrementalCommentListSent, insCount, delCount);

            // Verbose mode adds a labelled, indented block for each non-empty list, inserts before
            // deletes.
            if (ConnectorContext.LoggerConfigDO.Verbose)
            {
                if (insCount > 0)
                {
                    message += "\r\n      Inserted Comments:";
                    message += _GetCommentTextListString(commentDto.InsertList);
                }
                if (delCount > 0)
                {
                    message += "\r\n      Deleted Comments:";
                    message += _GetCommentTextListString(commentDto.DeleteList);
                }
            }
            return message;
        }

        /// <summary>
        /// Starts with a newline and indent, then appends each comment text followed by
        /// _FormatVerboseLogMessage given its 1-based position and the list size, for example
        /// positions 1, 2 and 3 of 3 for three comments.
        /// </summary>
        private string _GetCommentTextListString(List<MeterCannedCommentInputDTO> commentDTOList)
        {
            string message = "\r\n      ";
            int index = 0;
            foreach (var meterCannedCommentDTO in commentDTOList)
            {
                index++;
                message += meterCannedCommentDTO.Text;
                message += _FormatVerboseLogMessage(index, commentDTOList.Count);
            }
            return message;
        }

        /// <summary>
        /// OverwriteChanges makes the query replace any cached entity values with those in the
        /// store; null is returned when no device row matches the context's device ID.
        /// </summary>
        private static DateTimeOffset? GetMeterCannedCommentUpdateTime(CommonDeviceContext deviceContext)
        {
            using (DataAccessor da = new DataAccessor())
            {
                DeviceDO deviceDO = da.LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == deviceContext.Device.ID).FirstOrDefault();
                if (deviceDO != null)
                {
                    return deviceDO.MeterCannedCommentUpdateTime;
                }
            }
            return null;
        }
    }
}
