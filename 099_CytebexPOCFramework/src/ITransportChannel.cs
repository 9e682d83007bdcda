/*
 * Sends text messages over a connection configured from a channel data object. Events report
 * connection changes, arriving messages and errors on worker threads, and methods connect, pause,
 * resume and disconnect it.
 */
using System;

namespace Cytebex.POC.Framework
{
    public interface ITransportChannel
    {
        TransportChannelDO ChannelInfo { get; }

        event ConnectionChangedHandler OnConnectionChanged;

        event Action<string> OnMessageArrived;

        event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        ConnectionStatus ConnectionStatus { get; }

        void Initialize(TransportChannelDO channelDO);

        void Uninitialize();

        void Connect();

        void Disconnect();

        void Send(string message);

        void SetRemotePort(short port);

        void Pause();

        void Resume();
    }
}
