/*
 * Adapts a protocol connector to the connectivity interface. Initialize resets the stored
 * "iStatDEConnected" setting, picks or builds the connector, subscribes to its four events and
 * initializes it; after that, Connect, Disconnect and Send hand calls straight to the connector.
 * Connector events come back through private handlers: test-record batches are saved through
 * iStatDevice and answered with the keys that failed, while diagnostics and status changes become
 * StatusISMessageDO notifications. Version and patient settings are written to system
 * configuration, and upload completions record a timestamp. Handler failures are turned into
 * ConnectivityErrorInfo and raised on WorkerThreadExceptionEvent, and a static lock keeps
 * Uninitialize from detaching the connector in the middle of a batch.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.InformationSysMgr;
using Cytebex.POC.DM.DataDownload;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.iSTATDevice;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    /// <summary>
    /// The wrapper class for concrete iSTAT/DE technology.
    /// For upper object, just need to follow interface IISConnectivity definition to call methods.
    /// The real implementation depends on iStatDEConnector, which is also based on interface IProtocolConnector. 
    /// It's easy to extend to other connectors/technologies.
    /// </summary>
    public class iStatDEConnectivity : IISConnectivity
    {
        /// <summary>
        /// Set by Initialize or the ConfigDO setter and cleared by Uninitialize; Connect treats a
        /// null value as not initialized.
        /// </summary>
        private ConnectivityConfigDO _deConfigDo;

        /// <summary>
        /// Null before Initialize and after Uninitialize, and while it is null the ConnectionStatus
        /// property reports Disconnect.
        /// </summary>
        private IiStatDEConnector _connector;

        /// <summary>
        /// Static, so every instance shares this one lock; Uninitialize and the test-record branch
        /// of _OnReceivedMessageEvent both take it around their use of _connector.
        /// </summary>
        private static Object _connectorLock = new Object();
        #region IIsConnectivity Members

        /// <summary>
        /// The event to report test data.
        /// </summary>
        public event Action<BaseISMessageDO> MessageNotification;

        /// <summary>
        /// The event to report connector(s) exceptions
        /// </summary>
        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        /// <summary>
        /// Connectivity Status.
        /// </summary>
        public ConnectionStatus ConnectionStatus
        {
            get
            {
                return _connector == null ? ConnectionStatus.Disconnect :  _connector.ConnectionStatus;
            }
        }

        /// <summary>
        /// Connectivity device status. Currently it's useless for iSTAT/DE.
        /// Not implemented with real status since it's not used.
        /// </summary>
        public DeviceCondition DeviceStatus { get; set; }

        /// <summary>
        /// Connection name
        /// </summary>
        public string InterfaceName
        {
            get
            {
                // Throws NullReferenceException while no configuration is set, for example before
                // Initialize or after Uninitialize, and the status handler reads this property.
                return ConfigDO.Name;
            }
        }

        /// <summary>
        /// Configuration DO
        /// </summary>
        public ConnectivityConfigDO ConfigDO
        {
            get
            {
                return _deConfigDo;
            }
            set
            {
                _deConfigDo = value;
            }
        }

        /// <summary>
        /// Initialize the connection.
        /// </summary>
        /// <param name="configDo">The configuration data object for this connectivity.</param>
        public void Initialize(ConnectivityConfigDO configDo)
        {
            // Only a null argument is rejected; any ConnectivityConfigDO, whether or not it is an
            // iStatDEConnectivityConfigDO, continues.
            if (configDo == null)
            {
                throw new Exception("configDo is not type of ConnectivityConfigDO");
            }
            // reset connection status
            SystemConfigMgr systemConfigMgr2 = new SystemConfigMgr();
            // Every Initialize writes "0" to the stored connected setting before any connector is
            // created, whatever value it held before.
            var sysValueDO1 = systemConfigMgr2.GetSysConfig("iStatDEConnected");
            systemConfigMgr2.UpdateConfig(sysValueDO1.ID, "0");

            this._deConfigDo = configDo;

            // A plain ConnectivityConfigDO makes this cast null, so a default iStatDEConnector is
            // built; an iStatDEConnectivityConfigDO supplies its own Connector instead.
            var deConfigDo = this._deConfigDo as iStatDEConnectivityConfigDO;
           
            // instantiate connector
            // Can be extended to use different protocol connectors through configuration
            if (deConfigDo == null)
            {
                this._connector = new iStatDEConnector();
            }
            else
            {
                // If Connector is null or is not an IiStatDEConnector, the as cast gives null and
                // the first subscription below throws NullReferenceException.
                this._connector = deConfigDo.Connector as IiStatDEConnector;
            }

            // Handlers are attached before the connector's Initialize runs, so events raised
            // during its initialization already reach this object.
            this._connector.ReceivedMessageEvent += this._OnReceivedMessageEvent;
            this._connector.StatusChangedEvent += this._OnStatusChangedEvent;
            this._connector.MessageSentEvent += this._OnMessageSentEvent;
            this._connector.WorkerThreadExceptionEvent += this._OnWorkerThreadExceptionEvent;

            // initialize connector with connector DO
            this._connector.Initialize(this._deConfigDo.ConnectorDO);
        }

        /// <summary>
        /// Release resource of connection.
        /// </summary>
        public void Uninitialize()
        {
            // A second call finds _deConfigDo null and returns without touching the connector, so
            // repeated calls do nothing.
            if (_deConfigDo != null)
            {
                // Taking the lock waits for any test-record batch in progress to finish its
                // acknowledgement before the connector is detached and set to null.
                lock (_connectorLock)
                {
                    if (this._connector != null)
                    {
                        this._connector.ReceivedMessageEvent -= this._OnReceivedMessageEvent;
                        this._connector.StatusChangedEvent -= this._OnStatusChangedEvent;

                        this._connector.MessageSentEvent -= this._OnMessageSentEvent;
                        this._connector.WorkerThreadExceptionEvent -=
                            this._OnWorkerThreadExceptionEvent;


                        // Handlers are removed first, so events the connector raises while
                        // shutting down no longer reach this object.
                        this._connector.Uninitialize();
                        this._connector = null;
                    }

                }

                this._deConfigDo = null;
            }
        }

        /// <summary>
        /// Connect to the interface.
        /// </summary>
        public bool Connect()
        {
            // After Uninitialize this throws; otherwise the result is whatever the connector's
            // Connect returns.
            if (this._deConfigDo == null)
            {
                throw new Exception("iStatDEConnectivity has not been initialized.");
            }

            return this._connector.Connect();
        }

        /// <summary>
        /// Disconnect from the interface.
        /// </summary>
        public void Disconnect()
        {
            // With no connector, before Initialize or after Uninitialize, Disconnect does nothing.
            if (this._connector != null)
            {
                this._connector.Disconnect();
            }
        }

        /// <summary>
        /// Send the ISMessageDO object.
        /// </summary>
        /// <param name="messageDo"> iSMessage data object</param>
        public void Send(BaseISMessageDO messageDo)
        {
            // A null message is dropped silently; a non-null message sent while _connector is null
            // throws NullReferenceException.
            if (messageDo != null)
            {
                this._connector.SendMessage(messageDo);
            }
        }

        #endregion

        #region Event Process

        /// <summary>
        /// Dispatches on runtime type: an object not derived from BaseISMessageDO, or a subtype not
        /// listed below, is ignored. Test records are checked first, then diagnostics, the DE
        /// version and patient settings.
        /// </summary>
        private void _OnReceivedMessageEvent(Object msg)
        {
            try
            {
                if (msg is BaseISMessageDO)
                {
                    if (msg is DETestRecordsISMessageDO)
                    {
                        // Because of the lock and the null check, a batch that arrives after
                        // Uninitialize is neither saved nor acknowledged.
                        lock (_connectorLock)
                        {
                            if (this._connector != null)
                            {
                                var convertedRecords = msg as DETestRecordsISMessageDO;
                                // The received message is reused as the reply, with the failed
                                // keys placed in NakList before it goes back to the connector.
                                // Example: records A, B and C where saving B throws gives NakList
                                // [B].
                                var results = this._ProcessTranslatedResults((DETestRecordsISMessageDO)msg);

                                convertedRecords.NakList = results;
                                this._connector.SendMessage(convertedRecords);
                            }
                        }
                    }
                    else if (msg is DiagnosticISMessageDO)
                    {
                        // A diagnostic message gets no reply on the connector; it only becomes an
                        // Info-level Diagnostics notification for subscribers, with Protocol fixed
                        // to "iStatDEConnector".
                        var statusMessageDo = new StatusISMessageDO();

                        statusMessageDo.ISType = this.InterfaceName;
                        statusMessageDo.Protocol = "iStatDEConnector";
                        statusMessageDo.StatusType = StatusTypeCode.Diagnostics;
                        statusMessageDo.ErrorType = ErrorTypeCode.Info;

                        this._FireMessageNotification(statusMessageDo);
                    }
                    else if (msg is iStatDEVersionISMessageDO)
                    {
                        var sysConfigMgr = new SystemConfigMgr();

                        var deVersionDo = msg as iStatDEVersionISMessageDO;

                        // The reported DE version is stored in the "iStatDEVersion" system
                        // setting, and nothing is sent back.
                        var sysValueDO = sysConfigMgr.GetSysConfig("iStatDEVersion");
                        sysConfigMgr.UpdateConfig(sysValueDO.ID, deVersionDo.DEVersion);
                    }
                    else if (msg is iStatDEPatientSettingsISMessageDO)
                    {
                        var sysConfigMgr = new SystemConfigMgr();

                        var deVersionDo = msg as iStatDEPatientSettingsISMessageDO;

                        // Each patient setting goes to its own system setting, and numbers are
                        // stored through ToString. A failure on the third key leaves the first two
                        // updated and is reported by the catch blocks below.
                        var sysValueDO = sysConfigMgr.GetSysConfig("iStatPatientIdentifier");
                        sysConfigMgr.UpdateConfig(sysValueDO.ID, deVersionDo.PatientIdentifier);

                        sysValueDO = sysConfigMgr.GetSysConfig("iStatPatientMinimumUpdateInterval");
                        sysConfigMgr.UpdateConfig(sysValueDO.ID, deVersionDo.PatientListInterval.ToString());

                        sysValueDO = sysConfigMgr.GetSysConfig("iStatPatientLeadingTruncateDigits");
                        sysConfigMgr.UpdateConfig(sysValueDO.ID, deVersionDo.LTrimPatientIdentifier);

                        sysValueDO = sysConfigMgr.GetSysConfig("iStatPatientTrailingTruncateDigits");
                        sysConfigMgr.UpdateConfig(sysValueDO.ID, deVersionDo.RTrimPatientIdentifier);

                        sysValueDO = sysConfigMgr.GetSysConfig("iStatMaximumPatientList");
                        sysConfigMgr.UpdateConfig(sysValueDO.ID, deVersionDo.MaxPatientListSize.ToString());
                    }
                }

            }
            catch (DALException ex)
            {
                // DAL errors keep their own code, message, string form and action; only the
                // DALException's inner exception is passed along, not the DALException itself.
                ConnectivityErrorInfo errorInfo = new ConnectivityErrorInfo()
                {
                    ErrorCode = ex.ErrorCode,
                    Message = ex.Message,
                    Message1 = ex.StringRepresentation,
                    ActionMessage = ex.Action,
                    InnerException = ex.InnerException
                };
                this._FireWorkerThreadExceptionEvent(errorInfo);
            }
            catch (Exception ex)
            {
                // Any other failure is logged and reported with code LNEX_10213 and the message's
                // type name in Message1. Neither catch rethrows, so the connector's event call
                // never sees the exception.
                TraceLog.LogException(ObjectName.DECategory, ex);
                ConnectivityErrorInfo errorInfo = new ConnectivityErrorInfo()
                {
                    ErrorCode = "LNEX_10213",
                    Message = "iSTAT/DE connectivity failed to process the received message: ",
                    Message1 = msg == null ? string.Empty : msg.GetType().Name,
                    ActionMessage = "Received Message",
                    InnerException = ex
                };
                this._FireWorkerThreadExceptionEvent(errorInfo);
            }
        }

        /// <summary>
        /// Saves each converted record through one iStatDevice for the whole batch and returns the
        /// keys of records whose processing threw.
        /// </summary>
        private List<string> _ProcessTranslatedResults(DETestRecordsISMessageDO deResults)
        {
            var nakList = new List<string>();
            var bSaveResult = false;

            var deviceManager = new iStatDevice();

            foreach (KeyValuePair<string, BaseDO> pair in deResults.ConvertedTestRecords)
            {
                // Reset for each record so that the outcome of one record does not decide whether
                // the next is NAKed.
                bSaveResult = false;
                // Null values, and any records met after the connector stops being Connected, are
                // skipped: they are neither saved nor NAKed. Example: if the connection drops
                // after record 2 of 5, records 3 to 5 appear in neither result.
                if (pair.Value != null && (this._connector.ConnectionStatus) == ConnectionStatus.Connected)
                {
                    try
                    {
                        if (pair.Value is TestRecordDO)
                        {
                            ((TestRecordDO)(pair.Value)).Device.SWVersion = this._connector.Configuration;

                            // The record's device software version is overwritten with the
                            // connector's Configuration value before saving, and a new DeviceDO is
                            // passed for each record.
                            deviceManager.ProcessData(new DeviceDO(), (TestRecordDO)pair.Value); 
                        }
                        // The two type checks are independent; a value that is neither type skips
                        // both and is still marked as saved, so it is never NAKed.
                        if (pair.Value is QCRecordDO)
                        {
                            var qcRecord = (QCRecordDO)pair.Value;
                            qcRecord.TestRecord.Device.SWVersion = this._connector.Configuration;
                            deviceManager.ProcessQCData(new DeviceDO(), qcRecord);
                        }

                        bSaveResult = true;
                    }
                    catch (DeviceDataException ex)
                    {
                        // All three catch blocks only log, differing in wording, and the loop
                        // moves on to the next record.
                        TraceLog.LogException(ObjectName.DECategory, ex);
                        TraceLog.LogInfo(ObjectName.DECategory, "Process data caused DeviceDataException, RecordId=" + pair.Key);
                    }
                    catch (DErrorDBException ex)
                    {
                        TraceLog.LogException(ObjectName.DECategory, ex);
                        TraceLog.LogInfo(ObjectName.DECategory, "Process data caused DErrorDBException, RecordId=" + pair.Key);
                    }
                    catch (Exception ex)
                    {
                        TraceLog.LogException(ObjectName.DECategory, ex);
                        TraceLog.LogInfo(ObjectName.DECategory, "Process data caused Exception, RecordId=" + pair.Key);
                    }
                    finally
                    {
                        // The finally runs on every path through the try, so a record whose
                        // processing threw is added once to the NAK list. Example: keys R1 and R2,
                        // with R2 throwing DeviceDataException, return [R2].
                        if (!bSaveResult)
                        {
                            nakList.Add(pair.Key);
                        }
                    }
                }
            }

            return nakList;
        }

        private void SendAckToDE(DETestRecordsISMessageDO ackNakRecords)
        {
            // Passes the message, with whatever NakList it carries, to the connector unchanged.
            _connector.SendMessage(ackNakRecords);
        }

        private void _OnStatusChangedEvent(ConnectionStatus status)
        {
            // The default StatusType Diagnostics remains for any status the switch below does not
            // list.
            var statusDo = new StatusISMessageDO
                {
                    ISType = this.InterfaceName,
                    StatusType = StatusTypeCode.Diagnostics,
                    Description = "DE Connectivity Status Changed",
                    ErrorType = ErrorTypeCode.Error
                };
            switch (status)
            {
                case ConnectionStatus.Connected:
                    statusDo.StatusType = StatusTypeCode.Connecting;
                    break;
                case ConnectionStatus.Disconnect:
                    statusDo.StatusType = StatusTypeCode.Disconnect;
                    statusDo.ErrorType = ErrorTypeCode.Info;
                    break;
                case ConnectionStatus.Connection_Error:
                    statusDo.StatusType = StatusTypeCode.Connect_Error;
                    statusDo.ErrorType = ErrorTypeCode.Error;
                    break;
            }
            // The ErrorType set in the switch is overwritten here: Connected ends as Error, and
            // every other status ends as Info and is recorded as Disconnect. Example:
            // Connection_Error gives StatusType Connect_Error, ErrorType Info and an ISTATDE
            // status of Disconnect.
            if (status == ConnectionStatus.Connected)
            {
                InformationSysMgr.Instance.SetConnectionStatus(ISName.ISTATDE, ConnectionStatus.Connected);
                // SendEmail_DE is called on both branches, so it runs on every status change the
                // connector reports.
                InformationSysMgr.Instance.SendEmail_DE();
                statusDo.ErrorType = ErrorTypeCode.Error;
            }
            else
            {
                InformationSysMgr.Instance.SetConnectionStatus(ISName.ISTATDE, ConnectionStatus.Disconnect);
                InformationSysMgr.Instance.SendEmail_DE();
                statusDo.ErrorType = ErrorTypeCode.Info;
            }

            // notify others
            this._FireMessageNotification(statusDo);
        }

        /// <summary>
        /// Compares messageId with the string names of three Operation values and ignores any other
        /// id; each match records an upload time for its data type.
        /// </summary>
        private void _OnMessageSentEvent(string messageId)
        {
            try
            {
                //Message Sent event will be triggered once messages are uploaded
                if (messageId == Operation.SetPatientsCompleted.ToString())
                {
                    this._SetiStatUploadTimes("iSTATDEPatient");
                }
                else if (messageId == Operation.SetOperatorsCompleted.ToString())
                {
                    this._SetiStatUploadTimes("iSTATDEOperator");
                }
                else if (messageId == Operation.SetLocationsInstrumentsCompleted.ToString())
                {
                    this._SetiStatUploadTimes("iSTATDELocationsInstruments");
                }
            }
            catch (DALException ex)
            {
                ConnectivityErrorInfo errorInfo = new ConnectivityErrorInfo()
                {
                    ErrorCode = ex.ErrorCode,
                    Message = ex.Message,
                    Message1 = ex.StringRepresentation,
                    ActionMessage = ex.Action,
                    InnerException = ex.InnerException
                };
                this._FireWorkerThreadExceptionEvent(errorInfo);
            }
            catch (Exception ex)
            {
                // Non-DAL failures are logged and reported with code LNEX_10214 and the message id
                // in Message1.
                TraceLog.LogException(ObjectName.DECategory, ex);
                ConnectivityErrorInfo errorInfo = new ConnectivityErrorInfo()
                {
                    ErrorCode = "LNEX_10214",
                    Message = "iSTAT/DE connectivity failed to process the message sent event of message: ",
                    Message1 = messageId,
                    ActionMessage = "Message Sent",
                    InnerException = ex
                };
                this._FireWorkerThreadExceptionEvent(errorInfo);
            }
        }

        /// <summary>
        /// Handles the event when connector throws exceptions
        /// </summary>
        /// <param name="errrorInfo"></param>
        private void _OnWorkerThreadExceptionEvent(ConnectivityErrorInfo errrorInfo)
        {
            // Connector errors are forwarded unchanged to this object's subscribers.
            this._FireWorkerThreadExceptionEvent(errrorInfo);
        }

        private void _SetiStatUploadTimes(string dataType)
        {
            // DateTime.Now is local time, so the stored upload time is local time and not UTC.
            DateTime dt = DateTime.Now;
            DataDownloadInfoMgr.GetInstance().SetiSTATDELastUploadTime(dt, dataType);
        }

        #endregion

        /// <summary>
        /// Reports Message Notification by calling Action Delegate.
        /// </summary>
        /// <param name="data"> iSMessage data object</param>
        private void _FireMessageNotification(BaseISMessageDO data)
        {
            // With no subscribers, the notification is dropped without error.
            if (this.MessageNotification != null)
            {
                this.MessageNotification(data);
            }
        }

        /// <summary>
        /// Fires WorkerThreadExceptionEvent event to the listeners.
        /// </summary>
        /// <param name="errorInfo">Exception information to be reported.</param>
        private void _FireWorkerThreadExceptionEvent(ConnectivityErrorInfo errorInfo)
        {
            // With no subscribers, the error report is dropped and nothing is thrown.
            if (this.WorkerThreadExceptionEvent != null)
            {
                this.WorkerThreadExceptionEvent(errorInfo);
            }
        }
    }
}
