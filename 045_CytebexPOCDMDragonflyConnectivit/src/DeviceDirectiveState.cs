namespace Cytebex.POC.DM.DragonflyConnectivity
{
    using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;
    using Cytebex.POC.Framework;
    using Cytebex.POC.Framework.DMLMessage;

    /// <summary>
    /// Defines actions for device directive DFE state.
    /// </summary>
    public class DeviceDirectiveState : BaseState
    {
        /// <summary>
        /// Initializes a new instance of the DeviceDirectiveState class.
        /// </summary>
        /// <param name="context">Context of the connector.</param>
        public DeviceDirectiveState(DMtoDFConnectorContext context) : base(context)
        {
        }

        /// <summary>
        /// Enters the state; no action is taken.
        /// </summary>
        public override void Enter()
        {
        }
    }
}
