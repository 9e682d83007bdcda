/*
 * Two-way flag for message flow: Sending is 0, Receiving 1.
 */
namespace Cytebex.POC.Framework.Communicator_Messaging.ConnectivityManager
{
    public enum MessageDirection { Sending = 0, Receiving = 1 }
}
