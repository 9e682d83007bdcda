/*
 * Builds one static list of connectivity configurations from two sources and keeps it until a
 * reload is asked for. Information-system database records come first: each is matched to a
 * connector and an interface config class through Resolver. Interface and device entries read from
 * an XML file follow them, and the same file read also builds the message routing map and the
 * channel manager port. All of this is shared static state. The flag _configLoaded becomes true
 * only when the file read ends without error, so until then every read of the list clears it and
 * loads both sources again.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml;
using System.Collections.Generic;

using Cytebex.POC.Common.TransportChannels;
using Cytebex.POC.Common.POCT1Connectors;
using Cytebex.POC.Common.ProtocolConnectors.HL7ProtocolConnector;
using Cytebex.POC.Common.ProtocolConnectors.ASTMProtocolConnector;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.iStatDEConnectivity;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.Common.InformationSysMgr;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.Common.Utilities.DataFeeds;
using Cytebex.POC.DM.OperatorManagement;

namespace Cytebex.POC.DM.ConnectivityManagement
{
    public static class ConnectivityConfigMgr
    {      
        /// <summary>
        /// The one list handed out by ConnectivityConfigList and its reload. Callers get this same
        /// object, so clearing it also empties any list a caller still holds. Whichever reader runs
        /// first creates it.
        /// </summary>
        private static List<ConnectivityConfigDO> _connectivityList;


        /// <summary>
        /// Joined to ConfigurationPath.Path with a backslash when the file is opened.
        /// </summary>
        private const string _CONNECTIVITY_CONFIG_FILE = "DM.ConnectivityManager.config.xml";

        public static List<ConnectivityConfigDO> ConnectivityConfigList
        {
            // After a successful load, this returns the cached list without touching the database
            // or the file again.
            get
            {
                // If custom config file is already loaded, nothing need to be done.
                if (!_configLoaded)
                {
                    // The list is null on the first access; later it is emptied before the reload
                    // so database entries are not added twice.
                    if (_connectivityList != null)
                    {
                        _connectivityList.Clear();
                    }
                    // The database reader runs first, so its entries come before the file's
                    // interfaces and devices in the list.
                    _ReadConfigFileDbForInfoSys(InformationSysMgr.Instance);
                    _ReadConfigFile();
                }

                return _connectivityList;
            }
        }

        /// <summary>
        /// Forces a fresh read on every access, even when the list is already loaded.
        /// </summary>
        public static List<ConnectivityConfigDO> ReloadConnectivityConfigList
        {
            get
            {
                // Clearing the flag makes the getter below go through the full database and file
                // read again.
                _configLoaded = false;
                _connectivityList.Clear();
                return ConnectivityConfigList;
            }
        }

        /// <summary>
        /// Stays 0 until a file read finds a deviceChannelManager element. Reading this property
        /// does not start a load, so read the list first.
        /// </summary>
        public static int ChannelManagerListeningPort
        {
            get
            {
                return _channelManagerListeningPort;
            }
        }

        private static int _channelManagerListeningPort;

        /// <summary>
        /// Load message routing dictionary
        /// </summary>
        /// <returns>
        ///  Dictionary with Key: interface name and value: list of message names routed to that interface.
        /// </returns>
        public static Dictionary<string, List<string>> LoadMessageMap()
        {
            // If custom config file is already loaded, nothing need to be done.
            if (!_configLoaded)
            {
                // Read only for its side effect: accessing the list runs the load that fills the
                // routing dictionary.
                List<ConnectivityConfigDO> connectivityList = ConnectivityConfigList;
            }

            // This is null until a file read finds an interfaceMessaging section with children.
            return _messageRoutingDictionary;
        }

        #region Private
        /// <summary>
        /// The key is the interface name and the value is the list of message names routed to it.
        /// The file lists interfaces under each message, and _ReadConfigFile inverts that layout. A
        /// file read without an interfaceMessaging section keeps the previous dictionary.
        /// </summary>
        private static Dictionary<string, List<string>> _messageRoutingDictionary;

        /// <summary>
        /// Turns database connectivity records into interface config objects. A record is used only
        /// when its protocol matches a known connector, that connector's Init accepts the record,
        /// and its ISType maps to an InterfaceConfig class.
        /// </summary>
        private static void _ReadConfigFileDbForInfoSys(IInformationSysMgr informationSysMgr)
        {
            // Creates a fresh instance of every connector config class on each call, keyed by its
            // short name.
            var connConfigs = Resolver.LoadConnectorConfig();
            if (_connectivityList == null)
            {
                _connectivityList = new List<ConnectivityConfigDO>();
            }
            List<ConnectivityDO> interfaceSettings = informationSysMgr.RetrieveAllConnectivityRecords();

            // Unfortunate dependency around sending start message, we need iStatDE to present no matter whether information service has configuration or not
            foreach (var dbSetting in interfaceSettings.Where(x => x.Name != "iSTATDE"))
            {
                // Matches the record's Protocol to a connector short name without regard to case.
                // When nothing matches, FirstOrDefault yields an empty pair whose Value is null,
                // so the record is skipped.
                var connector = connConfigs.Where(h => string.Compare(h.Key, dbSetting.Protocol, true) == 0).FirstOrDefault().Value;
                // Init receives the record; a false result drops the record without any log entry.
                if (connector != null && connector.Init(dbSetting))
                {
                    var resolver = Resolver.Instance;
                    // ISType is matched against the class-name prefix, so an ISType of "HIS"
                    // resolves to HISInterfaceConfig.
                    var handlerName = resolver.FindInterfaceConfig(dbSetting.ISType);
                    // FindInterfaceConfig leaves the result null for an unknown key, which is why
                    // null is tested as well as empty.
                    if (handlerName != null && handlerName != string.Empty)
                    {
                        var cldo = connector.ConnectorConfigDO;
                        // Calls the class's constructor that takes the connector config, so every
                        // InterfaceConfig class needs a constructor taking that single argument.
                        var conIF = Activator.CreateInstance(Type.GetType(handlerName), connector.ConnectorConfig) as ConnectivityConfigDO;

                        // Update recordPlayback path configured in INI files settings first
                        RecordPlaybackFactory.SetRecordPlaybackConfiguration(conIF.ConnectorDO.RecordPlayback, dbSetting.Name);
                        // The entry is added only after its record/playback settings are applied
                        // under the record's name.
                        _connectivityList.Add(conIF);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the XML file. Named interfaces are resolved through connector and setting
        /// elements, devices are resolved straight to settings, and then come the routing map and
        /// the listening port. Any exception is logged, and the entries added before it stay in the
        /// list.
        /// </summary>
        private static void _ReadConfigFile()
        {
            try
            {
                // Any exception below leaves this false, so the next read of the list clears it
                // and reads the database and file entries again.
                _configLoaded = false;

                // The file sits in the configuration folder, for example
                // <ConfigurationPath.Path>\DM.ConnectivityManager.config.xml.
                string configXMLFile = ConfigurationPath.Path + "\\" + _CONNECTIVITY_CONFIG_FILE;

                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // Any DOCTYPE is skipped, and with a null resolver no external resources named by
                // the file are fetched.
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                readerSettings.XmlResolver = null;

                XDocument configXMLDoc;
                // The reader is disposed once the document is in memory; the rest of the method
                // works only on configDoc.
                using (XmlReader reader = XmlReader.Create(configXMLFile, readerSettings))
                {
                    configXMLDoc = XDocument.Load(reader);
                }
                XElement configRoot = configXMLDoc.Root;

                // With no root, the flag stays false and nothing is read.
                if (configRoot != null)
                {
                    XElement interfacesElement = configRoot.Element("interfaces");
                    XElement connectorsElement = configRoot.Element("connectors");
                    XElement connectorSettingsElement = configRoot.Element("connectorSettings");

                    // Read interface settings
                    if ((interfacesElement != null) && interfacesElement.HasElements)
                    {
                        // This is normally already created by the database reader, which runs
                        // first in the getter.
                        if (_connectivityList == null)
                        {
                            _connectivityList = new List<ConnectivityConfigDO>();
                        }

                        foreach (XElement el in interfacesElement.Elements("interface"))
                        {
                            // Interface elements with no attributes at all are skipped.
                            if ((el != null) && el.HasAttributes)
                            {
                                //Read Interface settings
                                ConnectivityConfigDO connectivityConfigDO = new ConnectivityConfigDO();
                                String propertyVal = string.Empty;
                                connectivityConfigDO.Name = _GetAttributeValue(el, "name");
                                connectivityConfigDO.TypeName = _GetAttributeValue(el, "typeName");
                                connectivityConfigDO.ConnectorName = _GetAttributeValue(el, "connectorName");

                                // For the i-STAT/DE interface type, Enabled comes from the
                                // iSTATDEEnabled system setting, and the file's enabled attribute
                                // is ignored.
                                if (connectivityConfigDO.TypeName == "DM.iStatDEConnectivity")
                                {
                                    _ReadiStatDEConnectivitySettingsFromDB(ref connectivityConfigDO);
                                }
                                else
                                {
                                    // If the attribute is missing, Enabled keeps the value the new
                                    // object starts with. bool.Parse takes only true or false in
                                    // any case; any other text throws and ends the whole read.
                                    propertyVal = _GetAttributeValue(el, "enabled");
                                    if (!string.IsNullOrEmpty(propertyVal))
                                    {
                                        connectivityConfigDO.Enabled = bool.Parse(propertyVal);
                                    }
                                }

                                // The same rule as for enabled: a missing attribute leaves Debug
                                // unchanged, and a bad value aborts the load.
                                propertyVal = _GetAttributeValue(el, "debug");
                                if (!string.IsNullOrEmpty(propertyVal))
                                {
                                    connectivityConfigDO.Debug = bool.Parse(propertyVal);
                                }

                                // An interface with no name attribute is parsed but never added.
                                if (!string.IsNullOrEmpty(connectivityConfigDO.Name))
                                {
                                    string connectorType = string.Empty;
                                    // Two lookups follow in turn. The interface's connectorName
                                    // selects a connector element, which supplies the connector
                                    // type and a settings name. That settings name then selects a
                                    // setting element. When no connector matches, both the
                                    // settings name and the type stay empty.
                                    string connectorSettings = _GetConnectorInfo(connectorsElement, connectivityConfigDO.ConnectorName, ref connectorType);
                                    connectivityConfigDO.ConnectorType = connectorType;

                                    //Read Connector settings
                                    ConnectorConfigDO connectorConfigDO = _GetConnectorSettings(connectorSettingsElement, connectorSettings);
                                    // This can be null when no setting element matches or when the
                                    // setting's name is not one _ReadSettings knows.
                                    connectivityConfigDO.ConnectorDO = connectorConfigDO;

                                    _connectivityList.Add(connectivityConfigDO);
                                }
                            }
                        }

                        // Devices skip the connector step: each device names its setting element
                        // directly.
                        XElement devicesElement = configRoot.Element("devices");
                        // Read device settings
                        if ((devicesElement != null) && devicesElement.HasElements)
                        {
                            foreach (XElement el in devicesElement.Elements("device"))
                            {
                                ConnectivityConfigDO connectivityConfigDO = new ConnectivityConfigDO();
                                String settings = _GetAttributeValue(el, "settings");
                                connectivityConfigDO.Name = _GetAttributeValue(el, "name");
                                connectivityConfigDO.ConnectorType = _GetAttributeValue(el, "connectorType");

                                //Read Connector settings
                                ConnectorConfigDO connectorConfigDO = _GetConnectorSettings(connectorSettingsElement, settings);
                                connectorConfigDO.SettingsName = settings;  //handshake with iSTAT/DE
                                // The connector object also carries the device's connector type as
                                // its TypeName.
                                connectorConfigDO.TypeName = connectivityConfigDO.ConnectorType;
                                connectivityConfigDO.ConnectorDO = connectorConfigDO;

                                // Device entries are added without a check for an empty name,
                                // unlike interfaces.
                                _connectivityList.Add(connectivityConfigDO);
                            }
                        }

                        // Read interface routing configuration
                        XElement devRoutingElement = configRoot.Element("interfaceMessaging");
                        if ((devRoutingElement != null) && devRoutingElement.HasElements)
                        {
                            // A new dictionary replaces any earlier one on each read that finds
                            // this section.
                            _messageRoutingDictionary = new Dictionary<string, List<string>>();


                            foreach (XElement el in devRoutingElement.Elements("message"))
                            {
                                // A message element with no children routes nowhere and is
                                // skipped.
                                if (el.HasElements)
                                {
                                    string itemTestType = _GetAttributeValue(el, "name");
                                    if (!string.IsNullOrEmpty(itemTestType))
                                    {
                                        List<string> interfaceList = new List<string>();

                                        // Any child element counts, whatever its tag, as long as
                                        // it has a name attribute.
                                        foreach (XElement parameter in el.Elements())
                                        {
                                            var itemInterfaceName = _GetAttributeValue(parameter, "name");
                                            if (!string.IsNullOrEmpty(itemInterfaceName))
                                            {
                                                interfaceList.Add(itemInterfaceName);
                                            }
                                        }

                                        // Inverts message to interfaces into interface to
                                        // messages. For example, message A listing LIS and HIS
                                        // plus message B listing LIS gives LIS with [A, B] and HIS
                                        // with [A]. An interface listed twice under one message
                                        // gets the message twice.
                                        foreach (string itemInterfaceName in interfaceList)
                                        {
                                            if (_messageRoutingDictionary.ContainsKey(itemInterfaceName))
                                            {
                                                List<string> testTypeList = _messageRoutingDictionary[itemInterfaceName];
                                                testTypeList.Add(itemTestType);
                                            }
                                            else
                                            {
                                                List<string> testList = new List<string>();
                                                testList.Add(itemTestType);
                                                _messageRoutingDictionary.Add(itemInterfaceName, testList);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Read DeviceChannelManager settings
                    XElement channelMgrElement = configRoot.Element("deviceChannelManager");
                    if (channelMgrElement != null)
                    {
                        // The listeningPort attribute is required when the element exists: an
                        // empty or non-numeric value makes int.Parse throw, and the load is
                        // abandoned.
                        _channelManagerListeningPort = int.Parse(_GetAttributeValue(channelMgrElement, "listeningPort"));
                    }
                    // The flag was set false at the top, so this always sets it true, and only
                    // after every step above has succeeded.
                    _configLoaded = !_configLoaded;
                }
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown. The flag stays false, so the next read
                // of the list clears it and loads both sources again.
                TraceLog.LogException("Connectivity", e);
            }
        }

        /// <summary>
        /// Finds the first connector element whose name matches exactly, with case counted. It
        /// returns that connector's settings name and sets connectorType. With no match it returns
        /// an empty string and leaves connectorType unchanged.
        /// </summary>
        private static string _GetConnectorInfo(XElement connectorsElement, string connectorName, ref string connectorType)
        {
            string connectorInfo = string.Empty;

            foreach (XElement el in connectorsElement.Elements("connector"))
            {
                if ((el != null) && el.HasAttributes)
                {
                    if (_GetAttributeValue(el, "name") == connectorName)
                    {
                        connectorInfo = _GetAttributeValue(el, "settings");
                        connectorType = _GetAttributeValue(el, "connectorType");
                        break;
                    }
                }    
            }

            return connectorInfo;
        }

        /// <summary>
        /// Returns the connector settings built from the first setting element whose name equals
        /// settingsName, or null if none matches. An empty settingsName matches a setting element
        /// that has attributes but no name.
        /// </summary>
        private static ConnectorConfigDO _GetConnectorSettings(XElement connectorSettingsElement, string settingsName)
        {
            ConnectorConfigDO connectorConfigDO = null;

            foreach (XElement el in connectorSettingsElement.Elements("setting"))
            {
                if ((el != null) && el.HasAttributes)
                {
                    string connectorSettingName = _GetAttributeValue(el, "name");

                    if (connectorSettingName == settingsName)
                    {
                        connectorConfigDO = _ReadSettings(el);
                        break;
                    }
                }                
            }

            return connectorConfigDO;
        }

        /// <summary>
        /// Picks the concrete settings class by the setting element's name. The three POCT1 names
        /// share one reader, and both HL7 names share another. Any other name gives null.
        /// </summary>
        private static ConnectorConfigDO _ReadSettings(XElement theSettings)
        {
            ConnectorConfigDO connectorConfigDO = null;

            if ((theSettings != null) && theSettings.HasAttributes)
            {
                string settingsName = _GetAttributeValue(theSettings, "name");

                switch (settingsName)
                {
                    case "DM-POCT1-Settings":
                    case "Bulldog-Settings":
                    case "POCT1Device-Settings":
                        POCT1ConnectorConfigDO poct1ConnectorConfigDO = new POCT1ConnectorConfigDO();
                        _ReadPOCT1Settings(theSettings, ref poct1ConnectorConfigDO);
                        connectorConfigDO = poct1ConnectorConfigDO;
                        break;

                    case "HIS-HL7-Settings":
                        HL7ConnectorConfigDO hisHL7ConnectorConfigDO = new HL7ConnectorConfigDO();
                        _ReadHL7Settings(theSettings, ref hisHL7ConnectorConfigDO);
                        connectorConfigDO = hisHL7ConnectorConfigDO;
                        break;

                    case "LIS-HL7-Settings":
                        HL7ConnectorConfigDO lisHL7ConnectorConfigDO = new HL7ConnectorConfigDO();
                        _ReadHL7Settings(theSettings, ref lisHL7ConnectorConfigDO);
                        connectorConfigDO = lisHL7ConnectorConfigDO;
                        break;    
                        
                    case "LIS-ASTM-Settings":
                        ASTMConnectorConfigDO lisASTMConnectorConfigDO = new ASTMConnectorConfigDO();
                        _ReadASTMSettings(theSettings, ref lisASTMConnectorConfigDO);
                        connectorConfigDO = lisASTMConnectorConfigDO;
                        break;

                    // The attributes are read first, and then system configuration values override
                    // some of them.
                    case "i-STAT/DE-Settings":
                    
                        iStatDEConnectorConfigDO deConnConfigDO = new iStatDEConnectorConfigDO();
                        _ReadiStatDEConnectorSettings(theSettings, ref deConnConfigDO);
                        connectorConfigDO = deConnConfigDO;
                        break;
                }
            }

            return connectorConfigDO;
        }


        /// <summary>
        /// Builds connector settings from system configuration alone. Only the i-STAT/DE name
        /// yields an object; every other name, listed or not, returns null.
        /// </summary>
        private static ConnectorConfigDO _ReadSettingsFromDB(string settingsName)
        {
            ConnectorConfigDO connectorConfigDO = null;
            if (settingsName != null && !settingsName.IsNullOrEmpty())
            {
                switch (settingsName)
                {
                    case "DM-POCT1-Settings":
                    case "Bulldog-Settings":
                    case "POCT1Device-Settings":
                    case "HIS-HL7-Settings":
                    case "LIS-HL7-Settings":
                    case "LIS-ASTM-Settings":
                    case "ServiceConnectionSettings":
                        break;

                    case "i-STAT/DE-Settings":

                        iStatDEConnectorConfigDO deConnConfigDO = new iStatDEConnectorConfigDO();
                        // A null element skips the attribute step, so only the system
                        // configuration values are applied.
                        _ReadiStatDEConnectorSettings(null, ref deConnConfigDO);
                        connectorConfigDO = deConnConfigDO;
                        break;
                }
            }
            return connectorConfigDO;
        }

        /// <summary>
        /// When an element is given, all four numeric attributes must be present and whole numbers,
        /// or int.Parse throws. After that, system configuration rows override the operator and
        /// location intervals, and they are the only source of the patient interval.
        /// </summary>
        private static void _ReadiStatDEConnectorSettings(XElement connectorSettingsElement, ref iStatDEConnectorConfigDO iStatDEConfig)
        {
            if (connectorSettingsElement != null)
            {
                iStatDEConfig.TestResultQueryIntervalInSeconds = int.Parse(_GetAttributeValue(connectorSettingsElement, "testResultQueryIntervalInSeconds"));
                iStatDEConfig.OperatorsIntervalInMinutes = int.Parse(_GetAttributeValue(connectorSettingsElement, "setOperatorsIntervalInMinutes"));
                iStatDEConfig.LocationsInstrumentsIntervalInMinutes = int.Parse(_GetAttributeValue(connectorSettingsElement, "setLocationsInstrumentsIntervalInMinutes"));
                iStatDEConfig.MaximumUnsentTestRecordCountRequested = int.Parse(_GetAttributeValue(connectorSettingsElement, "maximumUnsentTestRecordCountRequested"));
            }

            SystemConfigMgr sysConfigMgr = new SystemConfigMgr();
            SysConfigValueDO configValue = null;

            //OperatorUploadInterval
            if ((configValue = sysConfigMgr.GetSysConfig("iStatOperatorUploadInterval")) != null)
            {
                int interval = 0;
                // A value that does not parse leaves interval at 0, so a bad row stores 0 rather
                // than keeping the earlier value.
                int.TryParse(configValue.Value, out interval);
                iStatDEConfig.OperatorsIntervalInMinutes = interval;
            }

            if ((configValue = sysConfigMgr.GetSysConfig("iStatPatientUploadInterval")) != null)
            {
                int interval = 0;
                int.TryParse(configValue.Value, out interval);
                iStatDEConfig.PatientsIntervalInMinutes = interval;
            }

            if ((configValue = sysConfigMgr.GetSysConfig("iStatLocationsInstrumentsUploadInterval")) != null)
            {
                int interval = 0;
                int.TryParse(configValue.Value, out interval);
                iStatDEConfig.LocationsInstrumentsIntervalInMinutes = interval;
            }

            if ((configValue = sysConfigMgr.GetSysConfig("iStatDEWebServiceHostName")) != null)
            {
                iStatDEConfig.iStatDEWebServiceURL = "http://" + configValue.Value + "/iSTATDMI/iSTATDMIWS.asmx";
            }

            // Notes: following RecordPlayback setting is going to override what being set in the ini file
            iStatDEConfig.RecordPlayback.InterfaceName = "DE";
            // Only a true value changes Mode; false leaves whatever mode was already set.
            bool record = sysConfigMgr.GetSysConfigBoolValue("DERecord");
            if (record)
            {
                iStatDEConfig.RecordPlayback.Mode = RecordPlaybackMode.RECORD;
            }
        }

        /// <summary>
        /// Sets Enabled only from the iSTATDEEnabled row. Exactly "1" enables it; any other text,
        /// such as "true", disables it; with no row, Enabled is left unchanged.
        /// </summary>
        private static void _ReadiStatDEConnectivitySettingsFromDB(ref ConnectivityConfigDO interfaceConfig)
        {
            SystemConfigMgr sysConfigMgr = new SystemConfigMgr();
            SysConfigValueDO configValue = null;
            
            if ((configValue = sysConfigMgr.GetSysConfig("iSTATDEEnabled")) != null)
            {
                bool value = configValue.Value == "1" ? true : false;
                interfaceConfig.Enabled = value;
            }

        }

        /// <summary>
        /// Every numeric attribute here is required. A missing one reads as an empty string,
        /// int.Parse throws, and the whole file load is abandoned.
        /// </summary>
        private static void _ReadPOCT1Settings(XElement connectorSettingsElement, ref POCT1ConnectorConfigDO poct1Config)
        {
            poct1Config.TransportType = _GetAttributeValue(connectorSettingsElement, "transportType");
            poct1Config.RemoteHostName = _GetAttributeValue(connectorSettingsElement, "hostName");
            poct1Config.RemotePort = int.Parse(_GetAttributeValue(connectorSettingsElement, "port"));
            poct1Config.KeepAliveTime = int.Parse(_GetAttributeValue(connectorSettingsElement, "keepAliveTime"));
            poct1Config.KeepAliveResponseTimeout = int.Parse(_GetAttributeValue(connectorSettingsElement, "keepAliveResponseTimeout"));
            poct1Config.SendResponseTimeout = int.Parse(_GetAttributeValue(connectorSettingsElement, "sendResponseTimeout"));
            poct1Config.MaximumRetry = int.Parse(_GetAttributeValue(connectorSettingsElement, "maximumRetry"));
            poct1Config.LocalListeningDataPort = int.Parse(_GetAttributeValue(connectorSettingsElement, "localListeningDataPort"));
            poct1Config.RemoteConnectRetryTime = int.Parse(_GetAttributeValue(connectorSettingsElement, "remoteConnectRetryTime"));
            poct1Config.MaxConnectRetry = int.Parse(_GetAttributeValue(connectorSettingsElement, "maximumConnectRetry"));

        }

        /// <summary>
        /// Numeric attributes are optional here and keep their current values when missing. The
        /// string settings IP, Delimiters and MessageType become empty strings when their
        /// attributes are missing.
        /// </summary>
        private static void _ReadHL7Settings(XElement connectorSettingsElement, ref HL7ConnectorConfigDO hl7Config)
        {
            hl7Config.ClientChannelRemoteIP = _GetAttributeValue(connectorSettingsElement, "clientChannelRemoteIP");
            string value = _GetAttributeValue(connectorSettingsElement, "clientChannelRemotePort");

            if (!string.IsNullOrEmpty(value))
            {
                hl7Config.ClientChannelRemotePort = int.Parse(value);
            }

            value = _GetAttributeValue(connectorSettingsElement, "connectRetries");
            if (!string.IsNullOrEmpty(value))
            {
                hl7Config.ConnectRetries = int.Parse(value);
            }

            value = _GetAttributeValue(connectorSettingsElement, "connectTimeout");
            if (!string.IsNullOrEmpty(value))
            {
                hl7Config.ConnectTimeout = int.Parse(value);
            }

            hl7Config.Delimiters = _GetAttributeValue(connectorSettingsElement, "delimiters");

            value = _GetAttributeValue(connectorSettingsElement, "sendRetry");
            if (!string.IsNullOrEmpty(value))
            {
                hl7Config.SendRetry = int.Parse(value);
            }

            value = _GetAttributeValue(connectorSettingsElement, "sendTimeout");
            if (!string.IsNullOrEmpty(value))
            {
                hl7Config.SendTimeout = int.Parse(value);
            }

            value = _GetAttributeValue(connectorSettingsElement, "serverChannelPort");
            if (!string.IsNullOrEmpty(value))
            {
                hl7Config.ServerChannelPort = int.Parse(value);
            }

            hl7Config.MessageType = _GetAttributeValue(connectorSettingsElement, "messageType");

        }

        /// <summary>
        /// Every value is stored as text without any check, and a missing attribute becomes an
        /// empty string.
        /// </summary>
        private static void _ReadASTMSettings(XElement connectorSettingsElement, ref ASTMConnectorConfigDO lisAstmConfig)
        {
            lisAstmConfig.Delimiters           = _GetAttributeValue(connectorSettingsElement, "delimiters");
            lisAstmConfig.SenderID             = _GetAttributeValue(connectorSettingsElement, "senderID");
            lisAstmConfig.ReceiverID           = _GetAttributeValue(connectorSettingsElement, "receiverID");
            lisAstmConfig.Password             = _GetAttributeValue(connectorSettingsElement, "password");
            lisAstmConfig.ComParameters        = _GetAttributeValue(connectorSettingsElement, "comParameters");
            lisAstmConfig.ComPort              = _GetAttributeValue(connectorSettingsElement, "comPort");
            lisAstmConfig.BaudRate             = _GetAttributeValue(connectorSettingsElement, "baudRate");
            lisAstmConfig.LinkType             = _GetAttributeValue(connectorSettingsElement, "linkType");
            lisAstmConfig.HostName             = _GetAttributeValue(connectorSettingsElement, "hostName");
            lisAstmConfig.Port                 = _GetAttributeValue(connectorSettingsElement, "port");
            lisAstmConfig.ConnectRetries       = _GetAttributeValue(connectorSettingsElement, "connectRetries");
            lisAstmConfig.ConnectRetryWaitTime = _GetAttributeValue(connectorSettingsElement, "connectRetryWaitTime");
            lisAstmConfig.SendResponseTimeout  = _GetAttributeValue(connectorSettingsElement, "sendResponseTimeout");
            lisAstmConfig.ReceiveTimeout       = _GetAttributeValue(connectorSettingsElement, "receiveTimeout");
            lisAstmConfig.QueryResponseTimeout = _GetAttributeValue(connectorSettingsElement, "queryResponseTimeout");
        }

        /// <summary>
        /// Never returns null: a null element, a null name or a missing attribute all give an empty
        /// string. This is why callers test with IsNullOrEmpty and why int.Parse fails on missing
        /// values.
        /// </summary>
        private static string _GetAttributeValue(XElement element, string attributeName)
        {
            string attrValue = string.Empty;

            if ((element != null) && (attributeName != null))
            {
                XAttribute attribute = element.Attribute(attributeName);

                if (attribute != null)
                {
                    attrValue = attribute.Value;
                }
            }

            return attrValue;
        }

        /// <summary>
        /// Set true only by a completed file read and cleared by the reload property; the list
        /// getter and LoadMessageMap both check it.
        /// </summary>
        private static bool _configLoaded = false;
        #endregion
    }
}
