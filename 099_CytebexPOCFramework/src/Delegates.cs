/*
 * Declares the handler signatures for connection changes, connectivity messages and received
 * messages, each taking a sender and args.
 */
namespace Cytebex.POC.Framework
{
    public delegate void ConnectionChangedHandler(object sender, ConnectionEventArgs args);

    public delegate void ConnectivityMessageHandler(object sender, ConnectivityEventArgs args);

    public delegate void MessageReceivedHandler(object sender, MessageEventArgs args);
}
