/*
 * Connects one i-STAT device to the device manager through a POCT1 protocol connector. Initialize
 * casts the configuration, loads the matching DeviceDO from the database, creates the connector
 * through the object factory and subscribes to its events. Connection status changes and explicit
 * disconnects are written back to the device row's Connected flag. Sent-message events become
 * status messages routed through _OnMessageNotification, which calls any handler registered for
 * the message's runtime type name and then raises MessageNotification. Initialize must run before
 * Connect, Disconnect or any connector event, and Uninitialize detaches the handlers and drops the
 * connector.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.POCT1Connectors;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects;
using System.IO.Ports;
using System.Linq;
using System.Linq.Expressions;

namespace Cytebex.POC.DM.iSTATDevice
{
    public class iSTATConnectivity : IDeviceConnectivity
    {
        #region 'private' memebers

        private IPOCT1ProtocolConnector _connector;
        private iSTATConnectivityDO _connectivityInfo;
        private DeviceDO _deviceDO;
        private delegate void ProcessMessageDelegate(BaseISMessageDO msg);

        /// <summary>
        /// Dictionary for call back method mapping.
        /// </summary>
        private Dictionary<string, ProcessMessageDelegate> _callbackList;

        #endregion

        #region IDeviceConnectivity Members

        public event Action<BaseISMessageDO> MessageNotification;

        /// <summary>
        /// Exception handler
        /// </summary>
        public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        /// <summary>
        /// Event of hello message received.
        /// </summary>
        public event Action<BaseISMessageDO> HelloMessageReceivedEvent;

        /// <summary>
        /// Get the connectivity config DO.
        /// </summary>
        public DeviceConnectivityDO ConnectivityDO
        {
            get { return _connectivityInfo; }
        }

        public ConnectionStatus ConnectivityStatus
        {
            get
            {
                // After Uninitialize, or before Initialize, there is no connector, so the status
                // reads STOPPED instead of throwing.
                return _connector == null ? ConnectionStatus.STOPPED : _connector.ConnectionStatus;
            }
        }

        public IProtocolConnector Connector
        {
            get
            {
                return _connector;
            }
        }

        public DeviceDO DeviceDO
        {
            get { return _deviceDO; }
            set { _deviceDO = value; }
        }

        public void Initialize(DeviceConnectivityDO connectivityDO)
        {
            // Any other DeviceConnectivityDO subtype makes this cast throw InvalidCastException
            // before anything else is set up.
            _connectivityInfo = (iSTATConnectivityDO)connectivityDO;

            // Matches on both name and serial number; FirstOrDefault yields null when no row
            // matches, and Disconnect and the status handler then dereference that null.
            _deviceDO = DataAccessor.GetInstance().LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                .Where(c => c.Name.Equals(connectivityDO.Name) && c.SerialID.Equals(connectivityDO.SerialNo)).FirstOrDefault();
            // The connector is resolved by registered name from the object factory, so its
            // concrete type is decided by factory configuration, not by this class.
            _connector = (IPOCT1ProtocolConnector)CommonObjectFactory.CreateObject("DMtoDevSynchronousConnector");
            _connector.Initialize(connectivityDO.ConnectorConfigDO);

            _callbackList = new Dictionary<string, ProcessMessageDelegate>();
            _callbackList.Add("TestRecordsISMessageDO", _ProcessTestResults);


            // Handlers are attached only after the callback map exists, because a sent-message
            // event routes through _OnMessageNotification, which reads _callbackList.
            _connector.ReceivedMessageEvent += this._connector_ReceivedMessageEvent;
            _connector.StatusChangedEvent += this._connector_StatusChangedEvent;
            _connector.MessageSentEvent += this._connector_MessageSentEvent;
            _connector.MessageAcknowledged += this._connector_MessageAcknowledged;
            _connector.RequestUpdateListData += this._connector_RequestUpdateListData;
        }

        public void Uninitialize()
        {
            if (_connector != null)
            {
                // The connector is uninitialized before its handlers are removed. Setting it to
                // null makes a second call a no-op and makes ConnectivityStatus report STOPPED.
                _connector.Uninitialize();
                _connector.ReceivedMessageEvent -= this._connector_ReceivedMessageEvent;
                _connector.StatusChangedEvent -= this._connector_StatusChangedEvent;
                _connector.MessageSentEvent -= this._connector_MessageSentEvent;
                _connector.MessageAcknowledged -= this._connector_MessageAcknowledged;
                _connector.RequestUpdateListData -= this._connector_RequestUpdateListData;
                _connector = null;
            }
        }

        public void Connect()
        {
            _connector.Connect();
        }

        public void Disconnect()
        {
            _connector.Disconnect();
            // Disconnect persists Connected = 0 itself rather than waiting for a status event, so
            // the stored flag is cleared even if the connector raises none.
            _deviceDO.Connected = (byte)(0);
            _deviceDO.SetState(DOState.MODIFIED);
            DataAccessor.GetInstance().SaveChanges(_deviceDO);
        }

        public void SendMessage(object messageDO)
        {
            // Do nothing!!
        }

        public DeviceConnectivityDO CreateConfigDO()
        {
            // Returns a fresh default configuration without storing it on this instance; a caller
            // must pass it to Initialize for it to take effect.
            var connConfig = new iSTATConnectivityDO();
            connConfig.ConnectorConfigDO = new POCT1ConnectorConfigDO();
            connConfig.ConnectorConfigDO.Name = "POCT1 Synchronous";
            return connConfig;
        }

        #endregion

        #region private functions

        private void _connector_ReceivedMessageEvent(object message)
        {
        }

        private void _connector_StatusChangedEvent(ConnectionStatus status)
        {
            // Only CONNECTED maps to 1; every other status, including transitional ones, is saved
            // as 0, and each change is written to the database immediately.
            if (status == ConnectionStatus.CONNECTED)
            {
                _deviceDO.Connected = (byte)(1);
            }
            else
            {
                _deviceDO.Connected = (byte)(0);
            }

            _deviceDO.SetState(DOState.MODIFIED);
            DataAccessor.GetInstance().SaveChanges(_deviceDO);
        }

        private void _connector_MessageSentEvent(string messageId)
        {
            // The status message takes its ISType from the configuration name and carries the
            // connector's message id, so listeners can correlate it with the message that was
            // sent.
            StatusISMessageDO statusDO = new StatusISMessageDO
            {
                ISType = _connectivityInfo.Name,
                StatusType = StatusTypeCode.Ok,
                ErrorType = ErrorTypeCode.Success,
                Description = "Message Sent",
                MessageId = messageId,
            };
            _OnMessageNotification(statusDO);
        }

        private void _connector_MessageAcknowledged(BaseISMessageDO message)
        {
            // no need to implement.                 
        }

        private void _connector_RequestUpdateListData()
        {
            // no need to implement!
        }

        /// <summary>
        /// Route message notification.
        /// </summary>
        private void _OnMessageNotification(BaseISMessageDO data)
        {
            // StatusISMessageDO has no entry in the map, so sent-message notifications skip this
            // step and only raise MessageNotification.
            if (_callbackList.ContainsKey(data.GetType().Name))
            {
                _callbackList[data.GetType().Name](data);
            }

            if (MessageNotification != null)
            {
                MessageNotification(data);
            }
        }

        private void _ProcessTestResults(BaseISMessageDO data)
        {
        }
        #endregion

    }
}
