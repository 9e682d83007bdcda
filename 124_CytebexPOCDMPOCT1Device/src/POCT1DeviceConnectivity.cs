/*
 * Connects one POCT1 point-of-care device to the data manager. Initialize loads the matching
 * DeviceDO record, creates the protocol connector named in the config, and subscribes to the
 * connector's events. Each received message is unwrapped by the mapper, routed by runtime type
 * name to a handler that stores results, QC data or event logs, and then answered with an ACK or
 * NAK. Connection status changes are saved onto the device record. When the connector asks for
 * list data, patient and operator update lists are built and sent one at a time, and the second
 * goes out only after the first is acknowledged. Initialize must run before Connect, SendMessage
 * or any connector event.
 */
using Cytebex.POC.DM.DataDownload;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework.DMLMessage;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Diagnostics;
using System.Linq;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.POCT1Device
{
    using Cytebex.POC.Common.POCT1Connectors;

    public class POCT1DeviceConnectivity : IDeviceConnectivity
    {
        /// <summary>
        /// Created in Initialize from the config's TypeName. It is null before Initialize and after
        /// Uninitialize, and ConnectivityStatus then reports Disconnected.
        /// </summary>
        private IPOCT1ProtocolConnector _connector;
        private POCT1DeviceConnectivityDO _ConnectivityInfo;
        private DeviceDO _deviceDO;
        /// <summary>
        /// Patient list waiting to be sent or acknowledged. A non-null value marks the step the
        /// acknowledgement chain is on.
        /// </summary>
        private PatientsDMLDO _patientsDmlDO;
        /// <summary>
        /// Operator list waiting to be sent or acknowledged. It is sent after the patient list, or
        /// on its own when there is no patient list.
        /// </summary>
        private OperatorsDMLDO _operatorsDmlDO;
        private ISAndDMLMapper _messageMapper = null;
        private delegate void ProcessMessageDelegate(BaseISMessageDO msg);
        /// <summary>
        /// Maps the Type.Name of an unwrapped message to its handler. It is filled in Initialize
        /// and cleared in Uninitialize.
        /// </summary>
        Dictionary<string, ProcessMessageDelegate> _callbackList = null;
        #region IDeviceConnectivity Members
        public event Action<BaseISMessageDO> MessageNotification;
        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;
        public event Action<BaseISMessageDO> HelloMessageReceivedEvent;
     
        public DeviceConnectivityDO ConnectivityDO
        {
            get { return _ConnectivityInfo; }
        }

        public ConnectionStatus ConnectivityStatus
        {
            get 
            {
                if (_connector != null)
                {
                    return _connector.ConnectionStatus;
                }
                // A missing connector counts as disconnected, so status can be read before
                // Initialize and after Uninitialize.
                return ConnectionStatus.Disconnected;
            }
        }
        public IProtocolConnector Connector
        {
            get { return _connector; }
        }
        public DeviceDO DeviceDO
        {
            get { return _deviceDO; }
            set { _deviceDO = value; }
        }
        public void Initialize(DeviceConnectivityDO connectivityDO)
        {
            TraceLog.LogInfo("POCT1DeviceConnectivity", "Initialize Connector for POCT1 device: " + _deviceDO.ComputerName);
            // Throws InvalidCastException unless the caller passes a POCT1DeviceConnectivityDO.
            _ConnectivityInfo = (POCT1DeviceConnectivityDO)connectivityDO;
            // The device must match on both Name and SerialID. FirstOrDefault yields null when no
            // record matches. OverwriteChanges reloads stored values over any cached entity.
            _deviceDO = DataAccessor.GetInstance()
                                    .LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                                    .Where(c => c.Name.Equals(connectivityDO.Name) && c.SerialID.Equals(connectivityDO.SerialNo))
                                    .FirstOrDefault();
            _connector = (IPOCT1ProtocolConnector)CommonObjectFactory.CreateObject(connectivityDO.ConnectorConfigDO.TypeName);
            ((POCT1ConnectorConfigDO)connectivityDO.ConnectorConfigDO).RemoteHostName = connectivityDO.HostName;
            ((POCT1ConnectorConfigDO)connectivityDO.ConnectorConfigDO).RemotePort = connectivityDO.Port;
            _connector.Initialize(connectivityDO.ConnectorConfigDO);
            // Keys must equal the exact Type.Name of the unwrapped message. A message whose type
            // is missing here is only forwarded through MessageNotification and gets no ACK or
            // NAK.
            _callbackList = new Dictionary<string, ProcessMessageDelegate>();
            _callbackList.Add("TestRecordsISMessageDO", _ProcessTestResults);
            _callbackList.Add("QCRecordsISMessageDO", _processQCTestResults);
            _callbackList.Add("EventsISMessageDO", _ProcessOperationLog);
            _callbackList.Add("HelloDMLDO", _ProcessHelloMessage);
            _callbackList.Add("DeviceStatusDMLDO", _ProcessDeviceStatusMessage);
            // These are the same four handlers that Uninitialize detaches.
            _connector.ReceivedMessageEvent += _connector_ReceivedMessageEvent;
            _connector.StatusChangedEvent += _connector_StatusChangedEvent;
            _connector.MessageAcknowledged += _connector_MessageAcknowledged;
            _connector.RequestUpdateListData += _connector_RequestUpdateListData;
            _messageMapper = new ISAndDMLMapper();
        }
        public void Uninitialize()
        {
            if (_connector != null)
            {
                TraceLog.LogInfo("POCT1DeviceConnectivity", "Uninitialize Connector for POCT1 device: " + _deviceDO.ComputerName);
                _connector.ReceivedMessageEvent -= _connector_ReceivedMessageEvent;
                _connector.StatusChangedEvent -= _connector_StatusChangedEvent;
                _connector.MessageAcknowledged -= _connector_MessageAcknowledged;
                _connector.RequestUpdateListData -= _connector_RequestUpdateListData;
                _connector.Uninitialize();
                _connector = null;
                // The mapper is cleared only when a connector existed. The callback list is
                // cleared independently.
                _messageMapper = null;
            }
            if (_callbackList != null)
            {
                _callbackList.Clear();
                _callbackList = null;
            }
        }
        public void Connect()
        {
            TraceLog.LogInfo("POCT1DeviceConnectivity", " Connect to POCT1 device: " + _deviceDO.ComputerName);
            _connector.Connect();
        }
        public void Disconnect()
        {
            TraceLog.LogInfo("POCT1DeviceConnectivity", " Disconnect from POCT1 device: " + _deviceDO.ComputerName);
            _connector.Disconnect();
            // Marks the device disconnected and saves it right away, the same way the status
            // handler does.
            _deviceDO.Connected = (byte)0;
            _deviceDO.SetState(DOState.Changed, true);
            DataAccessor.GetInstance().SaveChanges(_deviceDO);
        }
        public void SendMessage(object messageDO)
        {
            TraceLog.LogInfo("POCT1DeviceConnectivity", " SendMessage to POCT1 device: " + _deviceDO.ComputerName);
            // The mapper wraps the outgoing DO into its POCT1 form. ACK and NAK replies from
            // _SendAckNak skip this step and go straight to the connector.
            BaseISMessageDO msg = _messageMapper.WrapISMessageDO((BaseISMessageDO)messageDO);
            _connector.SendMessage(msg);
        }
        public DeviceConnectivityDO CreateConfigDO()
        {
            DeviceConnectivityDO deviceConnectivityDo = new POCT1DeviceConnectivityDO();
            deviceConnectivityDo.ConnectorConfigDO = new POCT1ConnectorConfigDO();
            deviceConnectivityDo.ConnectorConfigDO.Name = "POCT1 Synchronous";
            // Initialize passes this TypeName to CommonObjectFactory to create the connector.
            deviceConnectivityDo.ConnectorConfigDO.TypeName = "DMtoDevSynchronousConnector";
            return deviceConnectivityDo;
        }
        #endregion
        #region POCT1 Connector event handler
        void _connector_StatusChangedEvent(ConnectionStatus status)
        {
            TraceLog.LogInfo("POCT1DeviceConnectivity","Received Status Changed event from connector of POCT1 device: " 
                                                       + _deviceDO.ComputerName + " Status=" 
                                                       + ((status == ConnectionStatus.Connected) ? "Connected" : "Disconnected"));
            // Any status other than Connected is stored as 0. SetState marks the record changed so
            // SaveChanges writes it.
            if ((status == ConnectionStatus.Connected))
            {
                _deviceDO.Connected =(byte) 1;
            }
            else
            {
                _deviceDO.Connected = (byte)0;
            }
            _deviceDO.SetState(DOState.Changed, true);
            DataAccessor.GetInstance().SaveChanges(_deviceDO);
        }
        void _connector_ReceivedMessageEvent(object message)
        {
            TraceLog.LogInfo("POCT1DeviceConnectivity", "Received message from connector of POCT1 device: " + _deviceDO.ComputerName);
            // A null result from the mapper is treated as an unwrap failure. It is reported with
            // action "Unwrap", and the device receives no ACK or NAK.
            BaseISMessageDO data = _messageMapper.UnwrapISMessageDO((BaseISMessageDO)message);
            if (data != null)
            {
                _OnMessageNotification(data);
            }
            else
            {
                // The null check guards the GetType call when the connector delivered nothing.
                string msgTypeStr = message==null?"Empty message":((BaseISMessageDO)message).GetType().Name;
                string msg = "Unable to unwrap DMLDOMessage: " + msgTypeStr;
                TraceLog.LogInfo("POCT1DeviceConnectivity", msg);
                _FireWorkerThreadExceptionEvent(null, "Unwrap", new Exception(msg));
            }
        }
        void _connector_MessageAcknowledged(BaseISMessageDO message)
        {
            TraceLog.LogInfo("POCT1Device Connectivity", "Received AckDMLDO from connector of POCT1 device " + _deviceDO.ComputerName);
            // Any acknowledged message that is not an AckDMLDO is ignored.
            AckDMLDO ack = message as AckDMLDO;
            if (ack != null)
            {
                // Builds an outbound-data status report. MessageId carries the control ID of the
                // acknowledged message, so listeners can match it.
                StatusISMessageDO statusMessageDO = new StatusISMessageDO
                {
                    ISType = ConnectivityDO.Name,
                    StatusType = StatusTypeCode.OutboundData,
                    MessageId = ack.AckControlID,
                    Protocol = ConnectivityDO.ConnectorConfigDO.Name,
                };
                if (ack.TypeCode == AckTypeCode.Ack)
                {
                    statusMessageDO.ErrorType = ErrorTypeCode.Success;
                    statusMessageDO.Description = "Host Acknowledged";
                    // This is the list-update chain. When a patient list was sent, the ACK clears
                    // it and sends the operator list. When only the operator list was pending, the
                    // next ACK clears it and passes null to SendMessage.
                    if (_patientsDmlDO != null)
                    {
                        _patientsDmlDO = null;
                        if (_operatorsDmlDO != null)
                        {
                            this.SendMessage(_operatorsDmlDO);
                        }
                    }
                    else if (_operatorsDmlDO != null)
                    {
                        _operatorsDmlDO = null;
                        this.SendMessage(null);
                    }
                }
                else
                {
                    // A NAK drops both pending lists, so no further list is sent for this request.
                    statusMessageDO.ErrorType = ErrorTypeCode.Failure;
                    statusMessageDO.Description = ack.ErrorDescription;
                    if (_patientsDmlDO != null || _operatorsDmlDO != null)
                    {
                        _patientsDmlDO = null;
                        _operatorsDmlDO = null;
                    }
                }
                // The status report is raised for both ACK and NAK.
                if (MessageNotification != null)
                {
                    MessageNotification(statusMessageDO);
                }
            }
        }
        void _connector_RequestUpdateListData()
        {
            TraceLog.LogInfo("POCT1Device Connectivity", "Received RequestUpdateListData event from connector of POCT1 device " + _deviceDO.ComputerName);
            // DateTime.MinValue means no earlier patient download, so the full list is sent with
            // ReplaceAll. Otherwise only the changes between the last download and now are sent as
            // Delta.
            DateTime? lastPatientDownloadTime = DataDownloadInfoMgr.GetInstance().GetLastDownloadTime(this.DeviceDO, POCTDataTypes.Patient);
            IPatientMgr patientMgr = (IPatientMgr)CommonObjectFactory.CreateObject(ObjectNames.PatientMgr);
            // Reset so a list from an earlier request cannot be sent again.
            this._patientsDmlDO = null;
            TraceLog.LogInfo("POCT1Device Connectivity", "Build Patient update list");
            if (lastPatientDownloadTime == DateTime.MinValue)
            {
                List<PatientADTDO> patients = patientMgr.LoadPatientADT();
                // When the patient manager returns null, _patientsDmlDO stays null, and the
                // operator list is sent first instead.
                if (patients != null)
                {
                    _patientsDmlDO = (PatientsDMLDO)_messageMapper.WrapPatientMessage(patients, ListUpdateAction.ReplaceAll);
                }
            }
            else
            {
                List<PatientADTDO> patients = patientMgr.GetPatientADTS(lastPatientDownloadTime.Value, DateTime.Now);
                if (patients != null)
                {
                    _patientsDmlDO = (PatientsDMLDO)_messageMapper.WrapPatientMessage(patients, ListUpdateAction.Delta);
                }
            }
            DateTime? lastOperatorDownloadTime = DataDownloadInfoMgr.GetInstance().GetLastDownloadTime(this.DeviceDO, POCTDataTypes.Operator);
            IOperatorMgr operatorMgr = (IOperatorMgr)CommonObjectFactory.CreateObject(ObjectNames.OperatorMgr);
            TraceLog.LogInfo("POCT1Device Connectivity", "Build Operator update list");
            // The same rule applies to operators: MinValue gives all certificates for this device
            // with ReplaceAll, and otherwise the certificates changed since the last download are
            // sent as Delta.
            if (lastOperatorDownloadTime == DateTime.MinValue)
            {
                List<CertificationDO> certs = operatorMgr.GetCertificates(this.DeviceDO);
                _operatorsDmlDO = (OperatorsDMLDO)_messageMapper.WrapOperatorMessage(certs, ListUpdateAction.ReplaceAll);
            }
            else
            {
                List<CertificationDO> certs = operatorMgr.GetCertificates(this.DeviceDO, lastOperatorDownloadTime.Value, DateTime.Now);
                _operatorsDmlDO = (OperatorsDMLDO)_messageMapper.WrapOperatorMessage(certs, ListUpdateAction.Delta);
            }
            // Only one list is sent here. Any remaining list follows from
            // _connector_MessageAcknowledged once this one is ACKed.
            if (_patientsDmlDO != null)
            {
                SendMessage(_patientsDmlDO);
            }
            else
            {
                SendMessage(_operatorsDmlDO);
            }
        }
        #endregion
        #region Message Handler Methods
        void _OnMessageNotification(BaseISMessageDO data)
        {
            // The lookup uses the short type name, so types with the same name in different
            // namespaces share one handler.
            if (_callbackList.ContainsKey(data.GetType().Name))
            {
                _callbackList[data.GetType().Name](data);
            }
            // The event is raised after the handler has stored the message and sent its ACK or
            // NAK. It is raised for every unwrapped message, handled or not.
            if (MessageNotification != null)
            {
                MessageNotification(data);
            }
        }
        void _ProcessTestResults(BaseISMessageDO data)
        {
            bool bSuccess = false;
            try
            {
                TraceLog.LogInfo("POCT1Device Connectivity", "Process Test Results message from POCT1 device: " + _deviceDO.ComputerName);
                TestRecordsISMessageDO testResultList = data as TestRecordsISMessageDO;
                POCT1Device POCT1DeviceMgr = new POCT1Device();
                // Records are processed in order. An exception stops the loop and NAKs the whole
                // message, even if earlier records were already passed to ProcessData. If data is
                // not a TestRecordsISMessageDO, the null list throws here and ends in a NAK.
                foreach (TestRecordDO item in testResultList.TestResults)
                {
                    POCT1DeviceMgr.ProcessData(_deviceDO, item);
                }
                bSuccess = true;
            }
            catch(Exception ex)
            {
                TraceLog.LogException("POCT1DeviceConnectivity", ex);
                bSuccess = false;
                _FireWorkerThreadExceptionEvent(data, "Save", ex);
            }
            // Sits outside the try, so the device gets a reply carrying the message's UniqueID
            // whether processing succeeded or failed.
            _SendAckNak(bSuccess, data.UniqueID);
        }
        void _processQCTestResults(BaseISMessageDO data)
        {
            bool bSuccess = false;
            try
            {
                TraceLog.LogInfo("POCT1Device Connectivity", "Process QC Test Results message from POCT1 device: " + _deviceDO.ComputerName);
                QCRecordsISMessageDO QCResultList = data as QCRecordsISMessageDO;
                POCT1Device POCT1DeviceMgr = new POCT1Device();
                // As with test results, one failing QC record NAKs the whole message.
                foreach (QCRecordDO item in QCResultList.QCList)
                {
                    POCT1DeviceMgr.ProcessQCData(_deviceDO, item);
                }
                bSuccess = true;
            }
            catch (System.Exception ex)
            {
                TraceLog.LogException("POCT1DeviceConnectivity", ex);
                bSuccess = false;
                _FireWorkerThreadExceptionEvent(data, "Save", ex);
            }
            _SendAckNak(bSuccess, data.UniqueID);
        }
        void _ProcessOperationLog(BaseISMessageDO data)
        {
            bool bSuccess = false;
            try
            {
                TraceLog.LogInfo("POCT1Device Connectivity", "Process Events message from POCT1 device: " + _deviceDO.ComputerName);
                // A direct cast, so a message of the wrong type throws inside the try and ends in
                // a NAK.
                EventsISMessageDO logs = (EventsISMessageDO)data;
                POCT1Device POCT1DeviceMgr = new POCT1Device();
                POCT1DeviceMgr.ProcessOperationLogs(_deviceDO, logs.OperationLogList);
                bSuccess = true;
            }
            catch(Exception ex)
            {
                TraceLog.LogException("BD Connectivity", ex);
                bSuccess = false;
                _FireWorkerThreadExceptionEvent(data, "Save", ex);
            }
            _SendAckNak(bSuccess, data.UniqueID);
        }
        void _ProcessHelloMessage(BaseISMessageDO message)
        {
            bool bSuccess = false;
            HelloDMLDO hello = message as HelloDMLDO;
            if (hello != null)
            {
                TraceLog.LogInfo("POCT1Device Connectivity", "Process Hello message from POCT1 device: " + _deviceDO.ComputerName);
                // The reply is an ACK only when name, model type and serial ID all match the
                // loaded device. HelloMessageReceivedEvent is still raised for any hello, matching
                // or not.
                if (_deviceDO.Name == hello.Device.Name &&
                    _deviceDO.DeviceModel.Type == hello.Device.DeviceModel.Type &&
                    _deviceDO.SerialID == hello.Device.SerialID)
                {
                    bSuccess = true;
                }
                if (HelloMessageReceivedEvent != null)
                {
                    HelloMessageReceivedEvent(message);
                }
            }
            // A message that is not a HelloDMLDO gets a NAK.
            _SendAckNak(bSuccess, message.UniqueID);
        }
        void _ProcessDeviceStatusMessage(BaseISMessageDO message)
        {
            bool bSuccess = false;
            DeviceStatusDMLDO devStat = message as DeviceStatusDMLDO;
            if (devStat != null)
            {
                TraceLog.LogInfo("POCT1Device Connectivity", "Process Device Status message from POCT1 device: " + _deviceDO.ComputerName);
                // The status content is not stored. Any DeviceStatusDMLDO is acknowledged.
                bSuccess = true;
            }
            _SendAckNak(bSuccess, message.UniqueID);
        }
        void _SendAckNak(bool success, string messageID)
        {
            AckDMLDO ack = new AckDMLDO();
            // Echoes the received message's ID so the device can pair the reply with what it sent.
            ack.AckControlID = messageID;
            if (success)
            {
                TraceLog.LogInfo("POCT1Device Connectivity", "Send ACK to POCT1 device:" + _deviceDO.ComputerName);
                ack.TypeCode = AckTypeCode.Ack;
                ack.ErrorDetailCode = ErrorDetailCode.NoError;
                ack.ErrorDescription = SendCode.Completed.ToString();
            }
            else
            {
                TraceLog.LogInfo("POCT1Device Connectivity", "Send NAK to POCT1 device:" + _deviceDO.ComputerName);
                ack.TypeCode = AckTypeCode.Nak;
                ack.ErrorDetailCode = ErrorDetailCode.ISUnadvertisedError;
                ack.ErrorDescription = SendCode.NotCompletedError.ToString();
            }
            // Sent directly through the connector without mapper wrapping.
            _connector.SendMessage(ack);
        }
        void _FireWorkerThreadExceptionEvent(BaseISMessageDO data, string action, Exception ex)
        {
            // No error info is built when nobody is subscribed.
            if (WorkerThreadExceptionEvent != null)
            {
                ConnectivityErrorInfo errorInfo;
                DALException innerException = ex as DALException;
                // A DALException passes its own code, message, representation, action and inner
                // exception through. Any other exception gets the fixed code LNEX_10209, the
                // message type name (empty when data is null) and the given action.
                if (innerException == null)
                {
                    errorInfo = new ConnectivityErrorInfo
                    {
                        ErrorCode = "LNEX_10209",
                        Message = "POCT1Device Connectivity failed to process the received message: ",
                        Message1 = data == null?string.Empty: data.GetType().Name,
                        ActionMessage = action,
                        InnerException = ex
                    };
                }
                else
                {
                    errorInfo = new ConnectivityErrorInfo
                    {
                        ErrorCode = innerException.ErrorCode,
                        Message = innerException.Message,
                        Message1 = innerException.StringRepresentation,
                        ActionMessage = innerException.Action,
                        InnerException = innerException.InnerException
                    };
                }
                WorkerThreadExceptionEvent(errorInfo);
            }
        }
        #endregion
    }
}
