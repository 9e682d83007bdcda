/*
 * Asks the analyzer for its device events and stores them. Enter sends a REQ with the RDEV code,
 * then reads messages in a loop. Each event message's events are saved through exchangeMgr and
 * answered with an ACK, or with a NAK and a device alert when saving fails. The first non-event
 * message ends the loop. Events from all messages feed DeviceEventCodeList, and a terminate
 * message is acknowledged and then raised as a TerminateException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;


namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class DeviceEventsState : BaseState
    {
        #region [Constance]

        private const string REQUEST_DEVICE_EVENTS_CODE = "RDEV";

        private const string _msgSendReqEvent = "Request device events sent. Code: {0}.";
        private const string _msgEventsReceived = "Device events received. Number of events: {0}.";

        #endregion

        #region [Constructors]
        public DeviceEventsState(DMtoMeterConnectorContext context) : base(context) { }


        #endregion // [Constructors]

        #region [Member]

        /// <summary>
        /// This value is got by calling Enter() method.
        /// </summary>
        private List<string> _DeviceEventCodeList;
        /// <summary>
        /// Event types of every event received during the last Enter, in arrival order; null until
        /// Enter gets past its receive loop.
        /// </summary>
        public List<string> DeviceEventCodeList
        {
            get { return _DeviceEventCodeList; }
            set { _DeviceEventCodeList = value; }
        }
        #endregion // [Member]

        #region [methods]
        public override void Enter(IDataExchangeMgr exchangeMgr)
        {
            _Execute(delegate
            { 
                //Send request
                RequestDTO xmlPack = new RequestDTO()
                {
                    RequestCode = REQUEST_DEVICE_EVENTS_CODE,
                    MessageID = ConnectorContext.GetNextMessageID().ToString()
                };

                // The request goes out before any read; each event message received afterwards
                // gets its own ACK or NAK inside the loop.
                _SendMsg(POCT1Translator.RequestToXml(xmlPack));
                _Log(POCT1MessageDefinitions.REQUEST_MESSAGE_NAME, string.Format(_msgSendReqEvent, REQUEST_DEVICE_EVENTS_CODE));

                //Receive message
                List<Cytebex.POC.Framework.DeviceEventDTO> eventList = new List<Cytebex.POC.Framework.DeviceEventDTO>();
                Object xmlObj = null;


                // Reading repeats while the parsed object is a list of device events; the first
                // other message type, such as end of topic, escape or terminate, ends the loop.
                do
                {
                    _receivedXml = _ReceiveMsg();
                    MessageHeaderDTO headerDTO = POCT1Translator.GetMessageHeader(_receivedXml);

                    string errorNote = string.Empty;
                    ErrorDetailCode errorDetail = ErrorDetailCode.InvalidDataMissed;
                    xmlObj = POCT1Translator.ParseMessage(_receivedXml, ConnectorContext.ConnectorLogger, ref errorNote, ref errorDetail);
                    // A message that cannot be parsed is rejected with a NAK and ends the whole
                    // exchange through the thrown exception.
                    if (xmlObj == null)
                    {
                        string strErrorDetail = string.Format("{0} {1}", ((int)errorDetail).ToString(), errorDetail.ToString());
                        _SendNAck(headerDTO.MessageID, errorNote, errorDetail);
                        throw new Exception(errorNote);
                    }

                    if (headerDTO.MessageType == POCT1MessageDefinitions.EVENT_MESSAGE_NAME)
                    {
                        List<Cytebex.POC.Framework.DeviceEventDTO> list = xmlObj as List<Cytebex.POC.Framework.DeviceEventDTO>;
                        // eventList accumulates across messages, so the count logged next is a
                        // running total: event messages with 3 and then 2 events log 3 and then 5,
                        // while only the current message's events are saved.
                        eventList.AddRange(list);
                        if (eventList != null)
                        {
                            string strMsg = _GetDeviceEventListLogMessage(eventList);
                            _Log(POCT1MessageDefinitions.EVENT_MESSAGE_NAME, strMsg);

                            // save device events
                            string operationMsg = string.Empty;
                            // The ACK is sent only after the events are saved; a failed save
                            // raises a device alert and answers with a NAK carrying the save's
                            // message.
                            if (exchangeMgr.SaveDeviceEvents(ConnectorContext.DeviceContext, list, out operationMsg))
                            {
                                _SendAck(headerDTO.MessageID);
                            }
                            else
                            {
                                _Log(POCT1MessageDefinitions.EVENT_MESSAGE_NAME, errorNote, true);

                                string strErrorDetail = string.Format("{0} {1}", ((int)errorDetail).ToString(), errorDetail.ToString());
                                DMNotify.CreateDeviceAlert(ConnectorContext, errorNote, DeviceAlertSubtype.EVS_MSG_ERR, strErrorDetail);

                                // The assignment inside the argument sets errorDetail to
                                // DBOperationFailed and passes that value, so the NAK and its log
                                // line carry that code.
                                _SendNAck(
                                    headerDTO.MessageID, 
                                    operationMsg, 
                                    errorDetail = Cytebex.POC.Framework.DMLMessage.ErrorDetailCode.DBOperationFailed);
                            }
                        }
                    }
                } while (xmlObj is List<Cytebex.POC.Framework.DeviceEventDTO> || xmlObj == null);


                // Built from the events gathered across all messages; stays an empty list when no
                // event message arrived.
                DeviceEventCodeList = _GetEventCodeList(eventList);
                if (xmlObj is TopicEndDTO)
                {
                    string msg = string.Format(_msgEOTReceived, (xmlObj as TopicEndDTO).Topic);
                    _Log(POCT1MessageDefinitions.END_OF_TOPIC_MESSAGE_NAME, msg);
                }
                else if (xmlObj is EscapeDTO)
                {
                    string msg = string.Format(_msgEscapeReceived, (xmlObj as EscapeDTO).Detail);
                    _Log(POCT1MessageDefinitions.ESCAPE_MESSAGE_NAME, msg);
                }
                else if (xmlObj is TerminateDTO)
                {
                    TerminateDTO terminateDTO = xmlObj as TerminateDTO;
                    string msg = string.Format(_msgENDReceived, terminateDTO.Reason);
                    _Log(POCT1MessageDefinitions.TERMINATION_MESSAGE_NAME, msg);

                    // The terminate message is acknowledged before the TerminateException is
                    // raised, so the analyzer gets its reply even though the exchange then stops.
                    _SendAck(terminateDTO.MessageID);

                    _ThrowTerminateException(terminateDTO);
                }
            } );
        }

        /// <summary>
        /// One entry per event, in order and with duplicates kept; an empty input gives an empty
        /// list.
        /// </summary>
        private List<string> _GetEventCodeList(List<Cytebex.POC.Framework.DeviceEventDTO> eventList)
        {
            List<string> result = new List<string>();

            foreach (var item in eventList)
            {
                result.Add(item.EventType);
            }

            return result;
        }

        /// <summary>
        /// In verbose mode, the raw XML of the last received message is appended on a new line
        /// after the count.
        /// </summary>
        private string _GetDeviceEventListLogMessage(List<Cytebex.POC.Framework.DeviceEventDTO> eventList)
        {
            string result = string.Format(_msgEventsReceived, eventList.Count);
            if (ConnectorContext.LoggerConfigDO.Verbose)
            {
                result += _msgNewLine;
                result += _receivedXml;
            }
            return result;
        }
        #endregion // [methods]
    }
}
