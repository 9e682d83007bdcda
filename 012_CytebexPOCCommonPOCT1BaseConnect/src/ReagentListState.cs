/*
 * Sends the full reagent lot list to a meter in one message and, once the meter acknowledges it,
 * closes the topic with an end-of-topic message. Enter takes a message ID. _SendReagentList
 * fetches and sends the list and keeps its CRC in _reagentListCRC. _ReceiveReagentListAck reads
 * the reply, records the lot list update time on acceptance, and sends the end-of-topic message
 * carrying that CRC.
 */
using System;
using System.Linq;
using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class ReagentListState : BaseState
    {
        #region "log message"
        const string _msgReagentListSent = "Reagent list sent. Number of Reagents: {0}.";
        const string _msgNoReagentsToSend = "No reagent to send.";
        #endregion

        private int _reagentListCRC;

        public ReagentListState(DMtoMeterConnectorContext context) : base(context)
        {        
        }

        public override void Enter(IDataExchangeMgr exchangeMgr)
        {
            _Execute(() =>
            {
                // The same message ID goes out with the list and is reused as
                // TopicRequestMessageID in the end-of-topic message, which ties the two together.
                string messageID = ConnectorContext.GetNextMessageID().ToString();
                // No reply is awaited when nothing was sent.
                if (_SendReagentList(messageID, exchangeMgr))
                {
                    _ReceiveReagentListAck(messageID);
                }
            });
        }

        private bool  _SendReagentList(string messageID, IDataExchangeMgr exchangeMgr)
        {
            string xml = string.Empty;
            // The list is always requested in full; this state has no incremental path.
            var reagentDTO = exchangeMgr.GetReagentLotList(true, ConnectorContext.DeviceContext);
            // A null result, or a result with no inserts and no deletes, returns false after
            // logging that there is nothing to send.
            if (null == reagentDTO)
            {
                _Log(_rglLstTopicCode, _msgNoReagentsToSend, false);
                return false;
            }
            if (reagentDTO.InsertList.Count == 0 && reagentDTO.DeleteList.Count == 0)
            {
                _Log(_rglLstTopicCode, _msgNoReagentsToSend, false);
                return false;
            }
            _reagentListCRC = reagentDTO.CRC;
            xml = POCT1Translator.FullReagentListToXml(messageID, reagentDTO);
            _SendMsg(xml);

            string logmsg = _GetReagentListLogMessage(reagentDTO);
            _Log("RGL.R01", logmsg, false);
            return true;
        }

        private void _ReceiveReagentListAck(string messageID)
        {
            string xml = _ReceiveMsg();
            string errMessage = string.Empty;
            ErrorDetailCode errCode = 0;
            object dto = POCT1Translator.ParseMessage(xml, ConnectorContext.ConnectorLogger, ref errMessage, ref errCode);
            // An acknowledgment of either kind gets an end-of-topic message, but only an accepted
            // one records LotListUpdateTime. A reply that is neither an acknowledgment nor a
            // terminate request leads to nothing further being sent.
            if (dto is AcknowledgeDTO)
            {
                if (((AcknowledgeDTO)dto).IsAccepted)
                {
                    MeterDataExchangeMgr.UpdateUploadEventDTT(ConnectorContext.DeviceContext,
                        "LotListUpdateTime", out errMessage);
                }
                _Log("ACK.R01", ((AcknowledgeDTO)dto).IsAccepted ? _msgAckReceived : _msgNakReceived, false);
                // UpdateTime is taken from Status.ReagentLotListUpdateDTT as it stands, because
                // this state does not set it.
                _SendMsg(POCT1Translator.EndofTopicToXml(new TopicEndDTO()
                {
                    MessageID = ConnectorContext.GetNextMessageID().ToString(),
                    TopicRequestMessageID = messageID,
                    Topic = "RGL",
                    UpdateTime = ConnectorContext.DeviceContext.Status.ReagentLotListUpdateDTT,
                    TorrelixCRC = _reagentListCRC
                }));
                string logmsg = string.Format(_msgEOTSent, "RGL");
                _Log("EOT.R01", logmsg, false);
            }

            if(dto is TerminateDTO)
            {
                var logmsg = string.Format(_msgENDReceived, ((TerminateDTO)dto).Reason);
                _Log("END.R01", logmsg, false);
                _SendAck(((TerminateDTO)dto).MessageID);
                _ThrowTerminateException((TerminateDTO)dto);
            }
        }
        /// <summary>
        /// Counts only inserts, with null counting as 0, and lists lot numbers only in verbose mode
        /// when there is at least one lot.
        /// </summary>
        private string _GetReagentListLogMessage(Framework.ReagentDownloadOutputDTO reagentDTO)
        {
            int reagentCount = reagentDTO.InsertList == null ? 0 : reagentDTO.InsertList.Count;
            string logMsg = string.Format(_msgReagentListSent, reagentCount);
            if (ConnectorContext.LoggerConfigDO.Verbose && reagentCount > 0)
            {
                string strReagentLotList = _msgNewLineIndent;
                int currentPos = 0;
                foreach (Framework.ReagentInputDTO reagentDTO2 in reagentDTO.InsertList)
                {
                    currentPos++;
                    strReagentLotList += reagentDTO2.LotNum;
                    strReagentLotList += _FormatVerboseLogMessage(currentPos, reagentDTO.InsertList.Count);
                }
                logMsg += strReagentLotList;
            }
            return logMsg;
        }
    }
}
