/*
 * A connector state whose Enter does nothing: it sends, receives, saves and logs nothing, so
 * entering it leaves the socket and device context unchanged.
 */
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Common.POCT1BaseConnector.POCT1Messages;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.DMLMessage;


namespace Cytebex.POC.Common.POCT1BaseConnector
{
    public class DeviceDirectiveState : BaseState
    {
        #region [Constructors]

        public DeviceDirectiveState(DMtoMeterConnectorContext context) : base(context) { }
        #endregion // [Constructors]

        #region [Methods]
        public override void Enter(IDataExchangeMgr exchangeMgr)
        {
        }

        #endregion
    }

}
