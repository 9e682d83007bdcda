/*
 * Adds to a transport channel access to the remote socket and IP, a way to hook onto an existing
 * socket, and string or byte sends with a response flag.
 */
using System.Net.Sockets;

namespace Cytebex.POC.Framework
{
    public interface ITCPIPTransportChannel : ITransportChannel
    {
        Socket RemoteSocket
        { get; }

        string RemoteHostIp
        { get; set; }

        void HookToRemoteSocket(string remoteIp, Socket socket);

        void Send(string message, bool sendResponse);

        void Send(byte[] message, bool sendResponse);
    }
}
