using Cytebex.POC.Framework;
using System;
using DMLMessage = Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.DM.DragonflyConnectivity
{
    /// <summary>
    /// This class represents the Reagent list state. The logic includes
    /// assembling reagent list. Sending the reagent list to the analyzer 
    /// and receiving the response from the analyzer.
    /// </summary>
    public class ReagentListState : BaseState
    {
        #region Private Variables

        // Used for input messages          
        private const string _msgReagentListSent = "Reagent list sent. Number of Reagents: {0}.";
        private const string _msgNoReagentsToSend = "No reagent to send.";

        /// <summary>
        /// Reagent's list CRC.
        /// </summary>
        private int _reagentListCRC;

        #endregion

        #region Constructor

        public ReagentListState(DMtoDFConnectorContext context) : base(context) { }

        #endregion

        #region Public Methods

        /// <summary>
        /// Override this method to add your logic. 
        /// DON'T call _executeTask within this method.
        /// </summary>
        public override void Enter()
        {
            // The list is sent as one message, with no split by device message size.
            _Execute(() =>
            {
                // Step 1: Send
                int messageID = ConnectorContext.GetNextMessageID();

                string messageID_sent = messageID.ToString();

                bool isSent = false;
                isSent = _SendReagentList(messageID_sent);

                // Step 2: Receive ack/nak 
                if (isSent)
                {
                    // The ack method also sends the end-of-topic message. When nothing was sent,
                    // no end-of-topic is sent either.
                    _ReceiveReagentListAck(messageID_sent);
                }
            });
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns false when there is no list, or when it has neither inserts nor deletes.
        /// </summary>
        private bool _SendReagentList(string messageID)
        {
            string reagentListMessageStr = string.Empty;

            // Get the reagent lot list
            ReagentDownloadOutputDTO reagentDTO = DFDataExchangeMgr.GetReagentLotList(ConnectorContext.DeviceContext);

            // Step 1: Send reagentDTO
            if (reagentDTO == null)
            {
                _Log(_rglLstTopicCode, _msgNoReagentsToSend);
                return false;
            }
            if (reagentDTO.InsertList.Count == 0 && reagentDTO.DeleteList.Count == 0)
            {
                _Log(_rglLstTopicCode, _msgNoReagentsToSend);
                return false;
            }

            // After sending full Reagent list, we should set the _reagentListCRC value
            // Because _reagentListCRC value can also use to check if full Reagent list was sent.
            _reagentListCRC = reagentDTO.CRC;

            // Always built as a full list, whatever the DTO holds.
            reagentListMessageStr = POCT1Translator.FullReagentListToXml(messageID, reagentDTO);
            _SendMsg(reagentListMessageStr);

            // Log MessageType_SEQ_COUNT DM->Device 
            string logMsg = _GetReagentListLogMessage(reagentDTO);
            _Log("RGL.R01", logMsg);                    
            return true;
        }


        private void _ReceiveReagentListAck(string messageID)
        {
            string ack = _ReceiveMsg();

            // Parse message to POCT1 type
            string errDesc = string.Empty;
            DMLMessage.ErrorDetailCode errCode = DMLMessage.ErrorDetailCode.NoError;
            var receivedMsgObject = POCT1Translator.ParseMessage(ack, ConnectorContext.ConnectorLogger, ref errDesc, ref errCode);

            // Normal flow
            var receivedAckObject = receivedMsgObject as AcknowledgeDTO;
            // End-of-topic goes out after an ACK or a NAK. Only an ACK advances the lot list
            // update time.
            if (receivedAckObject != null)
            {
                // Update UploadEvent table in Database  
                if (receivedAckObject.IsAccepted)
                {
                    // errDesc is overwritten here, so any parse error text is lost.
                    DFDataExchangeMgr.UpdateUploadEventDTT(ConnectorContext.DeviceContext, "LotListUpdateTime", out errDesc);
                }
                // Log MessageType_MessageID Device->DM   
                _Log("ACK.R01", receivedAckObject.IsAccepted ? _msgAckReceived : _msgNakReceived);

                // Step 4: Send end of topic info message.  
                TopicEndDTO topicEndDto = new TopicEndDTO()
                {
                    MessageID = ConnectorContext.GetNextMessageID().ToString(),
                    TopicRequestMessageID = messageID,
                    Topic = "RGL",
                    UpdateTime = ConnectorContext.DeviceContext.Status.ReagentLotListUpdateDTT,
                    TorrelixCRC = _reagentListCRC,
                };

                _SendMsg(POCT1Translator.EndofTopicToXml(topicEndDto));
                
                // Log MessageType_MessageID DM->Device
                string eotLog = string.Format(_msgEOTSent, "RGL");
                _Log("EOT.R01", eotLog);  
            }

            // Error flow
            // Check it it's termination code
            var receivedTerminate = receivedMsgObject as TerminateDTO;
            // A terminate from the device is acknowledged and then ends the state by exception.
            if (receivedTerminate != null)
            {
                // Log MessageType_MessageID Device->DM    
                string endLogMsg = string.Format(_msgENDReceived, receivedTerminate.Reason);
                _Log("END.R01", endLogMsg); 

                _SendAck(receivedTerminate.MessageID);
                _ThrowTerminateException(receivedTerminate);
            }         
        }

        private string _GetReagentListLogMessage(ReagentDownloadOutputDTO reagentDTO)
        {

            // Only inserts are counted and logged. Deletes are not shown.
            int totalProcessed = reagentDTO.InsertList == null ? 0 : reagentDTO.InsertList.Count;
            string logMsg = string.Format(_msgReagentListSent, totalProcessed);

            if (ConnectorContext.LoggerConfigDO.Verbose && totalProcessed > 0)
            {
                // Add individual segment
                string reagentLotList = _msgNewLineIndent;

                int i = 0;
                foreach (var reagentLot in reagentDTO.InsertList)
                {
                    i++;
                    reagentLotList += reagentLot.LotNum;
                    reagentLotList += _FormatVerboseLogMessage(i, reagentDTO.InsertList.Count);
                }
                logMsg += reagentLotList;
            }

            return logMsg;
        }

        #endregion
    }
}
