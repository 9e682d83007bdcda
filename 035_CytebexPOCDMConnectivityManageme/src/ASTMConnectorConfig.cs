/*
 * Builds the ASTM connector settings from a stored connectivity record. Init reads the record's
 * first setting and combines its host, port, password and retry count with fixed values from
 * Constants. ConnectorConfigDO then exposes the result, so Init must run before it is read for a
 * connection. Init reports failure as false rather than throwing.
 */
using Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using System;
using System.Linq;

namespace Cytebex.POC.DM.ConnectivityManagement
{
    class ASTMConnectorConfig : IConnectorConfig
    {   
        public IConnectorConfig ConnectorConfig { get { return this; } }
        public ConnectorConfigDO ConnectorConfigDO { get { return _astmConfig; } }        
        public string ConnectorType { get { return Constants.ASTMProtocolConnector; } }

        private ASTMConnectorConfigDO _astmConfig = new ASTMConnectorConfigDO();        
        
        public bool Init(ConnectivityDO conn)
        {
            try
            {

                // The object is replaced before the empty-settings check, so a false return leaves
                // ConnectorConfigDO holding a blank object rather than the previous connection's
                // values.
                _astmConfig = new ASTMConnectorConfigDO();

                // Only the first setting is used; an empty collection gives null and Init returns
                // false.
                ConnectivitySettingDO cSetting = conn.ConnectivitySettings.FirstOrDefault();

                if (cSetting == null)
                {
                    return false;
                }

                
                _astmConfig.Delimiters = Constants.DELIMETERS;
                _astmConfig.SenderID = Constants.SENDERID;
                _astmConfig.ReceiverID = Constants.RECEIVERID;
                _astmConfig.Password = cSetting.Password;

                _astmConfig.LinkType = conn.LinkType;
                _astmConfig.ComParameters = Constants.COM_PARAMETERS;

                // The link type match ignores case. A Serial link puts the numeric port into
                // ComPort and fixes Port at "0", so Port 3 becomes ComPort "3". Any other link
                // type besides Network leaves ComPort, BaudRate and Port unset.
                if (string.Compare(conn.LinkType, "Serial", true) == 0)
                {
                    _astmConfig.ComPort = cSetting.Port.ToString();
                    _astmConfig.BaudRate = cSetting.BaudRate;
                    _astmConfig.Port = "0";
                }
                else if (string.Compare(conn.LinkType, "Network", true) == 0)
                {
                    _astmConfig.Port = cSetting.Port.ToString();
                }

                // CodingType is matched, ignoring case, against enum names from Constants; both
                // flags stay unset for NotEnabled or any unknown value.
                if (string.Compare(conn.CodingType, Constants.EnabledWithLoinc, true) == 0)
                {
                    _astmConfig.Loinc = "TRUE";
                }

                if (string.Compare(conn.CodingType, Constants.EnabledWithSnomed, true) == 0)
                {
                    _astmConfig.Snomed = "TRUE";
                }

                _astmConfig.HostName = cSetting.HostAddress;             
                
                AppCacheMgr appCacheMgr = AppCacheMgr.GetInstance();
                                
                // A missing retry count becomes "0" and a count of 4 becomes "4"; all retry and
                // timing fields are stored as strings.
                _astmConfig.ConnectRetries = (cSetting.ConnectRetry.HasValue) ? cSetting.ConnectRetry.ToString() : 0.ToString();
                _astmConfig.ConnectRetryWaitTime = Constants.CONNECT_RETRY_WAIT_TIME.ToString();
                _astmConfig.SendResponseTimeout = Constants.SEND_RESPONSE_TIMEOUT_ASTM.ToString();
                _astmConfig.ReceiveTimeout = Constants.RECEIVE_TIMEOUT_ASTM.ToString();
                _astmConfig.QueryResponseTimeout = Constants.QUERY_RESPONSE_TIMEOUT.ToString();
                _astmConfig.Name = conn.Name;
                _astmConfig.SettingsName = cSetting.Name;
            }
            catch (Exception ex)
            {
                // Any exception while reading the record, such as a null ConnectivitySettings
                // reaching FirstOrDefault, is reported only as false.
                return false;
            }

            return true;

        }
       
    }
}
