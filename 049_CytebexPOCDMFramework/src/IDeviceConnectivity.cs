/*
 * Defines the connection-status event kinds, a service contract to register and unregister a
 * device, and the members of a device connection. A connection is set up by Initialize with a
 * DeviceConnectivityDO and torn down by Uninitialize, and it opens and closes through Connect and
 * Disconnect. It sends untyped messages and reports its status, its connector, worker-thread
 * errors and received hello messages through properties and events.
 */
using System;
using System.ServiceModel;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    public enum DMEventType
    {
        ConnectionStatusChange,
        ConnectionStatusPoll
    }
    [ServiceContract]
    public interface IDeviceConnectivityMgr
    {
        [OperationContract]
        bool RegisterDevice();
        [OperationContract]
        bool UnRegisterDevice();
    }
    /// <summary>
    /// Interface for all DM sub connectivity class.
    /// 
    /// All connectivity classes need to implement the IDeviceConnectivity interface
    /// </summary>
    public interface IDeviceConnectivity
    {
        event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        ConnectionStatus ConnectivityStatus { get; }

        DeviceConnectivityDO ConnectivityDO { get; }
        IProtocolConnector Connector { get; }

        /// <summary>
        /// DeviceDO is the only settable property here; the others are read-only.
        /// </summary>
        DeviceDO DeviceDO { get; set; }

        event Action<BaseISMessageDO> HelloMessageReceivedEvent;

        void Initialize( DeviceConnectivityDO connectivityDO );
        void Uninitialize();

        void Connect();
        void Disconnect();
        void SendMessage( object messageDO );

        DeviceConnectivityDO CreateConfigDO();
    }
}
