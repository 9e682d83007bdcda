/*
 * Builds POCT1 connector settings for a TCP transport. Init fills a new object from the first
 * connectivity setting and from Constants. It publishes that object to ConnectorConfigDO only
 * after every field is set.
 */
using Cytebex.POC.Common.POCT1Connectors;
using Cytebex.POC.Framework;
using System;
using System.Linq;

namespace Cytebex.POC.DM.ConnectivityManagement
{
    class POCT1ConnectorConfig : IConnectorConfig
    {
        public IConnectorConfig ConnectorConfig { get { return this; } }
        public ConnectorConfigDO ConnectorConfigDO { get { return _poct1Config; } }
        public string ConnectorType { get { return Constants.DMToDevContinuousConnector; } }

        private POCT1ConnectorConfigDO _poct1Config = new POCT1ConnectorConfigDO();

        public bool Init(ConnectivityDO conn)
        {
            try
            {
                // The new object is built in a local variable, so a false return or an exception
                // keeps the previously published config.
                POCT1ConnectorConfigDO poct1Config = new POCT1ConnectorConfigDO();
                ConnectivitySettingDO cSetting = conn.ConnectivitySettings.FirstOrDefault();

                if (cSetting == null)
                {
                    return false;
                }

                poct1Config.TransportType = Constants.TRANSPORT_TYPE;
                poct1Config.RemoteHostName = cSetting.HostAddress;
                // RemotePort and MaxConnectRetry are each assigned twice below. The later values,
                // REMOTE_LISTINENING_PORT and MAX_REMOTE_CONNECT_RETRY, are the ones that remain.
                // The setting's Port ends up as LocalListeningDataPort.
                poct1Config.RemotePort = cSetting.Port;
                poct1Config.KeepAliveTime = Constants.KEEP_ALIVE_TIME;
                poct1Config.KeepAliveResponseTimeout = Constants.KEEP_ALIVE_RESPONSE_TIMEOUT;
                poct1Config.SendResponseTimeout = Constants.SEND_RESPONSE_TIMEOUT_POCT1;
                poct1Config.MaximumRetry = Constants.MAX_RETRY;
                poct1Config.MaxConnectRetry = Constants.MAX_CONNECT_RETRY;
                poct1Config.LocalListeningDataPort = cSetting.Port;
                poct1Config.RemotePort = Constants.REMOTE_LISTINENING_PORT;
                poct1Config.MaxConnectRetry = Constants.MAX_REMOTE_CONNECT_RETRY;
                poct1Config.RemoteConnectRetryTime = Constants.REMOTE_CONNECT_RETRY_TIME;
                poct1Config.Name = conn.Name;
                poct1Config.SettingsName = cSetting.Name;
                // Publishing happens last, only after Name and SettingsName are filled.
                _poct1Config = poct1Config;
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }
        
    }
}
