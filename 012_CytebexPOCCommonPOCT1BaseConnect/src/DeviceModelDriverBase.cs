/*
 * Base for device drivers: holds the session context that DMtoMeterConnector assigns and leaves
 * the data exchanger, state machine and size parameters to subclasses.
 */
namespace Cytebex.POC.Common.POCT1BaseConnector
{
    /// <summary>
    /// Device
    /// </summary>
    public abstract class DeviceModelDriverBase : IDeviceModelDriver
    {
        #region IDeviceModelDriver Members

        public DMtoMeterConnectorContext ConnectorContext { get; set; }

        #endregion

        public abstract IDataExchangeMgr GetDataExchangeMgr();
        public abstract IStateMachine GetStateMachine();
        public abstract ConnectorParameters GetConnectorParameters();
    }
}
