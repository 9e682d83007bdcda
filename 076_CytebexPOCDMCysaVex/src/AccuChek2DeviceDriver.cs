/*
 * Connects the AccuChek2 meter to the connector framework: each getter returns a new Telvimex data
 * exchange manager or Telvimex connector parameters object, and the state machine is built over
 * the driver's ConnectorContext.
 */
using Cytebex.POC.Common.POCT1BaseConnector;
using Cytebex.POC.Common.Utilities.Logger;


namespace Cytebex.POC.DM.CysaVex
{
    public class AccuChek2DeviceDriver : DeviceModelDriverBase
    {
        public override IDataExchangeMgr GetDataExchangeMgr()
        {
            return new TelvimexDataExchangeMgr();
        }


        public override IStateMachine GetStateMachine()
        {
            return new AccuChek2StateMachine(ConnectorContext);
        }

        public override ConnectorParameters GetConnectorParameters()
        {
            return new TelvimexConnectorParameters();
        } 
    }
}
