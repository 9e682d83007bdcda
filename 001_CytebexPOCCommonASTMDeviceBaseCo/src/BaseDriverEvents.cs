using System;
using Cytebex.POC.Framework;
namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// COnnection changed event
    /// </summary>
    public class ConnectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Connection status
        /// </summary>
        public ConnectionStatus ConnectionStatus;

        /// <summary>
        /// Connnection changed event args
        /// </summary>
        /// <param name="connectionStatus"></param>
        public ConnectionChangedEventArgs(ConnectionStatus connectionStatus)
        {
            // A public field rather than a property, so handlers can overwrite it.
            this.ConnectionStatus = connectionStatus;
        }
    }

    /// <summary>
    /// State MAchine Failture Event Args
    /// </summary>
    public class StateMachineFailureEventArgs:EventArgs
    {
        /// <summary>
        /// Holds the message text as given; it may be null or empty.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// State MAchine Failture Event Args
        /// </summary>
        /// <param name="message"></param>
        public StateMachineFailureEventArgs(string message)
        {
            // No check is made on the message before it is stored.
            this.ErrorMessage = message;
        }
    }
}
