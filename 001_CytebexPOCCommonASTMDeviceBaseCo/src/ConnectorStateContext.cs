/*
 * Holds the state that one connector session passes between its receive, process, send and
 * terminate states: logger, start time, session number, channel, socket, the send flag and the
 * received lines.
 */
using Cytebex.POC.Common.Utilities.Logger;
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Shared state of one device connectivity session
    /// </summary>
    public class ConnectorStateContext
    {
        public DMLogger ConnectorLogger { get; set; }

        public DateTime SessionStartTime { get; set; }

        public int SessionID { get; set; }

        public ASTMServerChannel ServerChannel { get; set; }

        public Socket Socket { get; set; }

        public bool IsSendingSupported { get; set; }

        public List<string> ReceivedMessage { get; set; }
    }
}
