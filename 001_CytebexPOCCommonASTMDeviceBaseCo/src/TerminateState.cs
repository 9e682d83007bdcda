using System.Net.Sockets;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class TerminateState : BaseState
    {
        public TerminateState(ConnectorStateContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Does nothing when ServerChannel is already null, so a second call is harmless. The
        /// channel is uninitialised first, so the read that the Close ends finds the session over;
        /// the socket is shut down in both directions before Close, so the peer sees an orderly end.
        /// </summary>
        public override void Enter()
        {
            ConnectorContext.ConnectorLogger.LogContent("High-Level State Machine Enters TerminateState.");
            if (ConnectorContext.ServerChannel != null)
            {
                ConnectorContext.ServerChannel.Uninitialize();
                ConnectorContext.Socket.Shutdown(SocketShutdown.Both);
                ConnectorContext.Socket.Close();
                ConnectorContext.ServerChannel = null;
            }
        }
    }
}
