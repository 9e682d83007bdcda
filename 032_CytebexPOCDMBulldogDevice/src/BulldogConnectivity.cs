using System;
using System.Collections.Generic;
using System.Linq;

using System.Diagnostics;

using Cytebex.POC.Framework;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.DataDownload;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.ConnectivityManagement;
using Cytebex.POC.Framework.DMLMessage;
using Cytebex.POC.Common.POCT1Connectors;
using Cytebex.POC.Common.BulldogPOCT1Connectors;
using Cytebex.POC.Common.BulldogPOCT1Connectors.POCT1Messages;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.BulldogDevice
{
    /// <summary>
    /// POCT1 Connectivity Adaptor to handle communcation with POCT1 device via the POCT1Connector.  The main 
    /// purpose of this adaptor is to translate commands that are to be sent to the device from Device Manager 
    /// to transactions the POCT1Connector can understand.  In addition, this adaptor will need to handle the 
    /// translation of data received from the POCT1Connector that DM can understand.
    /// </summary>
    public class BulldogConnectivity : IContinuousDeviceConnectivity
    {
        #region Public Members

        /// <summary>
        /// Notify the hello message is received from connected device, for device self register
        /// </summary>
        public event Action<BaseISMessageDO> HelloMessageReceivedEvent;

        /// <summary>
        /// Message Notification event for other process, such as Simulator 
        /// </summary>
        public event Action<BaseISMessageDO> MessageNotification;

        /// <summary>
        /// Worker Thread Exception when process data from device.Then fire this event to display the alert in UI.
        /// </summary>
        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        /// <summary>
        /// Fire this event when received RCM cartridge lot message , to notify RCM
        /// </summary>
        public event Action<List<RCMCartridgeLot>> UpdateRCMCartridgeLotdEvent;

        #region Properties

        /// <summary>
        /// Return the Connector Status
        /// </summary>
        public ConnectionStatus ConnectivityStatus
        {
            get
            {
                if (_connector != null)
                {
                    return _connector.ConnectionStatus;
                }
                return ConnectionStatus.Disconnected;
            }
        }

        /// <summary>
        /// Return the POCT1ProtocolConnector
        /// </summary>
        public IProtocolConnector Connector { get { return _connector; } }

        /// <summary>
        /// Return if the Continous mode is enabled.
        /// </summary>
        public bool ContinuousModeStarted
        {
            get { return _continuousModeStarted; }
        }

        /// <summary>
        /// Return the device connectivity configuration object that was used for initialization of this Connector
        /// </summary>
        public DeviceConnectivityDO ConnectivityDO
        {
            get { return _connectivityInfo; }
        }

        /// <summary>
        /// Gets or sets the device information
        /// </summary>
        public DeviceDO DeviceDO
        {
            get
            {
                return _deviceDO;
            }
            set
            {
                _deviceDO = value;
            }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Connect/Open the device for communication using settings specified from the configuration values in 
        /// the DeviceConnectivityDO
        /// </summary>
        public void Connect()
        {
            TraceLog.LogInfo(LOG_TITLE, "Connect to Bulldog device: " + _deviceDO.ComputerName);
            _connector.Connect();
            // The work status is recalculated right after connecting, because it depends on the
            // connection status that the device manager stores.
            _CalculateAndSaveDeviceWorkStatus();
        }

        /// <summary>
        /// Get a default connection info for this device
        /// </summary>
        /// <returns></returns>
        public DeviceConnectivityDO CreateConfigDO()
        {
            var config = new BulldogConnectivityConfigDO();
            config.ConnectorConfigDO = new POCT1ConnectorConfigDO();
            config.ConnectorConfigDO.Name = CONFIG_CONTINUOUSMODE;
            config.ConnectorConfigDO.TypeName = CONFIG_CONTINUOUSMODE_TYPENAME;
            List<ConnectivityConfigDO> list = ConnectivityConfigMgr.ConnectivityConfigList;
            foreach (ConnectivityConfigDO conConfig in list)
            {
                if (conConfig != null && conConfig.ConnectorDO != null && conConfig.ConnectorDO.SettingsName == CONFIG_SETTINGS_NAME)
                {
                    config.ConnectorConfigDO = conConfig.ConnectorDO;
                    break;
                }
            }

            return config;
        }

        /// <summary>
        /// Disconnect the device
        /// </summary>
        public void Disconnect()
        {
            TraceLog.LogInfo(LOG_TITLE, "Disconnect from Bulldog device: " + _deviceDO.ComputerName);
            _connector.Disconnect();
            // Both the cached object and the database row are updated. The database copy is loaded
            // fresh, so that changes made elsewhere are not overwritten with stale cached fields.
            _deviceDO.Connected = (byte)0;
            _deviceDO.SetState(DOState.Changed, true);
            using (DataAccessor da = new DataAccessor())
            {
                DeviceDO ddDB = (from c in da.LoadQuery<DeviceDO>() where c.ID == _deviceDO.ID select c).FirstOrDefault();
                if (ddDB != null)
                {
                    ddDB.Connected = (byte)0;
                    ddDB.SetState(DOState.Changed, true);
                    da.SaveChanges(ddDB);
                }
            }
        }

        /// <summary>
        /// Initialize a connection/connector for this device with the specified configuration settings
        /// </summary>
        /// <param name="connectivityDO"></param>
        public void Initialize(DeviceConnectivityDO connectivityDO)
        {
            _deviceManager = (IDeviceMgr)CommonObjectFactory.CreateObject(ObjectNames.DeviceMgr);

            _connectivityInfo = connectivityDO;
            _continuousModeStarted = false;

            // Pre-Registered devices will be registered with its serial number as "IVIS-HEM-TEMPORARY_*"
            if (connectivityDO.SerialNo.Contains(TEMPORARY_SERIAL))
            {
                _deviceDO = _deviceManager.GetSelfRegisteredTemporaryDevice(_connectivityInfo.HostName);
            }
            else
            {
                using (var da = new DataAccessor())
                {
                    // find the device based on the serial ID passed from connectivity manager
                    _deviceDO = (from c in da.LoadQuery<DeviceDO>()
                                 where c.Name.Equals(connectivityDO.Name) && c.SerialID.Equals(connectivityDO.SerialNo)
                                 select c).FirstOrDefault<DeviceDO>();
                }
            }
            TraceLog.LogInfo(LOG_TITLE, "Initialize Connector for Bulldog device: " + _deviceDO.ComputerName + " (Serial ID = " + _deviceDO.SerialID + ")");
            // The connector type is always the continuous-mode type, whatever TypeName the
            // supplied configuration holds.
            _connector = (IPOCT1ProtocolConnector)CommonObjectFactory.CreateObject(CONFIG_CONTINUOUSMODE_TYPENAME);
            ((POCT1ConnectorConfigDO)connectivityDO.ConnectorConfigDO).RemoteHostName = connectivityDO.HostName;
            ((POCT1ConnectorConfigDO)connectivityDO.ConnectorConfigDO).RemotePort = connectivityDO.Port;
            _connector.Initialize(connectivityDO.ConnectorConfigDO);
            // Keys are the runtime type names of unwrapped messages, and _OnMessageNotification
            // matches on them exactly. Renaming a message class silently stops its handler from
            // being called.
            _callbackList = new Dictionary<string, ProcessMessageDelegate>();
            _callbackList.Add("TestRecordsISMessageDO", _ProcessTestResults);
            _callbackList.Add("QCRecordsISMessageDO", _ProcessQCTestResults);
            _callbackList.Add("EventsISMessageDO", _ProcessEvents);
            _callbackList.Add("DeviceStatusChangeISMessageDO", _ProcessDeviceConditionChange);
            _callbackList.Add("DfeISMessageDO", _ProcessDFEMessage);
            _callbackList.Add("QueryInfoISMessageDO", _ProcessQueryInfo);
            _callbackList.Add("POCT1ExtISMessageDO", _ProcessPOCT1ExtMessage);
            _callbackList.Add("HelloDMLDO", _ProcessHelloMessage);
            _callbackList.Add("DeviceStatusDMLDO", _ProcessDeviceStatusMessage);

            // Register connector events
            _connector.ReceivedMessageEvent += _Connector_ReceivedMessageEvent;
            _connector.StatusChangedEvent += _Connector_ConnectionStatusChangedEvent;
            _connector.MessageAcknowledged += _Connector_MessageAcknowledged;
            _connector.RequestUpdateListData += _Connector_RequestUpdateListData;
            _connector.WorkerThreadExceptionEvent += _Connector_WorkerThreadExceptionEvent;
            _connector.ContinuousModeStatusChanged += _Connector_ContinuousModeStatusChanged;

            _messageMapper = new ISAndDMLMapper();
        }

        /// <summary>
        /// Send all operator certificate message, it will split the message into several segment and send the download Operator Segment command.
        /// </summary>
        /// <param name="certificateList"></param>
        /// <returns></returns>
        public bool SendAllOperatorCertificates(List<CertificationDO> certificateList)
        {
            if (_IsTopicSupported(Topic.Operators))
            {
                TraceLog.LogInfo(LOG_TITLE, "Send full Operator list to Bulldog device:" + _deviceDO.ComputerName);
                var mapper = new ISAndDMLMapper();
                // Replaces any list still being downloaded. Segments from an earlier download that
                // have not yet been acknowledged are dropped, and the next ACK continues with the
                // new list.
                _operatorsUpdateList = mapper.WrapOperatorMessage(certificateList, ListUpdateAction.Initial);
                _oprDownloadStartTime = DateTime.Now;
                // MinValue marks that no segment has been sent yet, so no segment duration is
                // logged for the first segment.
                _operSegStartTime = DateTime.MinValue;
                return _SendOperatorUpdate(Topic.Operators);
            }
            else
            {
                TraceLog.LogInfo(LOG_TITLE, "Full Operator List topic is not supported by device:" + _deviceDO.ComputerName);
                return false;
            }
        }

        /// <summary>
        /// Send All patients message, it will split the message into several segment and send the download Patient Segment command.
        /// </summary>
        /// <param name="patientList"></param>
        /// <returns></returns>
        public bool SendAllPatients(List<PatientADTDO> patientList)
        {
            if (_IsTopicSupported(Topic.Patients))
            {
                TraceLog.LogInfo(LOG_TITLE, "Send full Patient list to Bulldog device:" + _deviceDO.ComputerName);
                var mapper = new ISAndDMLMapper();
                _patientsUpdateList = mapper.WrapPatientMessage(patientList, ListUpdateAction.Initial);
                _ptDownloadStartTime = DateTime.Now;
                _ptSegStartTime = DateTime.MinValue;
                return _SendPatientUpdate();
            }
            else
            {
                TraceLog.LogInfo(LOG_TITLE, "Full Patient List topic is not supported by device:" + _deviceDO.ComputerName);
                return false;
            }
        }

        /// <summary>
        /// Send a message to the device being connected to
        /// </summary>
        /// <param name="messageDO"></param>
        public void SendMessage(object messageDO)
        {
            TraceLog.LogInfo(LOG_TITLE, "SendMessage to Bulldog device: " + _deviceDO.ComputerName);
            _connector.SendMessage(messageDO);
        }

        /// <summary>
        /// Send incremental operator changed message, it will not split the message into segment and will check the device suportted topic first.
        /// </summary>
        /// <param name="certificateList"></param>
        /// <returns></returns>
        public bool SendIncrementalOperatorCertificates(List<CertificationDO> certificateList)
        {
            if (_IsTopicSupported(Topic.CertificationUpdate))
            {
                TraceLog.LogInfo(LOG_TITLE, "Send incremental Operator list to Bulldog device:" + _deviceDO.ComputerName);
                var mapper = new ISAndDMLMapper();
                // The incremental path does not reset the start times, so the durations logged
                // afterwards are measured from the last full download.
                _operatorsUpdateList = mapper.WrapOperatorMessage(certificateList, ListUpdateAction.Incremental);
                return _SendOperatorUpdate(Topic.CertificationUpdate);
            }
            else
            {
                TraceLog.LogInfo(LOG_TITLE, "Incremental Operator List topic is not supported by device:" + _deviceDO.ComputerName);
                return false;
            }
        }

        /// <summary>
        /// Send the list of patieint, it will not split the message into segment and will check the device suportted topic first.
        /// </summary>
        /// <param name="patientList"></param>
        /// <returns></returns>
        public bool SendPatients(List<PatientADTDO> patientList)
        {
            if (_IsTopicSupported(Topic.PatientUpdate))
            {
                TraceLog.LogInfo(LOG_TITLE, "Send incremental Patient list to Bulldog device:" + _deviceDO.ComputerName);
                var mapper = new ISAndDMLMapper();
                _patientsUpdateList = mapper.WrapPatientMessage(patientList, ListUpdateAction.Incremental);
                return _SendPatientUpdate();
            }
            else
            {
                TraceLog.LogInfo(LOG_TITLE, "Incremental Patient List topic is not supported by device:" + _deviceDO.ComputerName);
                return false;
            }
        }

        /// <summary>
        /// Send all the Cartridge Lot messages
        /// </summary>
        /// <param name="lotList"></param>
        /// <returns></returns>
        public bool SendAllCartridgeLots(List<RCMCartridgeLot> lotList)
        {
            TraceLog.LogInfo(LOG_TITLE, "Send Cartridge Lot list to Bulldog device:" + _deviceDO.ComputerName);
            var mapper = new ISAndDMLMapper();
            // No topic check is made here. The caller _Connector_RequestUpdateListData checks
            // VendorSpecificOSM2RCM.
            _cartridgeLotsUpdateList = mapper.WrapCartridgeLotCustomMessage(lotList);
            return _SendCartridgeLotUpdate();
        }

        /// <summary>
        /// Send operator compentency Item list, it will wrap ISMessage into the POCT1ExtISMessageDO
        /// </summary>
        /// <param name="itemList"></param>
        /// <returns></returns>
        public bool SendOperatorCompetencyItemList(List<OperatorCompetencyItem> itemList)
        {
            TraceLog.LogInfo(LOG_TITLE, "Send Operator Competency Item list to Bulldog device:" + _deviceDO.ComputerName);
            var mapper = new ISAndDMLMapper();
            POCT1ExtISMessageDO isMessage = mapper.WrapOperatorCompetencyItemCustomMessage(itemList);
            return _connector.SendMessage(isMessage);
        }

        /// <summary>
        /// Send the device command
        /// </summary>
        public bool SendDeviceDirective(Cytebex.POC.Framework.DMLMessage.DeviceCommands deviceCommand, object CommandData)
        {
            bool result = false;


            if (_IsDirectiveSupported(deviceCommand))
            {
                TraceLog.LogInfo(LOG_TITLE, "Send directive to device, Command=" + deviceCommand.ToString());
                if (deviceCommand == DeviceCommands.TimeSyncronize)
                {
                    // A TimeSyncronize directive whose data is not a DateTime is not sent, and the
                    // method returns false.
                    if (CommandData is DateTime)
                    {
                        var message = new TimeSyncDeviceCommandDMLDO { Time = (DateTime)CommandData };
                        result = _connector.SendMessage(message);
                    }
                }
                else
                {
                    result = _connector.SendMessage(new DeviceCommandDMLDO { Command = deviceCommand });
                }
            }
            else
            {
                TraceLog.LogInfo(LOG_TITLE, "Unsuported directive not send to device, Command=" + deviceCommand.ToString());
            }
            return result;
        }

        /// <summary>
        /// Uninitialize the connector 
        /// </summary>
        public void Uninitialize()
        {
            if (_connector != null)
            {
                TraceLog.LogInfo(LOG_TITLE, "Attempt to Uninitialize Connector for Bulldog device Serial#: " + _deviceDO.SerialID);
                _connector.Uninitialize();

                // remove connector event handlers
                _connector.ReceivedMessageEvent -= _Connector_ReceivedMessageEvent;
                _connector.StatusChangedEvent -= _Connector_ConnectionStatusChangedEvent;
                _connector.MessageAcknowledged -= _Connector_MessageAcknowledged;
                _connector.RequestUpdateListData -= _Connector_RequestUpdateListData;
                _connector.WorkerThreadExceptionEvent -= _Connector_WorkerThreadExceptionEvent;
                _connector.ContinuousModeStatusChanged -= _Connector_ContinuousModeStatusChanged;
                // Setting the connector to null makes ConnectivityStatus report Disconnected. Any
                // later Send or Connect call throws until Initialize runs again.
                _connector = null;
                _messageMapper = null;
            }
        }

        #endregion

        #endregion

        #region Private Members

        #region Constants

        /// <summary>
        /// Title used for trace logging
        /// </summary>
        private const string LOG_TITLE = "Bulldog Connectivity";

        /// <summary>
        /// Serial number prefix of pre-registered temporary devices
        /// </summary>
        private const string TEMPORARY_SERIAL = "IVIS-HEM-TEMPORARY_";

        /// <summary>
        /// Default connector configuration name
        /// </summary>
        private const string CONFIG_CONTINUOUSMODE = "POCT1 Continuous";

        /// <summary>
        /// Continuous mode connector type name
        /// </summary>
        private const string CONFIG_CONTINUOUSMODE_TYPENAME = "DMtoBDContinuousConnector";

        /// <summary>
        /// Settings name of the connectivity configuration for this device
        /// </summary>
        private const string CONFIG_SETTINGS_NAME = "Bulldog-Settings";

        /// <summary>
        /// Connectivity name used in the simulator extend message
        /// </summary>
        private const string CONFIG_CONNECTIVITY_NAME = "DM";

        /// <summary>
        /// Connectivity type name used in the simulator extend message
        /// </summary>
        private const string CONFIG_CONNECTIVITY_TYPENAME = "BD.DMConnectivity";

        /// <summary>
        /// Connector settings name used in the simulator extend message
        /// </summary>
        private const string CONFIG_POCT1CONNECTOR = "POCT1Connector";

        /// <summary>
        /// Extend message name for the device configuration
        /// </summary>
        private const string CONFIG_POCT1CONNECTOR_CONFIGURATION_TYPE = "Device Configuration";

        #endregion

        #region Private fields

        /// <summary>
        /// Audit Trail Manager
        /// </summary>
        AuditTrailMgr _auditTrailMgr = new AuditTrailMgr();

        /// <summary>
        /// Local instance of the Device Manager to do look ups of device information
        /// </summary>
        private IDeviceMgr _deviceManager;

        /// <summary>
        /// Callback list for Connector received Messages.
        /// </summary>
        private Dictionary<string, ProcessMessageDelegate> _callbackList;

        /// <summary>
        /// Connectivity Configuration object
        /// </summary>
        private DeviceConnectivityDO _connectivityInfo;

        /// <summary>
        /// POCT1 Connector instance to handle communication with device
        /// </summary>
        private IPOCT1ProtocolConnector _connector;

        /// <summary>
        /// Flag tells us if continuous mode was ever established after the last connection
        /// </summary>
        private bool _continuousModeStarted;

        /// <summary>
        /// Local instance of the DeviceDO associated with this Bulldog connection
        /// </summary>
        private DeviceDO _deviceDO;

        /// <summary>
        /// Operation Mgr to handle IS communication with POCT1 Connector to Device
        /// </summary>
        private OperatorMgr _operatorMgr = new OperatorMgr();

        /// <summary>
        /// List of device supported topics
        /// </summary>
        private List<Topic> _deviceSupportedTopics = new List<Topic>();

        /// <summary>
        /// List of device supported directives
        /// </summary>
        private List<DeviceCommands> _deviceSupportedCommands = new List<DeviceCommands>();

        /// <summary>
        /// Mapper for mapping IS messages and DML messages.
        /// </summary>
        private ISAndDMLMapper _messageMapper;

        /// <summary>
        /// Operator Download download segment data Message ID
        /// </summary>
        private string _operatorDownloadMessageID = null;

        /// <summary>
        /// Patient Download download segment data Message ID
        /// </summary>
        private string _patientDownloadMessageID = null;

        /// <summary>
        /// Cartridge Lot Downlaod download segment data Message ID
        /// </summary>
        private string _cartridgeLotDownloadMessageID = null;

        /// <summary>
        /// Termination message ID
        /// </summary>
        private string _terminateMessageID = null;

        /// <summary>
        /// Patients update list to be download
        /// </summary>
        private List<PatientsDMLDO> _patientsUpdateList;

        /// <summary>
        /// Operators update list to be download
        /// </summary>
        private List<OperatorsDMLDO> _operatorsUpdateList;

        /// <summary>
        /// Cartridge Lot update list to be download
        /// </summary>
        private List<CartridgeLotsDMLDO> _cartridgeLotsUpdateList;

        /// <summary>
        /// Patient Update response message ID
        /// </summary>
        private string _patientUpdateResponseID;

        /// <summary>
        /// Operator Update response message ID
        /// </summary>
        private string _operatorUpdateResponseID;

        /// <summary>
        /// Cartridge Lot Update response message ID
        /// </summary>
        private string _cartridgeLotUpdateResponseID;

        /// <summary>
        /// Current Topic
        /// </summary>
        private Topic _currentTopic;

        /// <summary>
        /// Operator Download start time
        /// </summary>
        private DateTime _oprDownloadStartTime;

        /// <summary>
        /// Segment operator download start time
        /// </summary>
        private DateTime _operSegStartTime;

        /// <summary>
        /// Patient download start time
        /// </summary>
        private DateTime _ptDownloadStartTime;

        /// <summary>
        /// Segment Patient Download start time
        /// </summary>
        private DateTime _ptSegStartTime;
        #endregion

        /// <summary>
        /// Method definition for all callback methods to handle the IS messages
        /// </summary>
        /// <param name="msg"></param>
        private delegate void ProcessMessageDelegate(BaseISMessageDO msg);

        /// <summary>
        /// Put the termination message into sending queue
        /// </summary>
        /// <param name="reason"></param>
        protected void _SendTerminationMessage(TerminateReason reason, string description = null)
        {
            var message = new TerminateDMLDO { TerminateReason = reason, Description = description };
            // The ID is kept so that the ACK handler can recognise the ACK of the termination.
            // Only the latest termination is tracked.
            _terminateMessageID = message.UniqueID;
            SendMessage(message);
            TraceLog.LogInfo(LOG_TITLE, "Sending POCT1 Termination Message after rcv Hello for POCT1 device: " + _deviceDO.ComputerName);
        }

        /// <summary>
        /// Fire the worker thread exception event with the error information
        /// </summary>
        /// <param name="data"></param>
        private void _FireWorkerThreadExceptionEvent(BaseISMessageDO data, string action, Exception ex)
        {
            if (WorkerThreadExceptionEvent != null)
            {
                ConnectivityErrorInfo errorInfo = null;
                // DAL errors keep their own code and action. All other errors are reported as
                // LNEX_10204, with the message type name when data is given.
                var daoException = ex as DALException;
                if (daoException == null)
                {
                    errorInfo = new ConnectivityErrorInfo
                    {
                        ErrorCode = "LNEX_10204",
                        Message = "Bulldog Connectivity failed to process the received message: ",
                        Message1 = data == null ? string.Empty : data.GetType().Name,
                        ActionMessage = action,
                        InnerException = ex
                    };
                }
                else
                {
                    errorInfo = new ConnectivityErrorInfo
                    {
                        ErrorCode = daoException.ErrorCode,
                        Message = daoException.Message,
                        Message1 = daoException.StringRepresentation,
                        ActionMessage = daoException.Action,
                        InnerException = daoException.InnerException
                    };
                }
                WorkerThreadExceptionEvent(errorInfo);
            }
        }

        /// <summary>
        /// Received the MessageNofification 
        /// </summary>
        /// <param name="data"></param>
        private void _OnMessageNotification(BaseISMessageDO data)
        {
            // The registered handler runs first, and subscribers are notified afterwards whether
            // or not a handler exists.
            if (_callbackList.ContainsKey(data.GetType().Name))
            {
                _callbackList[data.GetType().Name].Invoke(data);
            }
            if (MessageNotification != null)
            {
                MessageNotification(data);
            }
        }

        private void _ProcessDeviceConditionChange(BaseISMessageDO data)
        {
            bool result = false;

            try
            {
                DeviceStatusChangeISMessageDO statusISDO = (DeviceStatusChangeISMessageDO)data;
                // The status value is converted to an int and cast to DeviceCondition. An
                // undefined number is not rejected by the cast and is stored as its numeric
                // string.
                var conditionStatus = (DeviceCondition)Convert.ToInt32(statusISDO.Status);
                _deviceManager.SetDeviceConditionStatus(_deviceDO.ID, conditionStatus.ToString());
                _CalculateAndSaveDeviceWorkStatus();
                result = true;
                TraceLog.LogInfo(LOG_TITLE, "Process Device Condition Change message from Bulldog device:" + _deviceDO.ComputerName + " Status: " + conditionStatus.ToString());
            }
            catch (Exception ex)
            {
                TraceLog.LogException(LOG_TITLE, ex);
                result = false;

                _FireWorkerThreadExceptionEvent(data, "Save", ex);
            }

            // The ACK or NAK is sent even after a failure, so every condition-change message is
            // answered.
            _SendAckNak(result, data.UniqueID);
        }

        private void _ProcessDeviceStatusMessage(BaseISMessageDO message)
        {
            bool result = false;
            DeviceStatusDMLDO deviceStatusMessage = message as DeviceStatusDMLDO;
            if (deviceStatusMessage != null)
            {
                TraceLog.LogInfo(LOG_TITLE, "Process Device Status message from POCT1 device: " + _deviceDO.ComputerName);

                // No try/catch surrounds this. A conversion or save failure escapes to the caller,
                // and no NAK is sent.
                var conditionStatus = (DeviceCondition)Convert.ToInt32(deviceStatusMessage.DeviceStatus);
                _deviceManager.SetDeviceConditionStatus(_deviceDO.ID, conditionStatus.ToString());
                _CalculateAndSaveDeviceWorkStatus();
                result = true;
            }

            _SendAckNak(result, message.UniqueID);
        }

        /// <summary>
        /// Calc Device Work Status and then save to Database.
        /// </summary>
        /// <returns></returns>
        private string _CalculateAndSaveDeviceWorkStatus()
        {
            // if disconnected, OperationStatus status is not used and the WorkStatus
            // is forced to 'Disconnected', otherwise WorkStatus gets populated with
            // the currect DeviceCondition
            string dmWorkStatus = "Disconnected";
            var deviceManager = new DeviceManager();

            //get update device Work Status
            var deviceDO = deviceManager.LoadDevicebyID(_deviceDO.ID);
            if (deviceDO != null)
            {
                ConnectionStatus connectionStatus = DeviceManager.GetDeviceConnectionStatus(deviceDO.ID);

                // compute dmWorkStatus
                if (connectionStatus == ConnectionStatus.Disconnected || connectionStatus == ConnectionStatus.None)
                {
                    dmWorkStatus = "Disconnected";
                }
                else
                {
                    dmWorkStatus = deviceDO.ConditionStatus;
                }
            }
            deviceManager.SetDeviceWorkStatus(_deviceDO.ID, dmWorkStatus);
            return dmWorkStatus;
        }

        /// <summary>
        /// Raise hello message received event to caller
        /// </summary>
        /// <param name="message"></param>
        private void _ProcessHelloMessage(BaseISMessageDO message)
        {
            bool result = false;
            bool sendTermination = false;

            message.Source = _deviceDO.SerialID;
            HelloDMLDO helloMessage = message as HelloDMLDO;

            if (helloMessage != null)
            {
                TraceLog.LogInfo(LOG_TITLE, "Process Hello message from POCT1 device: " + _deviceDO.ComputerName);

                bool connectedToRightDevice = (helloMessage.Device.SerialID == _deviceDO.SerialID);
                bool preregisteredDevice = _deviceDO.SerialID.Contains(TEMPORARY_SERIAL);

                // There are three cases. A pre-registered temporary device, or a device whose
                // hello serial differs from the stored one, is registered as a new device and is
                // then terminated. A matching serial is activated and acknowledged. The last else
                // branch cannot be reached, because its condition is the negation of the first two
                // combined.
                if (preregisteredDevice || !connectedToRightDevice)
                {
                    // this means that the device being pre-registered is not the same as this one
                    // connectivity will be created for the IP Address only
                    if (preregisteredDevice)
                    {
                        TraceLog.LogInfo(LOG_TITLE, "Temporary device being processed: " + _deviceDO.SerialID);
                    }

                    if (!connectedToRightDevice && !preregisteredDevice)
                    {
                        // ok.. by now if we're in this area, then the serial number of the device pre-registered is incorrect 
                        // OR the serial number of the device sending the hello is different (which means either network
                        // conflict or device pre-registered with the wrong serial number
                        TraceLog.LogInfo(LOG_TITLE, "Devices sending hello is Serial# " + helloMessage.Device.SerialID +
                                                    " and is not the same as this device pre-registered device with serial number: " +
                                                    _deviceDO.SerialID + "( Updating computerName to unknown in DB and disconnect)");

                        // change the computer name to 'unknown' in the DB so that connectivity is unknown
                        _deviceManager.UpdateDeviceComputerName(_deviceDO.ID, " ");
                        _deviceDO.Connected = (byte)0;
                        _deviceManager.SetDeviceConnectionStatus(_deviceDO.ID,_deviceDO.Connected);
                    }
                    this._CreateSelfRegisterDevice(helloMessage);
                    if (HelloMessageReceivedEvent != null)
                    {
                        HelloMessageReceivedEvent(message);
                    }
                    sendTermination = true;
                }
                else if (connectedToRightDevice)
                {
                    // activate the device as its serial is confirmed to be the one being connected
                    // future: confirmation and activation should always be confirmation because not going
                    // through this stage activates a device without asserting a serial number
                    if (!_deviceDO.Active)
                    {
                        DeviceManager deviceManager = new DeviceManager();
                        deviceManager.ActivateDevice(_deviceDO, _deviceDO.Location.ID);
                    }
                    result = true;
                    this._UpdateDeviceData(helloMessage);
                }
                else
                {
                    sendTermination = true;
                }
            }

            // helloMessage is dereferenced here without a null check. sendTermination can only
            // become true inside the non-null branch above, which keeps this safe.
            if (sendTermination)
            {
                // The manufacturer name is compared case-insensitively. A device from that
                // manufacturer is terminated with BadTiming, and any other device (or one that
                // names none) with Normal.
                if (string.Equals(helloMessage.Device.DeviceModel.ManufacturerName, "CYTEBEX POINT OF CARE", StringComparison.OrdinalIgnoreCase))
                {
                    //POCT1, but newly registered CYTEBEX Device
                    _SendTerminationMessage(TerminateReason.BadTiming, "Newly registered CYTEBEX Device:" + helloMessage.Device.DeviceModel.Name);
                }
                else
                {
                    //POCT1, but unknown device
                    _SendTerminationMessage(TerminateReason.Normal, "Unknown Device");
                }
            }
            else
            {
                _SendAckNak(result, message.UniqueID);
                // The topic and command lists are rebuilt only when a hello is accepted. Every
                // later _IsTopicSupported and _IsDirectiveSupported check depends on the last
                // accepted hello, and both return false until one has arrived.
                this._deviceSupportedTopics.Clear();
                this._deviceSupportedCommands.Clear();
                if (helloMessage != null)
                {
                    // compare all the supported topics and device commands
                    foreach (Topic topic in helloMessage.DeviceSupportedTopics)
                    {
                        TraceLog.LogInfo(LOG_TITLE, "Save Device supported topic: " + topic.ToString());
                        this._deviceSupportedTopics.Add(topic);
                    }
                    foreach (DeviceCommands command in helloMessage.DeviceSupportedCommands)
                    {
                        TraceLog.LogInfo(LOG_TITLE, "Save Device supported directive: " + command.ToString());
                        this._deviceSupportedCommands.Add(command);
                    }
                }
            }
        }

        /// <summary>
        /// Update the device data.
        /// </summary>
        private void _UpdateDeviceData(HelloDMLDO helloDmlDO)
        {
            // check for name change
            if (_deviceDO.Name != helloDmlDO.Device.Name)
            {
                _deviceDO.Name = helloDmlDO.Device.Name;
                // A changed name is trimmed to its first 20 characters. For example, a
                // 25-character name keeps characters 0 to 19. The new name is only stored on the
                // in-memory object, and is not saved through the device manager here.
                if (!string.IsNullOrEmpty(helloDmlDO.Device.Name) && _deviceDO.Name.Length > 20)
                {
                    _deviceDO.Name = helloDmlDO.Device.Name.Substring(0, 20);
                }
            }

            // look for a difference in SWVersion
            if (_deviceDO.SWVersion != helloDmlDO.Device.SWVersion)
            {
                _deviceDO.SWVersion = helloDmlDO.Device.SWVersion;
                // Unlike the name, a software version change is written through the device manager
                // as well.
                this._deviceManager.UpdateDeviceSWversion(_deviceDO.ID, _deviceDO.SWVersion);
            }
        }

        private void _CreateSelfRegisterDevice(HelloDMLDO helloDmlDO)
        {
            // This edits _deviceDO in place rather than working on a copy. After the save, the
            // cached object holds the values of the new registration, with ID 0, and not those of
            // the pre-registered device.
            var device = _deviceDO;
            try
            {
                device.SerialID = helloDmlDO.Device.SerialID;
                device.OperationStatus = helloDmlDO.Device.OperationStatus;
                device.WorkStatus = "Disconnected";
                device.Port = "9201";
                device.HWVersion = string.Empty;
                device.SWVersion = helloDmlDO.Device.SWVersion;
                device.SequenceNum = System.Guid.NewGuid();
                device.Confirmed = true;
                device.OperationStartDate = DateTime.Now;
                device.DeviceRunHour = 0;
                device.ConditionStatus = "NEW";
                device.LocationType = Cytebex.POC.Framework.Constants.LOCATION_LOCATION;
                device.DeviceTestCount = 0;
                device.Connected = (byte)0;
                device.ConnectorType = CONFIG_CONTINUOUSMODE_TYPENAME;
                device.DeviceModel.Managed = true;

                // to fool the save
                device.ID = 0;
                device.InProduction = "Y";
                // needed for a new device
                device.SequenceNum = Guid.NewGuid();

                device.InProduction = "Y";
                device.Confirmed = true;
                device.DeviceTestCount = 1;
                // device.Name is always the fixed 8-character string here, so the length check
                // below never passes and the hello name is never used.
                device.Name = "IVIS-Hem";
                if (!string.IsNullOrEmpty(helloDmlDO.Device.Name) && device.Name.Length > 20)
                {
                    device.Name = helloDmlDO.Device.Name.Substring(0, 20);
                }
                device.Description = device.DeviceModel.Name + " (Auto-Registered)";
                string msg = string.Empty;
                var saveSuccess = true;
                // The result flags saveSuccess and msg are not checked. A null autoSavedDevice or
                // a null Location throws, and the catch block below reports that as a
                // RegisterDevice error.
                DeviceDO autoSavedDevice = _deviceManager.CreateDevice(device, "System", out saveSuccess, out msg, false);
                string location = CommonLabelConstants.OutputLocationDisplay(autoSavedDevice.Location.Name);
                string details = LabelMgr.GetParameterizedLabel("Msg_SpecificDeviceAdd_4",
                    new string[]
                    {
                        autoSavedDevice.DeviceModel.Description, location, autoSavedDevice.SerialID,
                        !string.IsNullOrWhiteSpace(autoSavedDevice.ComputerName) ? autoSavedDevice.ComputerName : DeviceLabelConst.ToNone
                    });
                _auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.HostDownload, AuditTrailEventName.DeviceAddSpecific, false,
                    string.Empty, autoSavedDevice.ID.ToString(), autoSavedDevice.Name, details, "CON");
                TraceLog.LogInfo("BulldogConnectivity", "==> Device Automatically saved to database and Registered: "
                    + device.ComputerName + " (Serial#" + device.SerialID + ")");
            }
            catch (Exception e)
            {
                TraceLog.LogInfo("BulldogConnectivity", "SelfRegisterDevice() Failed.");
                TraceLog.LogException("BulldogConnectivity", e);
                _FireWorkerThreadExceptionEvent(helloDmlDO, "RegisterDevice", e);
            }
        }

        /// <summary>
        /// Send out ACK or NAK message
        /// </summary>
        /// <param name="success"> flag to determine if ACK or NAK</param>
        /// <param name="messageID"> message ID the Ack nak is acknowledging</param>
        private void _SendAckNak(bool success, string messageID)
        {
            AckDMLDO result = new AckDMLDO();
            result.AckControlID = messageID;

            if (success)
            {
                TraceLog.LogInfo(LOG_TITLE, "Send ACK to Bulldog device:" + _deviceDO.ComputerName);
                result.TypeCode = AckTypeCode.Ack;
                result.ErrorDetailCode = ErrorDetailCode.Success;
                result.ErrorDescription = ErrorDetailCode.Success.ToString();
            }
            else
            {
                TraceLog.LogInfo(LOG_TITLE, "Send NAK to Bulldog device:" + _deviceDO.ComputerName);
                result.TypeCode = AckTypeCode.Nak;
                result.ErrorDetailCode = ErrorDetailCode.InternalError;
                result.ErrorDescription = ErrorDetailCode.InternalError.ToString();
            }
            _connector.SendMessage(result);
        }

        #region Connector Event Handlers

        /// <summary>
        /// Handle the event of the conitneous mode status changed
        /// </summary>
        /// <param name="status"></param>
        private void _Connector_ContinuousModeStatusChanged(bool status)
        {
            TraceLog.LogInfo(LOG_TITLE, "Connector ContinuousMode Status changed, status=" + status.ToString());
            _continuousModeStarted = status;
        }

        /// <summary>
        /// Handle the event of Acknowledge message
        /// </summary>
        /// <param name="message"></param>
        private void _Connector_MessageAcknowledged(BaseISMessageDO message)
        {
            AckDMLDO ackMessage = message as AckDMLDO;
            if (ackMessage != null)
            {
                TraceLog.LogInfo(LOG_TITLE, "Received AckDMLDO from connector of Bulldog device " + _deviceDO.ComputerName);

                // Generate an ACK/NAK for subscribers
                StatusISMessageDO ack = new StatusISMessageDO
                {
                    ISType = ConnectivityDO.Name,
                    StatusType = StatusTypeCode.Received,
                    MessageId = ackMessage.AckControlID,
                    Protocol = ConnectivityDO.ConnectorConfigDO.Name
                };

                if (ackMessage.TypeCode == AckTypeCode.Ack)
                {
                    ack.ErrorType = ErrorTypeCode.Success;
                    ack.Description = "Host Acknowledged";
                }
                else
                {
                    ack.ErrorType = ErrorTypeCode.NegativeAck;
                    ack.Description = ackMessage.ErrorDescription;
                }

                // Termination message, nothing further to do
                if (ackMessage.AckControlID == _terminateMessageID)
                {
                    TraceLog.LogInfo(LOG_TITLE, "Bulldog POCT1 Connector sent DM a termination ACK");
                }

                // Download message, send next segement if available            
                if (ackMessage.AckControlID == _operatorDownloadMessageID
                    || ackMessage.AckControlID == _patientDownloadMessageID
                    || ackMessage.AckControlID == _cartridgeLotDownloadMessageID)
                {
                    try
                    {
                        // A download ACK is matched by comparing AckControlID with the ID of the
                        // segment last sent for each list. After a match that ID is set to empty,
                        // so a repeated ACK for the same segment no longer matches. The next
                        // segment, or the TopicEnd message when the list is empty, is sent only
                        // from here. Each list therefore moves forward by exactly one segment per
                        // acknowledged segment.
                        if (ackMessage.AckControlID == _patientDownloadMessageID)
                        {
                            DataDownloadInfoMgr.GetInstance().SetDownloadingDataFlag(false, DeviceDO, POCTDataTypes.Patient);
                            if (ackMessage.TypeCode == AckTypeCode.Ack)
                            {
                                DataDownloadInfoMgr.GetInstance().SetLastDownloadTime(DateTime.Now, DeviceDO, POCTDataTypes.Patient);
                            }
                            _patientDownloadMessageID = string.Empty;
                            // The UniqueID of the acknowledging message is stored. When the list
                            // runs out, _SendPatientUpdate sends it as TopicMessageId in the
                            // TopicEnd message. The TopicEnd therefore refers to the ACK of the
                            // last segment.
                            _patientUpdateResponseID = ackMessage.UniqueID;
                            this._SendPatientUpdate();
                        }
                        else if (ackMessage.AckControlID == _cartridgeLotDownloadMessageID)
                        {
                            DataDownloadInfoMgr.GetInstance().SetDownloadingDataFlag(false, DeviceDO, POCTDataTypes.TorrelixLotList);
                            if (ackMessage.TypeCode == AckTypeCode.Ack)
                            {
                                DataDownloadInfoMgr.GetInstance().SetLastDownloadTime(DateTime.Now, DeviceDO, POCTDataTypes.TorrelixLotList);
                            }
                            _cartridgeLotDownloadMessageID = string.Empty;
                            _cartridgeLotUpdateResponseID = ackMessage.UniqueID;
                            this._SendCartridgeLotUpdate();
                        }
                        else
                        {
                            DataDownloadInfoMgr.GetInstance().SetDownloadingDataFlag(false, DeviceDO, POCTDataTypes.Operator);
                            if (ackMessage.TypeCode == AckTypeCode.Ack)
                            {
                                DataDownloadInfoMgr.GetInstance().SetLastDownloadTime(DateTime.Now, DeviceDO, POCTDataTypes.Operator);
                                // IsFullUpload is cleared only after an ACK (not a NAK) of a
                                // segment sent under the full Operators topic. Incremental
                                // certification segments leave the flag unchanged.
                                if (_currentTopic == Topic.Operators)
                                {
                                    DataDownLoadDTO ddDTO = DataDownloadInfoMgr.GetInstance().GetDeviceDownloadInfo(DeviceDO, POCTDataTypes.Operator);
                                    ddDTO.IsFullUpload = false;
                                    DataDownloadInfoMgr.GetInstance().SaveDeviceDownloadInfo(ddDTO);
                                }
                            }
                            _operatorDownloadMessageID = string.Empty;
                            _operatorUpdateResponseID = ackMessage.UniqueID;
                            // Topic.Unknown is passed because the topic of the current download
                            // was already recorded in _currentTopic. If another segment remains,
                            // _currentTopic becomes Unknown, so the IsFullUpload reset above
                            // applies only until the first segment after the initial one is sent.
                            _SendOperatorUpdate(Topic.Unknown);
                        }
                    }
                    catch (Exception ex)
                    {
                        TraceLog.LogException(LOG_TITLE, ex);

                        if (WorkerThreadExceptionEvent != null)
                        {
                            ConnectivityErrorInfo errorInfo;
                            var daoException = ex as DALException;
                            if (daoException == null)
                            {
                                errorInfo = new ConnectivityErrorInfo
                                {
                                    ErrorCode = "LNEX_10205",
                                    Message = "Save Device download info has exception: ",
                                    ActionMessage = "Save",
                                    InnerException = ex
                                };
                            }
                            else
                            {
                                errorInfo = new ConnectivityErrorInfo
                                {
                                    ErrorCode = daoException.ErrorCode,
                                    Message = daoException.Message,
                                    Message1 = daoException.StringRepresentation,
                                    ActionMessage = daoException.Action,
                                    InnerException = daoException.InnerException
                                };
                            }

                            WorkerThreadExceptionEvent(errorInfo);
                        }
                    }
                }

                // Raise the notification is necessary
                if (MessageNotification != null)
                {
                    MessageNotification(ack);
                }
            }
        }

        /// <summary>
        /// Handle the event of the recevied message
        /// </summary>
        /// <param name="message"></param>
        private void _Connector_ReceivedMessageEvent(object message)
        {
            TraceLog.LogInfo(LOG_TITLE, "Received message from connector of Bulldog device: " + _deviceDO.ComputerName);

            // Unwrap the DML object and notify subscribers
            BaseISMessageDO receivedMessage = _messageMapper.UnwrapISMessageDO((BaseISMessageDO)message);
            if (receivedMessage != null)
            {
                _OnMessageNotification(receivedMessage);
            }
            else
            {
                string messageName = message == null ? "Empty message" : message.GetType().Name;
                string description = "Unable to unwrap DMLDOMessage: " + messageName;
                TraceLog.LogInfo(LOG_TITLE, description);
                _FireWorkerThreadExceptionEvent(null, "Unwrap", new Exception(description));
            }
        }

        /// <summary>
        /// Handle the event of request update operator list.
        /// </summary>
        private void _Connector_RequestUpdateListData()
        {
            IOperatorMgr operatorMgr;
            List<CertificationDO> cert;

            // On a request from the device, the lists are downloaded in order: operators,
            // patients, cartridge lots, and then continuous mode. Each topic is skipped if the
            // last hello did not list it. All downloads run at the same time, each advanced by its
            // own ACKs.
            if (_IsTopicSupported(Topic.Operators))
            {
                // The device is refreshed before the certificates are loaded, so they are selected
                // for the current stored device.
                _UpdateLocalDeviceDO();
                TraceLog.LogInfo(LOG_TITLE, "DM to update operators to Device: " + _deviceDO.ComputerName);
                operatorMgr = (IOperatorMgr)CommonObjectFactory.CreateObject(ObjectNames.OperatorMgr);
                DataDownloadInfoMgr.GetInstance().SetDownloadingDataFlag(true, DeviceDO, POCTDataTypes.Operator);
                cert = operatorMgr.GetCertificates(DeviceDO);
                TraceLog.LogInfo(LOG_TITLE, "DM sending full operator data, Count=" + cert.Count);
                SendAllOperatorCertificates(cert);
            }
            else
            {
                TraceLog.LogInfo(LOG_TITLE, "DM does not send un-supported topic Operator List to Device: " + _deviceDO.ComputerName);
            }

            // Patients are sent only if ADT is also enabled system-wide. A null patient list skips
            // the download without logging.
            if (_IsTopicSupported(Topic.Patients) && DeviceConnectivityMgr.IsADTSupported())
            {
                TraceLog.LogInfo(LOG_TITLE, "DM to update patients to Device: " + _deviceDO.ComputerName);
                IPatientMgr patientMgr = (IPatientMgr)CommonObjectFactory.CreateObject(ObjectNames.PatientMgr);
                List<PatientADTDO> listPatient = patientMgr.LoadPatientADT();
                if (listPatient != null)
                {
                    DataDownloadInfoMgr.GetInstance().SetDownloadingDataFlag(true, DeviceDO, POCTDataTypes.Patient);
                    TraceLog.LogInfo(LOG_TITLE, "DM sending full patient data, Count=" + listPatient.Count);
                    SendAllPatients(listPatient);
                }
            }
            else
            {
                TraceLog.LogInfo(LOG_TITLE, "DM does not send un-supported topic Patient List to Device: " + _deviceDO.ComputerName);
            }


            if (_IsTopicSupported(Topic.VendorSpecificOSM2RCM))
            {
                IRCMMgr cartridgeLotMgr = RCMMgr.GetInstance();
                List<RCMCartridgeLot> cartridgeLotList = cartridgeLotMgr.GetCartridgeLotList(_deviceDO);
                if (cartridgeLotList != null)
                {
                    TraceLog.LogInfo(LOG_TITLE, "DM sending full cartridge lot data, Count=" + cartridgeLotList.Count);
                    SendAllCartridgeLots(cartridgeLotList);
                }
            }
            else
            {
                TraceLog.LogInfo(LOG_TITLE, "DM does not send un-supported topic TorrelixReagentLotList List to Device: " + _deviceDO.ComputerName);
            }

            // set to continuous mode
            if (_IsDirectiveSupported(DeviceCommands.Continuous))
            {
                SendDeviceDirective(DeviceCommands.Continuous, null);
            }
            else
            {
                _SendTerminationMessage(TerminateReason.Normal, "Device does not support Continuous Mode");
            }
        }

        /// <summary>
        /// Handle the event of the connction status changed
        /// </summary>
        /// <param name="status"></param>
        private void _Connector_ConnectionStatusChangedEvent(ConnectionStatus status)
        {
            using (DataAccessor da = new DataAccessor())
            {
                // The device is reloaded so that the audit entry uses the stored model, location
                // and computer name. If the row is missing, no audit entry is written and the
                // status is not saved.
                DeviceDO deviceDO = (from c in da.LoadQuery<DeviceDO>() where c.ID == _deviceDO.ID select c).FirstOrDefault();
                if (deviceDO != null)
                {
                    string message = "Received StatusChanged event from connector of Bulldog device: " + deviceDO.ComputerName + ". Status="
                        + (status == ConnectionStatus.Connected ? "Connected" : "Disconnected");
                    TraceLog.LogInfo(LOG_TITLE, message);
                    string details = status == ConnectionStatus.Connected
                        ? "Connected Device type {0} at Location {1} with Serial #{2} and Network Address {3}."
                        : "Disconnected Device type {0} at Location {1} with Serial #{2} and Network Address {3}.";
                    string auditDetail = string.Format(details, deviceDO.DeviceModel.Name, deviceDO.Location.Name,
                     deviceDO.SerialID, deviceDO.ComputerName != "" ? deviceDO.ComputerName : "- none");
                    AuditTrailEventName eventName = status == ConnectionStatus.Connected ? AuditTrailEventName.DeviceConnectivityConnect : AuditTrailEventName.DeviceConnectivityDisconnect;
                    _auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.HostDownload, eventName, false, string.Empty,
                        _deviceDO.ID.ToString(), _deviceDO.Name, auditDetail, "CON");
                    if (status == ConnectionStatus.Connected)
                    {
                        deviceDO.Connected = (byte)1;
                    }
                    else
                    {
                        deviceDO.Connected = (byte)0;
                    }
                    _deviceManager.SetDeviceConnectionStatus(deviceDO.ID, deviceDO.Connected);
                    _CalculateAndSaveDeviceWorkStatus();
                }
            }
        }

        /// <summary>
        /// Received WorkerThreadException event and fire event if needed
        /// </summary>
        /// <param name="obj"></param>
        private void _Connector_WorkerThreadExceptionEvent(ConnectivityErrorInfo obj)
        {
            if (WorkerThreadExceptionEvent != null)
            {
                WorkerThreadExceptionEvent(obj);
            }
        }
        #endregion

        #region Data Processing Methods

        private void _ProcessDFEMessage(BaseISMessageDO data)
        {
            TraceLog.LogInfo(LOG_TITLE, "Process DFE message from Bulldog device:" + _deviceDO.ComputerName);
            bool result = false;
            List<OperatorCompetencyItem> opeCompetencyItemList = new List<OperatorCompetencyItem>();
            try
            {
                DfeISMessageDO dfeISMessage = (DfeISMessageDO)data;
                OperatorCompetencyItem item;
                EntryContentDTO entry;
                // The competency items are built but not stored or passed on. The ACK reports only
                // that parsing succeeded.
                foreach (DataFormBlock dataFormBlock in dfeISMessage.DataFormBlockList)
                {
                    foreach (DataFormEntryDataDO dfEntryData in dataFormBlock.DataFormEntryDataList)
                    {
                        item = new OperatorCompetencyItem();
                        item.CompleteDateTime = dfEntryData.CompleteDate;
                        item.CreatorFullName = dfEntryData.CreatorName;
                        item.CreatorOperatorID = dfEntryData.CreatorID;
                        item.EntryList = new List<EntryContentDTO>();

                        if (dfEntryData.DataFormContentDatas != null)
                        {
                            foreach (DataFormContentDataDO content in dfEntryData.DataFormContentDatas)
                            {
                                entry = new EntryContentDTO();
                                entry.Content = content.Value;
                                entry.ContentID = content.Code;
                                entry.Prompt = content.Description;
                                item.EntryList.Add(entry);
                            }
                        }
                        item.EventDescripiton = dfEntryData.Description;
                        item.EventName = dfEntryData.Code;
                        item.MethodCode = dfEntryData.ID.ToString();
                        item.Note = dfEntryData.Note;
                        item.OperatorFirstName = dfEntryData.OperatorFirstName;
                        item.OperatorID = dfEntryData.OperatorID;
                        item.OperatorLastName = dfEntryData.OperatorLastName;
                        item.Permission = dfEntryData.OperatorRoleName;
                        item.Status = dfEntryData.Status;
                        item.SequenceNbr = dfEntryData.SequenceNum.ToString();
                        opeCompetencyItemList.Add(item);
                    }
                }
                // The result of this lookup is discarded.
                DeviceManager.FindDeviceModelByName("IVIS-Hem");
                result = true;
            }
            catch (Exception ex)
            {
                TraceLog.LogException(LOG_TITLE, ex);
                result = false;
                _FireWorkerThreadExceptionEvent(data, "Save", ex);
            }

            _SendAckNak(result, data.UniqueID);
        }

        private void _ProcessEvents(BaseISMessageDO data)
        {
            bool result = false;

            try
            {
                TraceLog.LogInfo(LOG_TITLE, "Process Events message from Bulldog device: " + _deviceDO.ComputerName);

                EventsISMessageDO eventsISDO = (EventsISMessageDO)data;

                // Update local device data first to keep connection between device and logs
                _UpdateLocalDeviceDO();

                // Logic to process the logs
                BulldogDevice bulldogDevice = new BulldogDevice();
                bulldogDevice.ProcessOperationLogs(_deviceDO, eventsISDO.OperationLogList);

                result = true;
            }
            catch (Exception ex)
            {
                TraceLog.LogException(LOG_TITLE, ex);
                result = false;

                _FireWorkerThreadExceptionEvent(data, "Save", ex);
            }

            _SendAckNak(result, data.UniqueID);
        }

        private void _ProcessPOCT1ExtMessage(BaseISMessageDO data)
        {
            bool handled = false;

            try
            {
                TraceLog.LogInfo(LOG_TITLE, "Process POCT1 Extend Message received from Device:" + _deviceDO.ComputerName);

                POCT1ExtISMessageDO poct1ExtISMessageDO = (POCT1ExtISMessageDO)data;
                foreach (POCT1ExtMessageDO poct1ExtMessageDO in poct1ExtISMessageDO.ExtendMessages)
                {
                    TraceLog.LogInfo(LOG_TITLE, string.Format("Handle POCT1 Extend Message: Name={0}, Type={1}, TimeStamp={2}, Data={3})",
                        poct1ExtMessageDO.Name, poct1ExtMessageDO.Type, poct1ExtMessageDO.TimeStamp, poct1ExtMessageDO.MessageData));

                    // Only an extend message of type OCM causes an ACK. A message made only of
                    // other types is answered with a NAK.
                    if (poct1ExtMessageDO.Type == "OCM")
                    {
                        handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.LogException(LOG_TITLE, ex);
                _FireWorkerThreadExceptionEvent(data, "Save", ex);
            }

            _SendAckNak(handled, data.UniqueID);
        }

        private void _ProcessQCTestResults(BaseISMessageDO data)
        {
            bool result = false;
            BulldogDevice bulldogDevice = null;

            try
            {
                TraceLog.LogInfo(LOG_TITLE, "Process QC Test Results message from Bulldog device: " + _deviceDO.ComputerName);
                QCRecordsISMessageDO qcRecordsISMessageDO = data as QCRecordsISMessageDO;

                if (qcRecordsISMessageDO != null)
                {
                    bulldogDevice = new BulldogDevice();
                    bulldogDevice.CartridgeLotList.Clear();

                    // An empty QC list is answered with a NAK.
                    if (qcRecordsISMessageDO.QCList.Count == 0)
                    {
                        TraceLog.LogInfo(LOG_TITLE, "ERROR: qcRecordsISMessageDO ListCount =0");
                    }
                    else
                    {
                        // Update local device data first to keep connection between device and qc results
                        _UpdateLocalDeviceDO();

                        foreach (QCRecordDO qcRecordDO in qcRecordsISMessageDO.QCList)
                        {
                            //Save the QC test result data in database
                            bulldogDevice.ProcessQCData(_deviceDO, qcRecordDO);
                        }
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceLog.LogException(LOG_TITLE, ex);
                result = false;

                _FireWorkerThreadExceptionEvent(data, "Save", ex);
            }

            _SendAckNak(result, data.UniqueID);
        }

        /// <summary>
        /// No ACK is sent for queries. A single-patient query is answered with the patient segments
        /// directly, or with an empty wrapped list when the patient is not found. GetAllPatients is
        /// ignored.
        /// </summary>
        private void _ProcessQueryInfo(BaseISMessageDO data)
        {
            try
            {
                TraceLog.LogInfo(LOG_TITLE, "Process Query Info message from Bulldog device:" + _deviceDO.ComputerName);
                QueryInfoISMessageDO queryInfoISMessage = (QueryInfoISMessageDO)data;
                switch (queryInfoISMessage.QueryCode)
                {
                    case QueryCode.ByPatientID:
                        PatientADTDO patientADT = PatientMgr.FindPatientByPatientID(queryInfoISMessage.PatientID);
                        List<PatientADTDO> medlist = new List<PatientADTDO>();
                        if (patientADT != null)
                        {
                            medlist.Add(patientADT);
                        }
                        ISAndDMLMapper mapper = new ISAndDMLMapper();
                        List<PatientsDMLDO> singlePatientList = mapper.WrapPatientMessage(medlist, ListUpdateAction.Initial);
                        foreach (PatientsDMLDO singlePatient in singlePatientList)
                        {
                            _connector.SendMessage(singlePatient);
                        }
                        break;
                    case QueryCode.ByPatientName:
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                TraceLog.LogException(LOG_TITLE, ex);
                _FireWorkerThreadExceptionEvent(data, "Query", ex);
            }
        }

        private void _ProcessTestResults(BaseISMessageDO data)
        {
            bool result = false;
            try
            {
                TraceLog.LogInfo(LOG_TITLE, "Process Test Results message from Bulldog device: " + _deviceDO.ComputerName);
                TestRecordsISMessageDO eventsISDO = data as TestRecordsISMessageDO;
                // An empty or wrongly typed message is answered with a NAK.
                if (eventsISDO != null && eventsISDO.TestResults.Count > 0)
                {
                    BulldogDevice bulldogDevice = new BulldogDevice();
                    foreach (TestRecordDO testRecordDO in eventsISDO.TestResults)
                    {
                        // Update local device data first to keep connection between device and test results
                        _UpdateLocalDeviceDO();

                        //Save the test result data in database
                        bulldogDevice.ProcessData(_deviceDO, testRecordDO);
                    }
                    result = true;
                }
            }
            catch (Exception ex)
            {
                TraceLog.LogException(LOG_TITLE, ex);
                result = false;

                _FireWorkerThreadExceptionEvent(data, "Save", ex);
            }

            _SendAckNak(result, data.UniqueID);
        }

        /// <summary>
        /// Check if supported Topic in DM and device.
        /// </summary>
        /// <param name="topic"></param>
        /// <returns></returns>
        private bool _IsTopicSupported(Topic topic)
        {
            bool result = false;
            foreach (Topic tp in this._deviceSupportedTopics)
            {
                if (topic == tp)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Check if supported Device directive in DM and device
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private bool _IsDirectiveSupported(DeviceCommands command)
        {
            bool result = false;
            foreach (DeviceCommands com in this._deviceSupportedCommands)
            {
                if (command == com)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        private bool _SendPatientUpdate()
        {
            bool result = false;

            // A single segment is sent, and the method returns without waiting. The next segment
            // is sent only when the ACK for this one arrives in _Connector_MessageAcknowledged. If
            // the list is empty from the start, only the TopicEnd is sent and the method returns
            // false.
            if (_patientsUpdateList.Count > 0)
            {
                // _ptSegStartTime is MinValue until the first segment of a full download has gone
                // out, so no duration is logged before the first segment. Incremental sends do not
                // reset it, so the logged segment duration can span an earlier full download.
                if (_ptSegStartTime > DateTime.MinValue)
                {
                    DateTime now = DateTime.Now;
                    TimeSpan timeSpan = now - _ptSegStartTime;
                    TraceLog.LogInfo(LOG_TITLE, string.Format("####Patients Segment Download#### Start Time={0}, End Time={1}, Duration={2:c}", _ptSegStartTime.ToString("o"), now.ToString("o"), timeSpan));
                }
                _ptSegStartTime = DateTime.Now;
                // Segments are taken from the head of the list and removed before sending. If
                // SendMessage fails, that segment is lost and is not retried.
                var singlePatient = _patientsUpdateList[0];
                _patientsUpdateList.RemoveAt(0);
                _patientDownloadMessageID = singlePatient.UniqueID;
                result = _connector.SendMessage(singlePatient);
            }
            else
            {
                // The TopicEnd always carries Topic.Patients, including for an incremental
                // PatientUpdate. The total duration is measured from _ptDownloadStartTime, which
                // only SendAllPatients sets.
                _connector.SendMessage(new TopicEndDMLDO { Topic = Topic.Patients, CreationTime = DateTime.Now, TopicMessageId = _patientUpdateResponseID });
                DateTime now = DateTime.Now;
                TimeSpan timeSpan = now - _ptDownloadStartTime;
                TraceLog.LogInfo(LOG_TITLE, string.Format("####Patients Download#### Start Time={0}, End Time={1}, Duration={2:c}", _ptDownloadStartTime.ToString("o"), now.ToString("o"), timeSpan));
            }
            return result;
        }

        private bool _SendCartridgeLotUpdate()
        {
            bool result = false;

            if (_cartridgeLotsUpdateList.Count > 0)
            {
                var cartridgeLot = _cartridgeLotsUpdateList[0];
                _cartridgeLotsUpdateList.RemoveAt(0);
                _cartridgeLotDownloadMessageID = cartridgeLot.UniqueID;
                result = _connector.SendMessage(cartridgeLot);
            }
            else
            {
                // The cartridge-lot download has no start time, so no durations are logged for it.
                _connector.SendMessage(new TopicEndDMLDO { Topic = Topic.VendorSpecificOSM2RCM, CreationTime = DateTime.Now, TopicMessageId = _cartridgeLotUpdateResponseID });
            }
            return result;
        }

        private bool _SendOperatorUpdate(Topic topic)
        {
            bool result = false;

            // The same one-segment-per-ACK rule applies as for patients. _currentTopic records the
            // topic the segment was sent under, and the ACK handler reads it.
            if (_operatorsUpdateList.Count > 0)
            {
                if (_operSegStartTime > DateTime.MinValue)
                {
                    DateTime now = DateTime.Now;
                    TimeSpan timeSpan = now - _operSegStartTime;
                    TraceLog.LogInfo(LOG_TITLE, string.Format("####Operator Segment Download#### Start Time={0}, End Time={1}, Duration={2:c}", _operSegStartTime.ToString("o"), now.ToString("o"), timeSpan));
                }
                _operSegStartTime = DateTime.Now;
                _currentTopic = topic;
                var singleOperator = _operatorsUpdateList[0];
                _operatorsUpdateList.RemoveAt(0);
                _operatorDownloadMessageID = singleOperator.UniqueID;
                result = _connector.SendMessage(singleOperator);
            }
            else
            {
                // The TopicEnd carries Topic.Operators whichever topic the segments went under.
                // _currentTopic is then reset to Unknown, so later operator ACKs no longer count
                // as part of a full upload. The list has ended, so the device no longer counts as
                // downloading operators, also when the list was empty and no segment was ACKed.
                _connector.SendMessage(new TopicEndDMLDO { Topic = Topic.Operators, CreationTime = DateTime.Now, TopicMessageId = _operatorUpdateResponseID });
                DataDownloadInfoMgr.GetInstance().SetDownloadingDataFlag(false, DeviceDO, POCTDataTypes.Operator);
                DateTime now = DateTime.Now;
                TimeSpan timeSpan = now - _oprDownloadStartTime;
                TraceLog.LogInfo(LOG_TITLE, string.Format("####Operator Download#### Start Time={0}, End Time={1}, Duration={2:c}", _oprDownloadStartTime.ToString("o"), now.ToString("o"), timeSpan));
                _currentTopic = Topic.Unknown;
            }
            return result;
        }

        /// <summary>
        /// For simulator to send POCT1Extend message
        /// </summary>
        private void _SendPOCT1ExtendMessage()
        {
            // This is not called from any of this code.
            TraceLog.LogInfo("BulldogConnectivity", "Test Send POCT1 Extend message to Bulldog device after connected.");
            POCT1ExtISMessageDO message = new POCT1ExtISMessageDO();
            ConnectorConfigDO connectorConfigDO = new ConnectorConfigDO
            {
                Name = CONFIG_CONNECTIVITY_NAME,
                TypeName = CONFIG_CONNECTIVITY_TYPENAME,
                SettingsName = CONFIG_POCT1CONNECTOR,
                Debug = true
            };
            POCT1ExtMessageDO extMessage = new POCT1ExtMessageDO
            {
                Name = CONFIG_POCT1CONNECTOR_CONFIGURATION_TYPE,
                Type = "Extend Mesage Type",
                TimeStamp = DateTime.Now,
                MessageData = Serializer.SerializeToString(connectorConfigDO)
            };

            message.ExtendMessages.Add(extMessage);

            this.SendMessage(message);
        }

        /// <summary>
        /// Update local device DO,to avoid the data not sync.
        /// </summary>
        private void _UpdateLocalDeviceDO()
        {
            using (DataAccessor da = new DataAccessor())
            {
                DeviceDO deviceDO = (from c in da.LoadQuery<DeviceDO>() where c.ID == _deviceDO.ID select c).FirstOrDefault();
                if (deviceDO != null)
                {
                    // Replaces the cached device with a fresh, partial copy rebuilt from the
                    // database row. Only the serial, ID, computer name, active flag, model (ID and
                    // name), name, location type and location (ID, name, its type and its parent,
                    // which the operator list is selected by) are copied. Fields such as SWVersion
                    // and Connected fall back to their defaults. Code that reads other members of
                    // _deviceDO after this call sees those defaults, not the stored values.
                    this._deviceDO = new DeviceDO()
                    {
                        SerialID = deviceDO.SerialID,
                        ID = deviceDO.ID,
                        ComputerName = deviceDO.ComputerName,
                        Active = deviceDO.Active,
                        DeviceModel = new DeviceModelDO()
                        {
                            ID = deviceDO.DeviceModel.ID,
                            Name = deviceDO.DeviceModel.Name,
                        },
                        Name = deviceDO.Name,
                        LocationType = deviceDO.LocationType,
                        Location = new LocationDO()
                        {
                            ID = deviceDO.Location.ID,
                            LocationParent = deviceDO.Location.LocationParent,
                            Name = deviceDO.Location.Name,
                            LocationType = new LocationTypeDO()
                            {
                                Name = deviceDO.Location.LocationType.Name,
                                Description = deviceDO.Location.LocationType.Description,
                                IsBase = deviceDO.Location.LocationType.IsBase
                            }
                        }
                    };
                }
            }
        }
        #endregion
        #endregion
    }
}
