/*
 * Base for the connector's high-level states: each keeps the ConnectorStateContext it was given
 * and does its work in Enter.
 */
namespace Cytebex.POC.Common.ASTMDeviceBaseConnector
{
    public abstract class BaseState
    {
        protected ConnectorStateContext ConnectorContext { get; set; }

        public BaseState(ConnectorStateContext context)
        {
            ConnectorContext = context;
        }

        public abstract void Enter();

        protected virtual bool _IsSupported()
        {
            return true;
        }
    }
}
