/*
 * Bridges a protocol connector, created by type name from configuration, to the rest of the
 * system. Initialize creates the connector, subscribes to its four events and initializes it, and
 * Uninitialize reverses that. Connect and Disconnect throw until Initialize has run, and they also
 * record the HIS link state in InformationSysMgr. Received messages are dispatched by runtime type
 * name: acknowledgements become status notifications, test records become order or ADT saves
 * through PatientMgr, and query responses or commands go to the query handlers. ADT updates are
 * answered with an AA or AE acknowledgement sent back through the connector. Status changes and
 * send results are raised as StatusISMessageDO through MessageNotification, and processing
 * failures go to WorkerThreadExceptionEvent.
 */
using Cytebex.POC.Common.InformationSysMgr;
using Cytebex.POC.DM.PatientManagement;
using System;

using Cytebex.POC.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using System.Reflection;

namespace Cytebex.POC.DM.HISConnectivity
{
    public class HISConnectivity : IISConnectivity
    {
        #region fields
        /// <summary>
        /// Holds the configuration passed to Initialize. It is null before Initialize and after
        /// Uninitialize, and Connect, Disconnect and Uninitialize test it to detect that state.
        /// </summary>
        private ConnectivityConfigDO _hisConfigDo;
        /// <summary>
        /// Created by CommonObjectFactory from the configured connector type and set back to null
        /// by Uninitialize.
        /// </summary>
        private IProtocolConnector _connector;
        #endregion

        // Events
        public event Action<BaseISMessageDO> MessageNotification;
        #region Framework.IISConnectivity interface

        // Events
        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        #endregion


        #region IISConnectivity interface
        public ConnectionStatus ConnectionStatus
        {
            get
            {
                // Reports Disconnected when no connector exists, that is before Initialize or
                // after Uninitialize.
                if (_connector == null)
                    return ConnectionStatus.Disconnected;

                return _connector.ConnectionStatus;
            }
        }

        public DeviceCondition DeviceStatus { get; set; }

        /// <summary>
        /// The ISType.
        /// </summary>
        public string InterfaceName
        {
            get { return ConfigDO.Name; }
        }

        public ConnectivityConfigDO ConfigDO
        {
            get { return _hisConfigDo; }
            set { _hisConfigDo = value; }
        }
        /// <summary>
        /// Set and intialize protocol parameters.
        /// </summary>
        /// <param name="configDo">Data Object</param>
        public void Initialize(ConnectivityConfigDO configDo)
        {
            // A null configuration throws, so no connector is created and no field is changed.
            if (configDo != null)
            {
                _hisConfigDo = configDo;
                TraceLog.LogInfo("HISConnectivity", "Initialize HIS Connector. Type: " + _hisConfigDo.ConnectorType);

                // The connector is created from the type name in the configuration. The explicit
                // cast throws if the created object does not implement IProtocolConnector.
                _connector = (IProtocolConnector)CommonObjectFactory.CreateObject(_hisConfigDo.ConnectorType);

                //register the listen event
                _connector.ReceivedMessageEvent += _OnReceivedMessageEvent;
                _connector.StatusChangedEvent += _OnStatusChangedEvent;
                _connector.MessageSentEvent += _OnMessageSentEvent;
                _connector.WorkerThreadExceptionEvent += _OnWorkerThreadExceptionEvent;

                // The connector's own settings take the Debug flag from the outer configuration
                // before they are handed to it.
                _hisConfigDo.ConnectorDO.Debug = _hisConfigDo.Debug;
                // Called only after all four handlers are attached, so any event the connector
                // raises from here on reaches this class.
                _connector.Initialize(_hisConfigDo.ConnectorDO);
            }
            else
                throw new Exception("configDo is not type of ConnectivityConfigDO");
        }

        /// <summary>
        /// Unintialize and close communication.
        /// </summary>
        public void Uninitialize()
        {
            // Does nothing when not initialized, so a second call has no effect.
            if (_hisConfigDo != null)
            {
                TraceLog.LogInfo("HISConnectivity", "Uninitialize HIS Connector. Type: " + _hisConfigDo.ConnectorType);

                // The connector is shut down before its handlers are detached, so events it raises
                // while closing are still handled here.
                _connector.Uninitialize();
                //unregister the listen event
                _connector.ReceivedMessageEvent -= _OnReceivedMessageEvent;
                _connector.StatusChangedEvent -= _OnStatusChangedEvent;
                _connector.MessageSentEvent -= _OnMessageSentEvent;
                _connector.WorkerThreadExceptionEvent -= _OnWorkerThreadExceptionEvent;
                // Clearing both fields returns the object to the uninitialized state.
                // ConnectionStatus then reports Disconnected and Connect throws until Initialize
                // is called again.
                _connector = null;
                _hisConfigDo = null;
            }
        }
        public bool Connect()
        {
            // The shared status is reset to Disconnected first. A failed or throwing attempt,
            // including the uninitialized case, therefore leaves HIS shown as disconnected.
            InformationSysMgr.Instance.SetConnectionStatus("HIS", ConnectionStatus.Disconnected);

            if (_hisConfigDo == null)
                throw new Exception("HISConnectivity has not been initialized.");

            TraceLog.LogInfo("HISConnectivity", "Connect to HIS Connector. Type: " + _hisConfigDo.ConnectorType);

            bool ret = _connector.Connect();
            // Only a successful connect marks HIS as Connected; on false the earlier Disconnected
            // status stands.
            if (ret)
            {
                InformationSysMgr.Instance.SetConnectionStatus("HIS", ConnectionStatus.Connected);
            }

            return ret;
        }

        public void Disconnect()
        {
            if (_hisConfigDo == null)
                throw new Exception("HISConnectivity has not been initialized.");

            TraceLog.LogInfo("HISConnectivity", "Disconnect from HIS Connector. Type: " + _hisConfigDo.ConnectorType);

            _connector.Disconnect();
            // Like the receive and status-change handlers, this updates the shared HIS status and
            // then calls SendEmail_HIS.
            InformationSysMgr.Instance.SetConnectionStatus("HIS", ConnectionStatus.Disconnected);
            InformationSysMgr.Instance.SendEmail_HIS();
        }

        public void Send(BaseISMessageDO messageDo)
        {
            // A null message is ignored without logging.
            if (messageDo != null)
            {
                TraceLog.LogInfo("HISConnectivity", "Send message to HIS Connector. Type: " + _hisConfigDo.ConnectorType);
                _Send(messageDo);
            }
        }
        #endregion

        #region private operations
        /// <summary>
        /// Common outgoing path for Send and for the acknowledgements built by _SendAckOrNakToHIS.
        /// </summary>
        private void _Send(BaseISMessageDO messageDo)
        {
            _connector.SendMessage(messageDo);
        }
        /// <summary>
        /// received message from Connector.
        /// </summary>
        /// <param name="message"></param>
        private void _OnReceivedMessageEvent(object message)
        {
            // Records the step in progress for the error report in the catch block. It stays
            // Notify for the default case.
            var action = "Notify";
            // Any received message counts as evidence that the link is up, so the shared status is
            // set to Connected before the message is processed.
            InformationSysMgr.Instance.SetConnectionStatus("HIS", ConnectionStatus.Connected);
            InformationSysMgr.Instance.SendEmail_HIS();

            try
            {
                // Dispatch compares the exact runtime type name, so a subclass of one of these
                // types falls to the default case.
                switch (message.GetType().Name)
                {
                    case "ORIAckDO":
                    {
                        TraceLog.LogInfo("HISConnectivity", "Convert the ORIAckDO to a status message");
                        action = "Convert";
                        //Convert the ORIAckDO to a status message to send to Manager.
                        var oRIAck = message as ORIAckDO;
                        if (oRIAck == null)
                        {
                            return;
                        }
                        // Type codes AA and CA map to Information and every other code maps to
                        // Error. The acknowledged control id is carried as MessageId.
                        var statusMsg = new StatusISMessageDO
                        {
                            ISType = InterfaceName,
                            Protocol = _hisConfigDo.ConnectorName,
                            StatusType = StatusTypeCode.MessageStatus,
                            ErrorType = oRIAck.TypeCode == "AA" || oRIAck.TypeCode == "CA"
                                        ? ErrorTypeCode.Information
                                        : ErrorTypeCode.Error,
                            Description = oRIAck.LISMessage,
                            MessageId = oRIAck.AckControlID
                        };

                        _OnMessageNotification(statusMsg);
                        break;
                    }
                    // Both update cases discard the returned object; only the saves they perform
                    // matter.
                    case "TestRecordISMessageDO":
                        action = "Update";
                        _ProcessTestRecordISMessageDO(message);
                        break;
                    case "QueryResponseISMessageDO":
                        action = "Update";
                        _ProcessQueryResponseISMessageDO(message);
                        break;
                    case "QueryISMessageDO":
                        action = "Convert";
                        // The object returned by _ProcessQueryCommand is discarded here.
                        _ProcessQueryCommand(message);
                        break;
                    default:
                        // Any other type is forwarded unchanged. The cast throws for objects that
                        // are not BaseISMessageDO, and the catch below reports that.
                        _OnMessageNotification((BaseISMessageDO)message);
                        break;
                }
            }
            catch (Exception ex)
            {
                TraceLog.LogException("HIS Connectivity", ex);
                // The exception is always logged but reported only when WorkerThreadExceptionEvent
                // has a subscriber. Otherwise it goes no further than the log.
                if (WorkerThreadExceptionEvent != null)
                {
                    ConnectivityErrorInfo connectivityEx;
                    // A DALException supplies its own code, text and action. Any other exception
                    // is wrapped with the fixed code LNEX_10206, the received type name and the
                    // action reached in the switch.
                    DALException dalEx = ex as DALException;
                    if (dalEx == null)
                    {
                        connectivityEx = new ConnectivityErrorInfo
                        {
                            ErrorCode = "LNEX_10206",
                            Message = "HIS Connectivity failed to process the received message: ",
                            Message1 = message == null ? string.Empty : message.GetType().Name,
                            ActionMessage = action,
                            InnerException = ex

                        };
                    }
                    else
                    {
                        connectivityEx = new ConnectivityErrorInfo
                        {
                            ErrorCode = dalEx.ErrorCode,
                            Message = dalEx.Message,
                            Message1 = dalEx.StringRepresentation,
                            ActionMessage = dalEx.Action,
                            InnerException = dalEx.InnerException
                        };
                    }

                    WorkerThreadExceptionEvent(connectivityEx);
                }
            }
        }


        /// <summary>
        /// Parses the command's UserData XML into an ISQueryCommand. A MessageType parameter of
        /// QBPQ21 yields the message built by _PackQueryMessage; otherwise the result is a
        /// QueryISMessageDO carrying the command's data type and id list. It returns null when msg
        /// is not a CommandMessageDO.
        /// </summary>
        private BaseISMessageDO _ProcessQueryCommand(object msg)
        {
            TraceLog.LogInfo("HISConnectivity", "Process Query Command from HIS Connector");

            var commandMsg = msg as CommandMessageDO;
            QueryISMessageDO queryMsg = null;
            if (commandMsg != null)
            {
                var hisQueryCommand = CommonXmlSerializer.SerializeFromString<ISQueryCommand>(commandMsg.UserData);
                if (hisQueryCommand.Parameters.ContainsKey("MessageType"))
                {
                    // The cast requires the parameter to be stored as a string and throws
                    // InvalidCastException for any other non-null type.
                    string messageTypeStr = (string)hisQueryCommand.Parameters["MessageType"];
                    if (messageTypeStr.Equals("QBPQ21"))
                    {
                        return _PackQueryMessage(hisQueryCommand, "QBPQ21");
                    }
                }

                queryMsg = new QueryISMessageDO
                {
                    DataType = hisQueryCommand.DataType,
                    IdList = hisQueryCommand.IdList
                };

                
            }

            return queryMsg;
        }

        /// <summary>
        /// Builds a message whose only content is a patient, with the QueryMRN parameter as medical
        /// record id (left unset when absent), plus the given message type.
        /// </summary>
        private TestRecordISMessageDO _PackQueryMessage(ISQueryCommand queryMessageCommand, string messageType)
        {
            TestRecordISMessageDO testRecordISMessageDO = new TestRecordISMessageDO();
            PatientDO patient = new PatientDO();
            if (queryMessageCommand.Parameters.ContainsKey("QueryMRN"))
            {
                patient.MedicalRecordID = (string)queryMessageCommand.Parameters["QueryMRN"];
            }

            TestRecordDO testRecordDO = new TestRecordDO();
            testRecordDO.Patient = patient;
            testRecordISMessageDO.TestResult = testRecordDO;
            testRecordISMessageDO.MessageType = messageType;

            return testRecordISMessageDO;
        }

        private object _ProcessTestRecordISMessageDO(object msg)
        {
            TestRecordISMessageDO testRecordISMessage = msg as TestRecordISMessageDO;
            object result = null;
            if (testRecordISMessage != null)
            {
                // ORM messages are saved as orders. Every other message type, including null, is
                // treated as an ADT update.
                if (testRecordISMessage.MessageType == "ORM")
                {
                    result = this._UpdateOrder(testRecordISMessage);
                }
                else 
                {
                    result = this._UpdatePatientADT(testRecordISMessage);
                }
            }

            return result;
        }

        private object _ProcessQueryResponseISMessageDO(object msg)
        {
            TraceLog.LogInfo("HISConnectivity", "Process Query Response from HIS Connector");
            TestRecordISMessageDO testRecordISMessage = msg as TestRecordISMessageDO;

            QueryResponseISMessageDO queryResponseISMessageDO = msg as QueryResponseISMessageDO;
            // Only RSPK21 responses are saved. For any other message the method returns msg cast
            // as TestRecordISMessageDO, or null if it is not one.
            if (queryResponseISMessageDO is QueryResponseISMessageDO && queryResponseISMessageDO.MessageType == "RSPK21")
            {
                return _UpdatePatientDemographicsQuery(queryResponseISMessageDO);
            }
            return testRecordISMessage;
        }

        private object _UpdatePatientDemographicsQuery(BaseISMessageDO isMessage)
        {
            QueryResponseISMessageDO testRecordISMessageDO = isMessage as QueryResponseISMessageDO;
            if (testRecordISMessageDO != null)
            {
                // The patient inside the response's record is saved through a new PatientMgr.
                PatientDO patDemogInfo = testRecordISMessageDO.record.Patient;

                PatientMgr patientMgr = new PatientMgr();

                patientMgr.SavePatientDemographics(patDemogInfo);
            }

            TraceLog.LogInfo("HISConnectivity", "UpdatePatientDemographicsQuery: Result received from Communicator");

            return testRecordISMessageDO;
        }

        private object _UpdateOrder(BaseISMessageDO isMessage)
        {
            TestRecordISMessageDO testRecordISMessage = isMessage as TestRecordISMessageDO;
            if (testRecordISMessage != null)
            {
                TestRecordDO testRecord = testRecordISMessage.TestResult;
                PatientADTDO patientADTInfo = testRecordISMessage.Adt;

                PatientMgr patientMgr = new PatientMgr();
                // Saves the test record together with the ADT data carried in the same message.
                patientMgr.SaveOrder(testRecord, patientADTInfo);
            }

            return testRecordISMessage;
        }

        private object _UpdatePatientADT(BaseISMessageDO isMessage)
        {
            TestRecordISMessageDO testRecordISMessage = isMessage as TestRecordISMessageDO;
            if (testRecordISMessage != null)
            {
                PatientADTDO patientADTInfo = testRecordISMessage.Adt;

                // Escape sequences are replaced in the top-level string properties first. Address
                // and Physician are then converted separately, because the conversion only touches
                // string properties of the object it is given.
                patientADTInfo = this._ConvertEscapeSeqChar2SpecialChar<PatientADTDO>(patientADTInfo);

                if (patientADTInfo.Address != null)
                {
                    patientADTInfo.Address = this._ConvertEscapeSeqChar2SpecialChar<AddressDO>(patientADTInfo.Address);
                }

                if (patientADTInfo.Physician != null)
                {
                    patientADTInfo.Physician = this._ConvertEscapeSeqChar2SpecialChar<PhysicianDO>(patientADTInfo.Physician);
                }


                PatientMgr patientMgr = new PatientMgr();
                string nakMsg = string.Empty;
                // nakMsg starts empty and is passed by reference. If it is still empty after the
                // call, the reply is an AA acknowledgement; a non-empty value gives an AE carrying
                // that text.
                patientMgr.UpdatePatientADTInfo(patientADTInfo, ref nakMsg);

                // The acknowledgement uses the ADT message type as trigger event and the message's
                // UniqueID as control id. It is sent before the ADT log entry is written.
                _SendAckOrNakToHIS(nakMsg, patientADTInfo.MsgType, testRecordISMessage.UniqueID);

                // A log message already set on the ADT object takes precedence. Otherwise the ADT
                // data is logged together with the NAK text.
                if (!string.IsNullOrEmpty(patientADTInfo.LogMsg))
                {
                    PatientADTLog.LogInfo(patientADTInfo.LogMsg);
                }
                else
                {
                    PatientADTLog.LogInfo(patientADTInfo, nakMsg);
                }
            }

            return testRecordISMessage;
        }

        /// <summary>
        /// Reflects over the public properties of the compile-time type T and rewrites, in place,
        /// each writable non-null string through TestCommonUtils.ReplaceEscapeChar, then returns
        /// the same object. For example, when T is PhysicianDO, a property declared only on a
        /// subclass of PhysicianDO is skipped.
        /// </summary>
        private T _ConvertEscapeSeqChar2SpecialChar<T>(T inputObj) where T: BaseDO
        {
            PropertyInfo[] properties = typeof(T).GetProperties();
            foreach (PropertyInfo propertyInfo in properties)
            {
                if (propertyInfo.PropertyType == typeof(string) && propertyInfo.CanWrite)
                {
                    Object origiStr = propertyInfo.GetValue(inputObj, null);
                    if (origiStr != null)
                    {
                        string converStr = origiStr.ToString();
                        converStr = TestCommonUtils.ReplaceEscapeChar(converStr);
                        propertyInfo.SetValue(inputObj, converStr);
                    }
                }
            }
            return inputObj;
        }

        private void _SendAckOrNakToHIS(string nakMsg, string triggerEvent, string messageId)
        {
            // ReceivedDateTime is the current local time formatted by the HL7 message validator.
            ORIAckDO ackMsgToSend = new ORIAckDO
            {
                MessageType = "ACK",
                TriggerEvent = triggerEvent,
                MessageStructure = "ACK",
                AckControlID = messageId,
                ReceivedDateTime = Common.ProtocolConnectors.HL7ProtocolConnector.HL7MessageValidator.ConvertDateToString(DateTimeOffset.Now)
            };

            // A null or empty nakMsg gives type code AA; otherwise the code is AE and the error
            // text goes into LISMessage.
            if (string.IsNullOrEmpty(nakMsg))
            {
                //send Ack
                ackMsgToSend.TypeCode = ORIAckTypeCode.AA.ToString();
            }
            else
            {
                //send NAK
                ackMsgToSend.TypeCode = ORIAckTypeCode.AE.ToString();
                ackMsgToSend.LISMessage = nakMsg; //error message

            }

            _Send(ackMsgToSend);
        }

        private void _OnStatusChangedEvent(ConnectionStatus status)
        {
            // Any status other than Connected is written to the trace as Disconnected. The
            // description and the shared status still carry the actual value.
            string message = "Received StatusChanged event from HIS connector. Status=" +
                                (status == ConnectionStatus.Connected ? "Connected" : "Disconnected");
            TraceLog.LogInfo("HISConnectivity", message);

            var statusMsg = new StatusISMessageDO
            {
                ISType = InterfaceName,
                StatusType = StatusTypeCode.MessageStatus,
                Description = string.Format("Connectivity Status Changed to {0}", status),
                ErrorType = ErrorTypeCode.MachineOffline
            };

            InformationSysMgr.Instance.SetConnectionStatus("HIS", status);
            InformationSysMgr.Instance.SendEmail_HIS();

            // Logs null ADT data with the text HIS: plus the status, for example HIS:Connected.
            PatientADTLog.LogInfo(null, string.Concat("HIS:", status));
            _OnMessageNotification(statusMsg);
        }

        /// <summary>
        /// message send.
        /// </summary>
        /// <param name="message"></param>
        private void _OnMessageSentEvent(string message)
        {
            // The text is read as id^result, where result must equal true.ToString(), that is
            // "True". For example, A1^True means success, A1^False or A1^true means failure, and a
            // bare A1 also counts as success.
            string[] informations = message.Split('^');
            string messageId = informations[0];
            bool result = true;
            if (informations.Length > 1)
                result = informations[1] == result.ToString();

            TraceLog.LogInfo("HISConnectivity", "Received MesssageSend event from HIS connector. MessageID=" + messageId);

            var statusMsg = new StatusISMessageDO
            {
                ISType = InterfaceName,
                StatusType = StatusTypeCode.MessageStatus,
                ErrorType = result ? ErrorTypeCode.Information : ErrorTypeCode.Error,
                Description = result ? "Message Sent" : "Host failed to response",
                MessageId = messageId
            };

            _OnMessageNotification(statusMsg);
        }

        private void _OnWorkerThreadExceptionEvent(ConnectivityErrorInfo obj)
        {
            // Forwards connector errors unchanged; they are dropped when there is no subscriber.
            if (WorkerThreadExceptionEvent != null)
            {
                WorkerThreadExceptionEvent(obj);
            }
        }

        private void _OnMessageNotification(BaseISMessageDO data)
        {
            // Raised only when there is a subscriber, so notifications without listeners are
            // dropped.
            if (MessageNotification != null)
            {
                MessageNotification(data);
            }
        }
        #endregion

    }
}
