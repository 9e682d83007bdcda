/*
 * Builds iStat/DE connector settings. Init checks that the record has a setting, copies the
 * connection and setting names, and applies fixed polling intervals and a record limit from
 * Constants.
 */
using Cytebex.POC.DM.iStatDEConnectivity;
using Cytebex.POC.Common.POCT1Connectors;
using Cytebex.POC.Framework;
using System;
using System.Linq;

namespace Cytebex.POC.DM.ConnectivityManagement
{
    class ISTATConnectorConfig : IConnectorConfig
    {
        public IConnectorConfig ConnectorConfig { get { return this; } }
        public ConnectorConfigDO ConnectorConfigDO { get { return _iStatDEConfig; } }
        public string ConnectorType { get { return Constants.iStatDEConnector; } }
        
        private iStatDEConnectorConfigDO _iStatDEConfig = new iStatDEConnectorConfigDO();

        public bool Init(ConnectivityDO conn)
        {
            try
            {
                // Only the first setting's Name is used, and Init returns false when there is
                // none.
                ConnectivitySettingDO cSetting = conn.ConnectivitySettings.FirstOrDefault();

                if (cSetting == null)
                {
                    return false;
                }
                
                // Unlike the other configs, this object is written in place rather than replaced,
                // so a failed Init leaves earlier values in ConnectorConfigDO.
                _iStatDEConfig.Name = conn.Name;
                _iStatDEConfig.SettingsName = cSetting.Name;
                _iStatDEConfig.TestResultQueryIntervalInSeconds = Constants.TESTRESULT_QUERY_INTERVAL_IN_SECONDS;
                _iStatDEConfig.LocationsInstrumentsIntervalInMinutes = Constants.SET_LOCATIONS_INSTRUMENTS_INTERVAL_IN_MINUTES;
                _iStatDEConfig.OperatorsIntervalInMinutes = Constants.SET_OPERATORS_INTERVAL_IN_MINUTES;
                _iStatDEConfig.MaximumUnsentTestRecordCountRequested = Constants.MAX_UNSENT_TESTRECORD_COUNT_REQUESTED;

            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }
    }
}
