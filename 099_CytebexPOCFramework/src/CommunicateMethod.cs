/*
 * Event argument types that carry either a connection status or an XML message string to event
 * handlers.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class ConnectionEventArgs : EventArgs
    {
       public ConnectionStatus ConnectionStatus {set; get;}
    }

    public class MessageEventArgs : EventArgs
    {
       public string XmlMessage{set; get;}
    }
}
