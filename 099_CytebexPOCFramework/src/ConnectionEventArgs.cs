/*
 * Carries a connection status and a host name as event data. The constructor sets both, and the
 * public setters still let either change afterwards.
 */
using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Connectivity event arguments
    /// </summary>
    public class ConnectionEventArgs : EventArgs
    {
        public ConnectionEventArgs(ConnectionStatus status, string hostName)
        {
            HostStatus = status;

            HostName = hostName;
        }

        public ConnectionStatus HostStatus
        {
            set;
            get;
        }

        public string HostName
        {
            set;
            get;
        }
    }
}
