using System.Threading;

namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    /// <summary>
    /// Blocks the state machine until the server channel delivers one message.
    /// </summary>
    public class ReceiveState : BaseState
    {
        private readonly ManualResetEvent _dataReceivedEvent = new ManualResetEvent(false);

        public ReceiveState(ConnectorStateContext context)
            : base(context)
        {
            _dataReceivedEvent.Reset();
        }

        public override void Enter()
        {
            ConnectorContext.ConnectorLogger.LogContent("High-Level State Machine Enters ReceiveState.");

            // Add listener to ServerChannel. The message can be received as soon as the state is set to Receiving state.
            ConnectorContext.ServerChannel.ASTMMessageReceived += _ServerChannelMessageReceivedEvent;

            // The event is never reset after a Set, so a second Enter on the same instance returns
            // at once with the old data.
            _dataReceivedEvent.WaitOne();
        }

        /// <summary>
        /// Unsubscribes first so that only one message is taken per cycle. The data is stored
        /// before Set so that the waiting thread sees it.
        /// </summary>
        private void _ServerChannelMessageReceivedEvent(object sender, ASTMMessageReceivedEventArgs args)
        {
            // Remove listener to ServerChannel. If max cycles reached, the ConnectorCycles will stop running.
            ConnectorContext.ServerChannel.ASTMMessageReceived -=
                _ServerChannelMessageReceivedEvent;

            int totalRecords = args.ReceivedMessage.Count;
            ConnectorContext.ConnectorLogger.LogContent(string.Format(
                    "High-Level ReceiveState: Received message of {0} records, Message receive status: {1}.", totalRecords, args.Status ? "Completed" : "Incomplete"));

            ConnectorContext.ReceivedMessage = args.ReceivedMessage;
            _dataReceivedEvent.Set();
        }
    }
}
