/*
 * Connects, disconnects and sends string data to a named destination.
 */
namespace Cytebex.POC.Framework
{
    public interface IChannel
    {
        bool IsConnected { get; }

        void Connect();

        void Disconnect();

        void Send(string data, string destination);
    }
}
