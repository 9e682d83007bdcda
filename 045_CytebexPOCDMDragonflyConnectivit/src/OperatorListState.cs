/*
 * Downloads the operator list from the back end to the device as one topic. It first chooses a
 * full or an incremental download and fetches the lists. It then sends them in chunks sized from
 * the device's maximum message size, waiting for an acknowledgement after each chunk. A rejected
 * chunk stops sending and raises a device alert. If every chunk is accepted, the operator update
 * time is recorded and the device's operator cache is cleaned. An end-of-topic message carrying
 * the list CRC follows whenever something was fetched.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.HL7V3DataTypes;
using ErrorDetailCode = Cytebex.POC.Framework.DMLMessage.ErrorDetailCode;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
	/// <summary>
	/// Describes the implementation of OperatorListState.
	/// </summary>
	public class OperatorListState: BaseState
	{
		private const string _msgFullOperatorListSend = "Full operators list sent. Number of Operators: {0}.";
		private const string _msgIncrementalOperatorListSend = "Incremental operators list sent. Number of Insert: {0}, Number of Delete: {1}.";
		private const string _msgNoOperatorsToSend = "No operator to send.";
		/// <summary>
		/// CRC of the fetched list, kept for the end-of-topic message.
		/// </summary>
		private int _operatorListCRC;

    	/// <summary>
    	/// Initializes a new instance of the OperatorListState class.
    	/// </summary>
    	/// <param name="context">The connector context.</param>
		public OperatorListState(DMtoDFConnectorContext context) : base(context)
		{
		}

    	/// <summary>
    	/// The entrance proxy action of Operator List State.
    	/// </summary>
        public override void Enter()
		{
			this._Execute(
				() =>
					{
						bool allListAcknowledged = true;
						// A device with no recorded operator update time always gets the full
						// list.
						bool isFullList = this.ConnectorContext.DeviceContext.Status.OperatorUpdateDTT == null;

						//if the last downloaded list is very old,  or the different between the incrementally-sent and the full count is over the threshold number, download the full list directly
						if (!isFullList)
						{
							// Even after an earlier update, a full list is forced once the time
							// since that update reaches FullListDownloadInterval, or when
							// OperatorDS reports the incremental backlog above a threshold of
							// 1000.
							if ((System.DateTime.Now.ToUniversalTime() - this.ConnectorContext.DeviceContext.Status.OperatorUpdateDTT)
								>= this.ConnectorContext.FullListDownloadInterval)
							{
								isFullList = true;
							}

							if (OperatorDS.IsIncrementalDownloadMoreThanThreshold(this.ConnectorContext.DeviceContext, 1000))
							{
								isFullList = true;
							}
						}

						// download existing operator list from back end
						OperatorDownloadOutputDTO operators = DFDataExchangeMgr.GetOperatorList(isFullList, ConnectorContext.DeviceContext);

						// On this path and the next, the state ends with only a log line and no
						// end-of-topic message.
						if (operators == null)
						{
							this._Log(BaseState._opLstTopicCode, _msgNoOperatorsToSend, false);
							return;
						}

						if(0 == operators.InsertList.Count && 0 == operators.DeleteList.Count)
						{
							this._Log(BaseState._opLstTopicCode, _msgNoOperatorsToSend, false);
							return;
						}

						this._operatorListCRC = operators.CRC;

						// Split the message based on max message size
                        var sizeEstimateOfEachOperatorInBytes = this.ConnectorContext.SizeEstimateOfEachOperatorInBytes;
                        // Integer division gives how many operators fit in one message, never
                        // fewer than 1. For example, a 50000-byte limit and a 500-byte estimate
                        // give 100.
                        int operatorsPerMessage = Math.Max(1, this.ConnectorContext.DeviceContext.Capability.MaxMessageSize / sizeEstimateOfEachOperatorInBytes);
						int insertCountToSend = operators.InsertList.Count;
						int deleteCountToSend = operators.DeleteList.Count;
						int start = 0;
						this._Log(BaseState._opLstTopicCode, $"Total insert operators:{insertCountToSend.ToString()}");
						this._Log(BaseState._opLstTopicCode, $"Total delete operators:{deleteCountToSend.ToString()}");
						// Each pass sends either an insert chunk or a delete chunk, never both,
						// and all inserts go first. With 250 inserts and 100 per message, the
						// passes copy ranges starting at 0, 100 and 200 (100, 100 and 50 items).
						// start then returns to 0, so deletes begin at index 0.
						while ((insertCountToSend > 0) || (deleteCountToSend > 0))
						{
							OperatorDownloadOutputDTO splitDownOperators = new OperatorDownloadOutputDTO();
							splitDownOperators.ActionMode = operators.ActionMode;
							if (insertCountToSend > 0)
							{
								int insertStart = start * operatorsPerMessage;
								if (insertCountToSend <= operatorsPerMessage)
								{
									var insert = new OperatorInputDTO[insertCountToSend];
									operators.InsertList.CopyTo(insertStart, insert, 0, insertCountToSend);
									splitDownOperators.InsertList = new List<OperatorInputDTO>(insert);
									start = 0;
								}
								else
								{
									var insert = new OperatorInputDTO[operatorsPerMessage];
									operators.InsertList.CopyTo(insertStart, insert, 0, operatorsPerMessage);
									splitDownOperators.InsertList = new List<OperatorInputDTO>(insert);
									start++;
								}

								// The count can drop below zero after the last chunk; the loop
								// tests only for positive values.
								insertCountToSend = (insertCountToSend > 0) ? insertCountToSend - operatorsPerMessage : 0;
							}

							else if ((deleteCountToSend > 0) && (insertCountToSend <= 0))
							{
								int deleteStart = start * operatorsPerMessage;
								if (deleteCountToSend <= operatorsPerMessage)
								{
									var delete = new OperatorInputDTO[deleteCountToSend];
									operators.DeleteList.CopyTo(deleteStart, delete, 0, deleteCountToSend);
									splitDownOperators.DeleteList = new List<OperatorInputDTO>(delete);
								}
								else
								{
									var delete = new OperatorInputDTO[operatorsPerMessage];
									operators.DeleteList.CopyTo(deleteStart, delete, 0, operatorsPerMessage);
									splitDownOperators.DeleteList = new List<OperatorInputDTO>(delete);
									start++;
								}

								deleteCountToSend = (deleteCountToSend > 0) ? deleteCountToSend - operatorsPerMessage : 0;
							}
							int nextMsgID = this.ConnectorContext.GetNextMessageID();
                            string messageID = nextMsgID.ToString();
                            // If the mode is neither full nor incremental, nothing is sent and no
                            // acknowledgement is awaited for this chunk.
                            if (this._SendOperatorList(splitDownOperators, messageID))
							{
								allListAcknowledged = this._ReceiveOperatorListAck(messageID);
								if (!allListAcknowledged)
								{
									break;
								}
							}

							if ((insertCountToSend <= 0) && (deleteCountToSend <= 0))
							{
								break;
							}
						}

						if (!allListAcknowledged)
						{
							DMNotify.CreateDeviceAlert(this.ConnectorContext, "Operator list download to analyzer failed.", "SYS_MSG_ERR", null);
						}
						else
						{
							// Update Operator update time
							string downloadTime = string.Empty;
							// Runs only when every chunk was accepted.
							DFDataExchangeMgr.UpdateUploadEventDTT(this.ConnectorContext.DeviceContext, "OperatorUpdateTime", out downloadTime);

							// cleanup the operator cache
							OperatorDS.CleanDeviceOprCache(this.ConnectorContext.DeviceContext, isFullList);
						}

						//always needs to send EndOfTopic message, disregarding ack received or not
                        string endOfTopicMsgID = ConnectorContext.GetNextMessageID().ToString();
						var topicEndInputDTO = new TopicEndDTO()
						{
							MessageID = endOfTopicMsgID,
                            TopicRequestMessageID = endOfTopicMsgID,
							Topic = "OPL",
							UpdateTime = this.ConnectorContext.DeviceContext.Status.OperatorUpdateDTT,
							TorrelixCRC = this._operatorListCRC,
						};
						this._SendMsg(POCT1Translator.EndofTopicToXml(topicEndInputDTO));
						string message = string.Format(BaseState._msgEOTSent, "OPL");
						this._Log("EOT.R01", message);

						return;
					});
		}

		private bool _SendOperatorList(OperatorDownloadOutputDTO downloadOperators, string messageID)
		{
			string plmString = string.Empty;
			if (downloadOperators.ActionMode == DownloadMode.Full)
			{
				plmString = POCT1Translator.FullOperatorListToXml(messageID, downloadOperators);
                this._SendMsg(plmString);
                // The size is the UTF-16 byte count divided by 1000 with integer division, so a
                // segment under 1000 bytes is logged as 0 kb.
                _Log("OPL.R01", String.Format("Sent OperatorList segment size:{0} kb", System.Text.ASCIIEncoding.Unicode.GetByteCount(plmString) / 1000), false);
				string plmResult = this._GetFullOperatorListLogMessage(downloadOperators);
				this._Log("OPL.R01", plmResult);

				return true;
			}

			if (downloadOperators.ActionMode == DownloadMode.Incremental)
			{
				plmString = POCT1Translator.IncrementalOperatorListToXml(messageID, downloadOperators);
                this._SendMsg(plmString);
                _Log("OPL.R02", String.Format("Sent OperatorList segment size:{0} kb", System.Text.ASCIIEncoding.Unicode.GetByteCount(plmString) / 1000), false);
				string plmResult = this._GetIncrementalOperatorListLogMessage(downloadOperators);
				this._Log("OPL.R02", plmResult);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Get "Acknowledge" response of the sending Operator List.
		/// </summary>
		/// <param name="messageID">The message ID of the Operator List message.</param>
		/// <returns>True if the request is acknowledged.</returns>
		private bool _ReceiveOperatorListAck(string messageID)
		{
			// Returns false only for a parsed acknowledgement that was not accepted. A terminate
			// message is acknowledged and ends the state through _ThrowTerminateException. Any
			// other result, including a message that fails to parse, returns true.
			string receivedMessage = this._ReceiveMsg();

			string errorMessage = string.Empty;
            var errorCode = ErrorDetailCode.Unknown;
			object messageData = POCT1Translator.ParseMessage(receivedMessage, this.ConnectorContext.ConnectorLogger, ref errorMessage, ref errorCode);

			AcknowledgeDTO OperatorListAck = messageData as AcknowledgeDTO;
			if (OperatorListAck != null)
			{
				this._Log("ACK.R01", OperatorListAck.IsAccepted ? _msgAckReceived : _msgNakReceived);
				if (!OperatorListAck.IsAccepted)
                {                   
                    return false;
                }
                Console.WriteLine("Received ack to operator list message of ID " + messageID);
			}

			TerminateDTO terminateMessage = messageData as TerminateDTO;
			if (terminateMessage != null)
			{
				string terminateMessageDetail = string.Format(BaseState._msgENDReceived, terminateMessage.Reason);
				this._Log("END.R01", terminateMessageDetail);
				this._SendAck(terminateMessage.MessageID);
				this._ThrowTerminateException(terminateMessage);
			}

			return true;
		}

		/// <summary>
		/// Get the detail info for full operator list.
		/// </summary>
		/// <param name="operatorDto">The operator list.</param>
		/// <returns>The log info.</returns>
		private string _GetFullOperatorListLogMessage(OperatorDownloadOutputDTO operatorDto)
		{
			// A null insert list counts as zero, and the ID list is added only in verbose mode
			// when there is at least one operator.
			int operatorCount = operatorDto.InsertList == null ? 0 : operatorDto.InsertList.Count;
            string message = string.Format(OperatorListState._msgFullOperatorListSend, operatorCount);
			if(this.ConnectorContext.LoggerConfigDO.Verbose && operatorCount > 0)
			{
				message += this._GetOperatorIDListString(operatorDto.InsertList);
			}

			return message;
		}

		/// <summary>
		/// Get the detail log for incremental operator list.
		/// </summary>
		/// <param name="operatorDto">The operator list.</param>
		/// <returns>The log message.</returns>
		private string _GetIncrementalOperatorListLogMessage(OperatorDownloadOutputDTO operatorDto)
		{
			int insertCount = operatorDto.InsertList == null ? 0 : operatorDto.InsertList.Count;
			int deleteCount = operatorDto.DeleteList == null ? 0 : operatorDto.DeleteList.Count;
            string message = string.Format(OperatorListState._msgIncrementalOperatorListSend, insertCount, deleteCount);
			if(this.ConnectorContext.LoggerConfigDO.Verbose)
			{
				if(insertCount > 0)
				{
                    message += "\r\n      Inserted Operators:";
					message += this._GetOperatorIDListString(operatorDto.InsertList);
				}

				if(deleteCount > 0)
				{
                    message += "\r\n      Deleted Operators:";
					message += this._GetOperatorIDListString(operatorDto.DeleteList);
				}
			}

			return message;
		}

		/// <summary>
		/// Begins with _msgNewLineIndent, then appends each OperatorID followed by the text
		/// _FormatVerboseLogMessage returns for its 1-based position and the list count.
		/// </summary>
		private string _GetOperatorIDListString(List<OperatorInputDTO> operatorDTOList)
		{
			string strRet = _msgNewLineIndent;
			int currentCount = 0;
			foreach(OperatorInputDTO operatorDTO in operatorDTOList)
			{
				currentCount++;
				strRet += operatorDTO.OperatorID;
				strRet += this._FormatVerboseLogMessage(currentCount, operatorDTOList.Count);
			}

			return strRet;
		}
	}
}
