/*
 * Carries one text message with a connectivity event; the connector's Abort handler accepts it but
 * does not read it.
 */
using System;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class ASTMConnectivityEventArgs : EventArgs
    {
        public readonly string Message;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="msg"></param>
        public ASTMConnectivityEventArgs(string msg)
        {
            Message = msg;
        }
    }
}
