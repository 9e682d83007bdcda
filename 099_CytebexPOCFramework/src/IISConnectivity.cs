/*
 * Connects to an information server from a configuration and sends messages to it. Events report
 * incoming messages and errors on worker threads.
 */
using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Interface for the information server connectivity
    /// </summary>
    public interface IISConnectivity
    {
        event Action<BaseISMessageDO> MessageNotification;

        event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        ConnectivityConfigDO ConfigDO { get; }

        ConnectionStatus ConnectionStatus { get; }

        /// <summary>
        /// Unlike ConnectionStatus, DeviceStatus has a setter, so callers can assign the device
        /// condition.
        /// </summary>
        DeviceCondition DeviceStatus {get; set;}

        void Initialize(ConnectivityConfigDO configDO);

        void Uninitialize();

        bool Connect();

        void Disconnect();

        void Send(BaseISMessageDO messageDO);
    }
}
