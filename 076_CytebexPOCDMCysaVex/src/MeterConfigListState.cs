/*
 * Sends the device's meter configuration changes to the meter in size-limited batches and then
 * closes the CFG topic. Enter loads the stored configuration update time into the device status
 * and fetches the insert and delete lists from the exchange manager. It then sends one batch per
 * loop pass and waits for a reply before building the next batch. A rejected batch stops the loop
 * and raises a device alert; otherwise the configuration upload time is recorded. An End of Topic
 * carrying the stored update time and the list CRC follows in both cases, but not when the fetched
 * list was empty.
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
    public class MeterConfigListState : BaseState
    {
        #region Private Constants

        /// <summary>
        /// {0} - config list count
        /// </summary>
        private const string _msgMeterConfigListSent = "Meter Config list sent. Number of configs: {0}.";

        private const string _msgNoMeterConfigToSend = "No meter config to send.";

        #endregion Private Constants

        /// <summary>
        /// Holds the CRC of the list fetched by the latest Enter, for the End of Topic message. An
        /// early return for an empty list leaves the earlier value in place.
        /// </summary>
        private int _meterConfigListCRC = 0;

        #region Constructor

        public MeterConfigListState(DMtoMeterConnectorContext context) : base(context)
        {
        }

        #endregion Constructor

        #region Public Methods

        public override void Enter(IDataExchangeMgr exchangeMgr)
        {
            _Execute(() =>
            {
                // Only a rejected acknowledgement sets this to false. It stays true when every
                // batch is accepted, and also when a reply is neither an acknowledgement nor a
                // terminate.
                bool isSuccessful = true;

                // Get last update timestamp
                ((DeviceContextDTO)ConnectorContext.DeviceContext).Status.MeterConfigListUpdateDTT = GetMeterConfigUpdateTime(ConnectorContext.DeviceContext);

                // Get the incremental list from the database.
                MeterConfigDownloadOutputDTO dmMessageDTO = exchangeMgr.GetMeterConfigList(ConnectorContext.DeviceContext);

                // A null result and a result whose two lists are empty are handled the same way.
                // The method logs and returns before any batch, alert, upload-time update or End
                // of Topic is sent.
                if (dmMessageDTO == null)
                {
                    //Nothing to send
                    _Log("CFG", _msgNoMeterConfigToSend);
                    return;
                }
                else if (dmMessageDTO.InsertList.Count == 0 && dmMessageDTO.DeleteList.Count == 0)
                {
                    _Log("CFG", _msgNoMeterConfigToSend);
                    return;
                }

                // Taken only after the empty checks, so the CRC always belongs to a list that is
                // about to be sent.
                _meterConfigListCRC = dmMessageDTO.CRC;

                //Calculate the maximum meter config per message
                int sizeOfEachMessage = ConnectorContext.SizeEstimateOfEachMeterConfigInBytes;
                int maxMessageSize = ((DeviceContextDTO)ConnectorContext.DeviceContext).Capability.MaxMessageSize;
                // Integer division gives the number of records per message, e.g. a 10000-byte
                // limit with a 100-byte estimate gives 100. The estimate must be non-zero and no
                // larger than the limit, because a result of 0 makes every batch copy nothing and
                // the remaining counts never fall.
                int maxRecordCount = maxMessageSize / sizeOfEachMessage;

                int totalInsert = dmMessageDTO.InsertList.Count;
                int totalDelete = dmMessageDTO.DeleteList.Count;
                // Counts the batches already taken from the current list, so batch n starts at n *
                // maxRecordCount. It is reset to 0 when the last insert batch is taken, so deletes
                // are read from index 0.
                int iBatchCounter = 0;

                _Log("CFG", string.Format("Total insert configs:{0}", (totalInsert).ToString()));
                _Log("CFG", string.Format("Total delete configs:{0}", (totalDelete).ToString()));
                
                // With maxRecordCount 100, 250 inserts and 30 deletes, the first pass sends
                // inserts 0-99 and the second sends 100-199. The third pass sends inserts 200-249
                // and all 30 deletes, because the delete branch runs in the same pass once
                // totalInsert falls to -50.
                while (totalInsert > 0 || totalDelete > 0)
                {
                    MeterConfigDownloadOutputDTO dmOutputDTO = new MeterConfigDownloadOutputDTO();
                    dmOutputDTO.ActionMode = dmMessageDTO.ActionMode;

                    if (totalInsert > 0)
                    {
                        var index = iBatchCounter * maxRecordCount;
                        if (totalInsert <= maxRecordCount)
                        {
                            // copy the resting of the records.
                            var insertList = new MeterConfigInputDTO[totalInsert];
                            dmMessageDTO.InsertList.CopyTo(index, insertList, 0, totalInsert);
                            dmOutputDTO.InsertList = new List<MeterConfigInputDTO>(insertList);
                            iBatchCounter = 0;
                        }
                        else
                        {
                            var insertList = new MeterConfigInputDTO[maxRecordCount];
                            dmMessageDTO.InsertList.CopyTo(index, insertList, 0, maxRecordCount);
                            dmOutputDTO.InsertList = new List<MeterConfigInputDTO>(insertList);
                            iBatchCounter++;
                        }
                        // A full batch can drive the count below zero (50 - 100 = -50). Every test
                        // uses > 0 or <= 0, so a negative value simply means the inserts are done.
                        totalInsert = totalInsert > 0 ? totalInsert - maxRecordCount : 0;
                    }

                    // Deletes start only after the inserts are used up, and the first delete batch
                    // can share a message with the last insert batch.
                    if (totalDelete > 0 && totalInsert <= 0)
                    {
                        var index = iBatchCounter * maxRecordCount;
                        if (totalDelete <= maxRecordCount)
                        {
                            // copy the resting of the records.
                            var deleteList = new MeterConfigInputDTO[totalDelete];
                            dmMessageDTO.DeleteList.CopyTo(index, deleteList, 0, totalDelete);
                            dmOutputDTO.DeleteList = new List<MeterConfigInputDTO>(deleteList);
                        }
                        else
                        {
                            var deleteList = new MeterConfigInputDTO[maxRecordCount];
                            dmMessageDTO.DeleteList.CopyTo(index, deleteList, 0, maxRecordCount);
                            dmOutputDTO.DeleteList = new List<MeterConfigInputDTO>(deleteList);
                            iBatchCounter++;
                        }
                        totalDelete = totalDelete > 0 ? totalDelete - maxRecordCount : 0;
                    }
                    
                    // Each batch gets a fresh message ID. The send helper here returns true, so
                    // every batch waits for a reply.
                    var messageID = ConnectorContext.GetNextMessageID();
                    string messageIDString = messageID.ToString();
                    if (_SendMeterConfigList(dmOutputDTO, messageIDString))
                    {
                        isSuccessful = _ReceiveMeterConfigListAck(messageIDString);
                        if (!isSuccessful) { break; }
                    }

                    // Ends the loop right after the reply to the last batch.
                    if (totalInsert <= 0 && totalDelete <= 0)
                    {
                        break;
                    }
                }

                // Reached after a rejection or after the last batch. A rejection raises an alert
                // and skips the upload-time update.
                if (!isSuccessful)
                {
                    DMNotify.CreateDeviceAlert(ConnectorContext, "Meter config list download to analyzer failed.", "SYS_MSG_ERR");
                }
                else
                {

                    string result = string.Empty;
                    // Records MeterConfigUpdateTime for the device. The returned result text is
                    // not examined here.
                    MeterDataExchangeMgr.UpdateUploadEventDTT(ConnectorContext.DeviceContext,"MeterConfigUpdateTime", out result);
                }

                // One new ID serves as both the message ID and the topic request ID. The update
                // time sent is the one Enter loaded into the device status before the batches went
                // out.
                string eotMessageIDString = ConnectorContext.GetNextMessageID().ToString();
                _SendMsg(POCT1Translator.EndofTopicToXml(new TopicEndDTO{
                    MessageID = eotMessageIDString,
                    TopicRequestMessageID = eotMessageIDString,
                    Topic = "CFG",
                    UpdateTime = ((DeviceContextDTO)ConnectorContext.DeviceContext).Status.MeterConfigListUpdateDTT,
                    TorrelixCRC = _meterConfigListCRC
                }));
                string logMessage = string.Format("End of Topic sent. Topic: {0}.",
                    "CFG");
                _Log("EOT.R01", logMessage);
            });
        }
        
        /// <summary>
        /// Sends the prepared message text, then logs its size and the batch's insert count, and
        /// returns true.
        /// </summary>
        private bool _SendMeterConfigList(MeterConfigDownloadOutputDTO downloadconfigs, string messageID)
        {
            var xmlString = string.Empty;
            
            _SendMsg(xmlString);
            // The size is the UTF-16 byte count divided by 1000 with integer division, so a
            // 2500-character text logs as 5 kb.
            _Log("DTV.TELVIMEX.CFG", string.Format("Sent config list segment size:{0} kb", (Encoding.Unicode.GetByteCount(xmlString) / 1000)));
            string log = _GetConfigListLogMessage(downloadconfigs);
            _Log("DTV.TELVIMEX.CFG", log);

            return true;
        }

        /// <summary>
        /// Reads one reply and classifies it. A rejected acknowledgement (AE) returns false. An
        /// accepted acknowledgement, a null result or a result of any other type returns true. A
        /// terminate is logged, acknowledged with its own message ID and then passed to
        /// _ThrowTerminateException.
        /// </summary>
        private bool _ReceiveMeterConfigListAck(string messageID)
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
                Console.WriteLine("Received ack to comment list message of ID " + messageID);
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
        /// Reports only the insert count, and a null list counts as 0, so a batch that carries only
        /// deletes logs 0.
        /// </summary>
        private string _GetConfigListLogMessage(MeterConfigDownloadOutputDTO configDto)
        {
            int insertCount = configDto.InsertList == null ? 0 : configDto.InsertList.Count;
            string logMessage = string.Format(_msgMeterConfigListSent, insertCount);

            return logMessage;
        }

        /// <summary>
        /// Loads the device row whose ID matches the context's device and returns its
        /// MeterConfigUpdateTime. It returns null when no row matches, and the using block disposes
        /// the accessor on both paths.
        /// </summary>
        private static DateTimeOffset? GetMeterConfigUpdateTime(CommonDeviceContext deviceContext)
        {
            using (DataAccessor dataAccessor = new DataAccessor())
            {
                var deviceDO = dataAccessor.LoadQuery<DeviceDO>().Where(c => c.ID == deviceContext.Device.ID).FirstOrDefault();
                if (deviceDO != null)
                {
                    return deviceDO.MeterConfigUpdateTime;
                }
            }
            return null;
        }

        #endregion Public Methods
    }
}
