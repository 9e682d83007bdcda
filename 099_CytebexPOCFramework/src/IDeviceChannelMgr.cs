/*
 * Holds device transport channels in a string-keyed map and exposes a listening port. AddChannel
 * and RemoveChannel take a host name and a channel. Only the map property is read-only; the
 * dictionary it returns can still be changed.
 */
using System.Collections.Generic;
using System.Net.Sockets;

namespace Cytebex.POC.Framework
{
    public interface IDeviceChannelMgr
    {

        int ListeningPort {get; set;}

        Dictionary<string, ITransportChannel> DeviceChannelMap { get; }

        void Initialize();

        void UnInitialize();

        void AddChannel(string hostName, ITransportChannel channel);

        void RemoveChannel(string hostName, ITransportChannel channel);
    }
}
