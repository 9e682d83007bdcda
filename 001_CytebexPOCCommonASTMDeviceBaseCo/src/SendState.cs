/*
 * A state whose Enter does nothing, so entering it only passes through.
 */
namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public class SendState : BaseState
    {
        public SendState(ConnectorStateContext context) : base(context)
        {
        }

        public override void Enter()
        {
        }
    }
}
