/*
 * Event data carrying one text message, set in the constructor and read through a readonly field.
 */
using System;

namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class DragonflyConnectivityEventArgs : System.EventArgs
    {
        public readonly string Message;

        public DragonflyConnectivityEventArgs(string msg)
        {
            Message = msg;
        }
    }
}
