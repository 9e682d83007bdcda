using System;
using System.Linq;

namespace Cytebex.POC.Framework
{
    #region TransportChannelConfigDO
    /// <summary>
    /// Represents a transport channel to the server
    /// </summary>
    public class TransportChannelConfigDO
    {
        /// <summary>
        /// The consuming code must specify the transport type. ie, tcpip, namedpipe.
        /// </summary>
        public TransportChannelType Type { get; set; }
    }
    #endregion


    /// <summary>
    /// A placeholder entity for a transport channel.
    /// </summary>
    public class TransportChannelDO
    {
        /// <summary>
        /// The destination name, the target address host name which maps to a legend
        /// defined in the LIS Host Access File.
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// Target IP address as defined in RegistrationResponseMessageDO.
        /// </summary>
        public string IPAddress { get; set; }

        /// <summary>
        /// The port parameter for TCP/IP channel.
        /// Specifies the TCP/IP port number used for channel.
        /// May be different from what is defined in the Legend and Device Registration Request.
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// The interval of the heartbeat messages that will be sent to the listner at run-time.
        /// </summary>
        public int HeartBeatIntervalInMilliSeconds { get; set; }

        /// <summary>
        /// The client socket timeout attribute in millisceond.
        /// </summary>
        public int TimeoutIntervalInMilliSeconds { get; set; }

    }
    
    /// <summary>
    /// A place holder represents specifc attributes required by a TCP/IP based socket channel
    /// </summary>
    public class TcpIPTransportChannelConfigDO : TransportChannelDO
    {
        /// <summary>
        /// Specifies the transport channel to create in support of this connection.
        /// </summary>
        public TransportChannelType TransportType { get; set; }

        /// <summary>
        /// The destination name, the target address host name which maps to a legend
        /// defined in the LIS Host Access File.
        /// </summary>
        public string RemoteHost { get; set; }

        /// <summary>
        /// The port parameter for TCP/IP channel, a hardcoded number from the stand point
        /// of this module.
        /// </summary>
        public string RemotePort { get; set; }

        /// <summary>
        /// SendResponseTimeout
        /// </summary>
        public string SendResponseTimeout { get; set; }

        /// <summary>
        /// The port this connector should listen for data on.
        /// </summary>
        public string LocalListeningDataPort { get; set; }

        /// <summary>
        /// How many seconds to wait before retrying to connect to a remote host
        /// </summary>
        public int RemoteConnectRetryTime { get; set; }

        /// <summary>
        /// The amount of times this connector should try to connect to a remote host
        /// before giving up
        /// </summary>
        public int MaxRemoteConnectRetry { get; set; }
        

    }


}
