/*
 * Enter has an empty body, so entering this state sends no message to the meter, queries nothing
 * from the exchange manager and leaves the device context as it was.
 */
using Cytebex.POC.Common.POCT1BaseConnector;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.CysaVex
{
    public class OperatorUpdatedByMeterState : BaseState
    {
        #region Constructor

        public OperatorUpdatedByMeterState(DMtoMeterConnectorContext context) : base(context) { }

        #endregion Constructor

        #region Public Methods

        public override void Enter(IDataExchangeMgr exchangeMgr)
        {
            // Do nothing. Operator has been refreshed.
        }

        #endregion Public Methods
    }
}
