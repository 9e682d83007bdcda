/*
 * Builds HL7 connector settings from a connectivity record. Init takes the first setting and
 * routes its host and port by channel direction. It fills retry and timeout values, using defaults
 * where the setting holds null or zero, and stores the result for ConnectorConfigDO. Failures,
 * including a record without settings, return false instead of throwing.
 */
using Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using System;
using System.Linq;

namespace Cytebex.POC.DM.ConnectivityManagement
{
    class HL7ConnectorConfig : IConnectorConfig
    {
        public IConnectorConfig ConnectorConfig { get { return this; } }
        public ConnectorConfigDO ConnectorConfigDO { get { return _hl7Config; } }
        public string ConnectorType { get { return Constants.HL7ProtocolConnector; } }

        private HL7ConnectorConfigDO _hl7Config = new HL7ConnectorConfigDO();        
        
        public bool Init(ConnectivityDO conn)
        {
            try
            {

                // The object is reset first, so a false return still leaves ConnectorConfigDO
                // holding an empty object.
                _hl7Config = new HL7ConnectorConfigDO();
                ConnectivitySettingDO cSetting = conn.ConnectivitySettings.FirstOrDefault();

                if (cSetting == null)
                {
                    return false;
                }

                // OUTBOUND means this side connects out to HostAddress and Port; INBOUND means it
                // listens on Port. A channel matching neither, ignoring case, sets no address or
                // port.
                if (string.Compare(cSetting.Channel, Constants.OUTBOUND, true) == 0)
                {
                    _hl7Config.ClientChannelRemoteIP = cSetting.HostAddress;
                    _hl7Config.ClientChannelRemotePort = cSetting.Port;
                }
                else if (string.Compare(cSetting.Channel, Constants.INBOUND, true) == 0)
                {
                    _hl7Config.ServerChannelPort = cSetting.Port;
                }

                if (string.Compare(conn.CodingType, Constants.EnabledWithLoinc, true) == 0)
                {
                    _hl7Config.Loinc = "TRUE";
                }

                if (string.Compare(conn.CodingType, Constants.EnabledWithSnomed, true) == 0)
                {
                    _hl7Config.Snomed = "TRUE";
                }

                AppCacheMgr appCacheMgr = AppCacheMgr.GetInstance();
                // Null and zero both count as unset. ConnectRetry falls back to 0, ConnectTimeout
                // to 10, SendRetry to 3 and SendTimeout to 5, so a ConnectTimeout of 0 becomes 10
                // while 20 stays 20.
                var connectRetry = cSetting.ConnectRetry == null || cSetting.ConnectRetry == 0 ? 0 : cSetting.ConnectRetry;
                var connectTimeout = cSetting.ConnectTimeout == null || cSetting.ConnectTimeout == 0 ? 10 : cSetting.ConnectTimeout;
                var sendRetry = cSetting.SendRetry == null || cSetting.SendRetry == 0 ? 3 : cSetting.SendRetry;
                var sendTimeout = cSetting.SendTimeout == null || cSetting.SendTimeout == 0 ? 5 : cSetting.SendTimeout.Value;
                // The casts never meet null, because each null case was replaced above.
                _hl7Config.ConnectRetries = (int)connectRetry;
                _hl7Config.ConnectTimeout = (int)connectTimeout;
                _hl7Config.SendRetry = (int)sendRetry;
                _hl7Config.SendTimeout = sendTimeout;
                _hl7Config.Delimiters = Constants.DELIMETERS;
                _hl7Config.MessageType = conn.MessageType;

                _hl7Config.Name = conn.Name;
                _hl7Config.SettingsName = cSetting.Name;
                
            }
            catch (Exception ex)
            {
                // Exceptions are swallowed, so callers see only false.
                return false;
            }

            return true;
        }

       
    }
}
