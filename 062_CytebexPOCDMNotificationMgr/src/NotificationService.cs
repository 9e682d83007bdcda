using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Common.Utilities.OS;
using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.DM.AppCacheMgmt;
using System.Data.Objects;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Common.EMailService;
using System.Timers;
using Cytebex.POC.Common.InformationSysMgr;

namespace Cytebex.POC.DM.NotificationMgr
{
    /// <summary>
    /// Singleton that owns the per-system connectivity indicators, the inactivity timer and the
    /// outage email path. Construction runs once, when the static instance field is initialised.
    /// </summary>
    public sealed class NotificationService
    {
        #region Member Variables
        /// <summary>
        /// Static and keyed by the upper-cased class-name prefix, so
        /// "HISConnectivityStatusIndicator" is stored under "HIS". Lookups must use upper-case
        /// keys.
        /// </summary>
        private static Dictionary<string, ISConnectivityStatusIndicator> _connectivityStatusIndicators = new Dictionary<string, ISConnectivityStatusIndicator>();
        private Dictionary<string, string> _lastMsgsSent = new Dictionary<string, string>();
        /// <summary>
        /// Matched against the upper-cased type name, so this marker must stay in upper case.
        /// </summary>
        private const string cISConnStatusIndicNameFormat = "CONNECTIVITYSTATUSINDICATOR";
        private static string lastSentMessageDescription = string.Empty;
		/// <summary>
        /// The instance for the NotificationMgr singleton.
        /// </summary>
        private static readonly NotificationService _instance = new NotificationService();
        /// <summary>
        /// Kept in a static field so the timer stays referenced for the life of the process.
        /// </summary>
        private static Timer _timer_hisInactivityMonitor;

        public MeterCommMonitor MeterCommMonitor
        {
            get { return MeterCommMonitor.Instance; }
        }
        #endregion

        #region init methods
        private NotificationService()
        {
            // The timer starts ticking before the indicators below are filled, so its first
            // callback may run while that work is still going on.
            CreateHIS_InactivityMonitorThread();
            // Every event raised by the information system manager is forwarded as an email
            // notification. The sender must be an InfoSysMsg.
            InformationSysMgr.Instance.ThrowEvent += (sender, args) =>
                                                       {
                                                           SendNotificationToISUsers(sender, args);
                                                       };

            // Only classes are picked up, so the interface itself is skipped. Each matching class
            // needs a public parameterless constructor.
            IEnumerable<Type> monitors = Assembly.GetExecutingAssembly().GetTypes().Where(
                                       m => typeof(ISConnectivityStatusIndicator).IsAssignableFrom(m) && m.IsClass);

            foreach (Type mon in monitors.ToList())
            {

                // Get the name of the monitor without the Load Monitor identification.
                string cleanName = mon.Name.ToUpper();
                // Indicator classes whose name lacks the marker, such as MeterCommStatusIndicator,
                // are skipped and never registered.
                if (cleanName.IndexOf(cISConnStatusIndicNameFormat) == -1)
                    continue;

                // The system key is the part of the name before the marker. For example,
                // "ISTATDECONNECTIVITYSTATUSINDICATOR" gives "ISTATDE".
                string system = cleanName.Substring(0, cleanName.IndexOf(cISConnStatusIndicNameFormat));

                ISConnectivityStatusIndicator newConnectivityIndicator =
                  (ISConnectivityStatusIndicator)
                       Activator.CreateInstance(Type.GetType(mon.AssemblyQualifiedName));

                // An unknown (null) status is treated as disconnected.
                newConnectivityIndicator.IsConnected = InformationSysMgr.Instance.GetConnectionStatus(system) ?? false;

                // Add throws if two classes produce the same prefix.
                _connectivityStatusIndicators.Add(system, newConnectivityIndicator);
            }

            RegisterAppCacheChgEvent();
        }

        private void CreateHIS_InactivityMonitorThread()
        {
            // Inactivity is checked every 30 s, which is 30000 ms.
            int iMonitorTimeSecs = 30;

            int iMonitorTimeMS = iMonitorTimeSecs * 1000;

            _timer_hisInactivityMonitor = new Timer(iMonitorTimeMS);
            _timer_hisInactivityMonitor.Elapsed += new ElapsedEventHandler(On_HIS_Timedout);
            _timer_hisInactivityMonitor.Enabled = true;
        }

        /// <summary>
        /// Delegate method that gets called when a HIS is inactive.
        /// </summary>
        private void On_HIS_Timedout(object source, ElapsedEventArgs e)
        {
            InformationSysMgr.Instance.CheckForHISInactivity();
        }

        #endregion

        /// <summary>
        /// This function is called to refresh all of the monitors whenever the system configuration changes.
        /// </summary>
        public void RefreshMonitors()
        {
            // Every ISystemMonitor class in this assembly gets a fresh instance and is run once
            // per refresh, including the ones with empty bodies.
            IEnumerable<Type> monitors = Assembly.GetExecutingAssembly().GetTypes().Where(
                                       m => typeof(ISystemMonitor).IsAssignableFrom(m) && m.IsClass);

            // We do not want to continue enumeration after an item is updated, so we move the results to a list
            // then enumerate that instead.
            foreach (Type mon in monitors.ToList())
            {
                ISystemMonitor monitor = (ISystemMonitor)
                    Activator.CreateInstance(Type.GetType(mon.AssemblyQualifiedName));
                monitor.Process();
            }
        }

        /// <summary>
        /// This property returns a dictionary keyed off an information system type (LIS, HIS, cobas e411, iSTAT DE) 
        /// with a boolean value of whether the information system is connected. This should not be changed by anyone other than the InformationSysMgr.
        /// </summary>
        public Dictionary<string, ISConnectivityStatusIndicator> ConnectivityStatusIndicators
        {
            get { return _connectivityStatusIndicators; }
        }

        /// <summary>
        /// This function will return the count of how many connections the connection manager believes the system has.
        /// </summary>
        /// <param name="ISType"></param>
        /// <returns></returns>
        public int ConnectivityCount(string ISType)
        {
            DataAccessor da = DataAccessor.GetInstance();
            // The ISType match ignores case. OverwriteChanges reloads the rows from the database
            // rather than reusing cached entities.
            List<ConnectivityDO> connectivities = da.LoadQuery<ConnectivityDO>(MergeOption.OverwriteChanges).Where(c => string.Compare(c.ISType, ISType, true) == 0).ToList();
            return connectivities.Count;
        }

        /// <summary>
        /// This function is called to set all connectivity settings to false.
        /// </summary>
        public static void DisconnectAllISConnectivityConnections()
        {
            DataAccessor da = DataAccessor.GetInstance();
            List<ConnectivityDO> connectivities = da.LoadQuery<ConnectivityDO>(MergeOption.OverwriteChanges).ToList();
            foreach (var conn in connectivities.Where(c => c.ConnectivitySettings.FirstOrDefault() != null))
            {
                // Only the first setting of each connectivity is cleared; a connectivity with no
                // settings is passed over.
                conn.ConnectivitySettings.FirstOrDefault().Connected = false;
                // Saved one row at a time, so an exception part way through leaves the earlier
                // rows already marked disconnected.
                da.SaveChanges(conn);
            }
        }

        /// <summary>
        /// Checks to see if any of the connectivity settings have the connection status equal to the value sent in.
        /// This is used to check to see if any connectivity settings for a given information system are set to connected or disconnected.
        /// </summary>
        /// <param name="ISType">This is the information system type (LIS, HIS, DE545, ISTAT)</param>
        /// <param name="isConnected">This is the value of the connectivity to check.</param>
        /// <returns>A boolean value indicating if at least 1 connectivity setting was found to be in the value of the parameter sent in.</returns>
        public bool ExistsConnectivityStatusFromDB(string ISType, bool isConnected)
        {
            DataAccessor da = DataAccessor.GetInstance();
            List<ConnectivityDO> connectivities = da.LoadQuery<ConnectivityDO>(MergeOption.OverwriteChanges).Where(c => string.Compare(c.ISType, ISType, true) == 0).ToList();

            foreach (ConnectivityDO conn in connectivities)
            {
                // Only the first setting is examined; a connectivity with no settings is passed over.
                if (conn.ConnectivitySettings.FirstOrDefault()?.Connected == isConnected)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks to see if any of the connectivity settings have the active status equal to the value sent in.
        /// This is used to check to see if any connectivity settings for a given information system are set to active or inactive.
        /// </summary>
        /// <param name="ISType">This is the information system type (LIS, HIS, DE545, ISTAT)</param>
        /// <param name="isActive">This is the value of the connectivity to check.</param>
        /// <returns>A boolean value indicating if at least 1 connectivity setting was found to be in the value of the parameter sent in.</returns>
        public bool ExistsActivityStatusFromDB(string ISType, bool isActive)
        {
            DataAccessor da = DataAccessor.GetInstance();
            List<ConnectivityDO> connectivities = da.LoadQuery<ConnectivityDO>(MergeOption.OverwriteChanges).Where(c => string.Compare(c.ISType, ISType, true) == 0).ToList();

            foreach (ConnectivityDO conn in connectivities)
            {
                if (conn.ConnectivitySettings.FirstOrDefault()?.Active == isActive)
                {
                    return true;
                }
            }
            return false;
        }

        public static NotificationService Instance
        {
            get { return _instance; }
        }


        private void RegisterAppCacheChgEvent()
        {
            SystemConfigMgr.SysConfigChangeEvent += new Framework.ItemChangeHandler.CachedItemChangeHandler(_UpdateConfigCache);
        }

        private void _UpdateConfigCache(CachedItemDTO dto)
        {

            // Substring match, so any key containing "SPConnectionEnabled" triggers the check.
            if (dto.Key.Contains("SPConnectionEnabled"))
            {
                CheckSPAgentProxyEnabledSetting();
            }
            
        }

        private static void CheckSPAgentProxyEnabledSetting()
        {
            // Only the value "1" counts as enabled. Any other value raises the not-enabled alert.
            bool spConnectionEnabled = AppCacheMgr.GetInstance().GetSysConfigItemValue("SPConnectionEnabled").ToString() == "1";
            if (!spConnectionEnabled)
                AlertEngineMgr<AlertEventArgs>.Instance.SendAlert(new SPAgentProxyNotEnabled());
            else
                AlertEngineMgr<AlertEventArgs>.Instance.RemoveAlert(new SPAgentProxyNotEnabled());
        }

     
        /// <summary>
        /// Changes only the in-memory indicators. The database rows are cleared separately by
        /// DisconnectAllISConnectivityConnections.
        /// </summary>
        public static void UpdateAllConnectivityStatusIndicatorValues(bool value)
        {
            foreach (KeyValuePair<string, ISConnectivityStatusIndicator> kvp in _connectivityStatusIndicators)
            {
                kvp.Value.IsConnected = value;
            }
        }

        public void UpdateIndicator(DMWebServiceEvent evt, bool isConnected)
        {
            ISConnectivityStatusIndicator indicator = null;
            // Upper-cased to match the keys built in the constructor. Unknown system types are
            // ignored.
            if(_connectivityStatusIndicators.TryGetValue(evt.SystemType.ToUpper(), out indicator))
                indicator.IsConnected = isConnected;
        }

		/// <summary>
        /// This function takes in a DMWebServiceEvent and sends out a notification to the end users about the DMWebServiceEvent object. This DMWebServiceEvent object should not have Publish set to true.
        /// </summary>
        /// <param name="evt">DMWebServiceEvent object to send to  the IS users</param>
        public void SendNotificationToISUsers(DMWebServiceEvent evt)
        {
            DataAccessor.GetInstance();
            // No email is sent, and nothing is recorded as last sent, when auto-notify is off.
            if (_isAutoNotifyIS())
            {
                EMailServiceMgr.Instance.SendCustomEmailToAllContacts(evt.ErrorType.ToString(), evt.Description, "AutoNotifyIS");
                lastSentMessageDescription = evt.Description;
            }
        }

        public void SendNotificationToISUsers(object sender, EventArgs arg)
        {
            // The sender is the message itself, not the raising object. Any other sender type
            // causes an invalid cast here.
            InfoSysMsg msg = (InfoSysMsg)sender;
            SendNotificationToISUsers(msg.InfoSysType, msg.Subject, msg.Body);
        }

        /// <summary>
        /// This function takes 3 parameters and using this parameters will pass the information to the email alert.
        /// </summary>
        /// <param name="infoSysType">The type of information system (HIS, LIS, ISTAT, DE545)</param>
        /// <param name="subject">The subject line of the email message</param>
        /// <param name="bodyContent">The body of the message</param>
        public void SendNotificationToISUsers(string infoSysType, string subject, string bodyContent)
        {
            DataAccessor.GetInstance();
            if (_isAutoNotifyIS())
            {
                EMailServiceMgr.Instance.SendCustomEmailToAllContacts(subject, bodyContent, "AutoNotifyIS");
                // Records the last body sent for each system type, overwriting the previous entry.
                _lastMsgsSent[infoSysType] = bodyContent;
            }
        }

        public void Publish(object evt)
        {
            DMCommClient.Instance.Publish(evt);
        }

        /// <summary>
        /// This function checks to see if SW should notify IS users of outages or not.
        /// It makes a call to the database so make sure the connection is still available before invoking this function.
        /// </summary>
        /// <returns>false if the systemconfig property 'AutoNotifyIS' exists and is not enabled, otherwise true.</returns>
        private bool _isAutoNotifyIS()
        {
            // Reads all config from the database on each call, with no caching.
            SystemConfigMgr sysConfig = new SystemConfigMgr();
            List<SysConfigValueDO> sysConfigList = sysConfig.LoadAllConfig();
            SysConfigValueDO notifyIS = sysConfigList.Where(c => string.Compare(c.Name, "AutoNotifyIS", true) == 0).FirstOrDefault<SysConfigValueDO>();
            // A missing "AutoNotifyIS" entry means notifications are on. Only an existing entry
            // whose value is not "1" turns them off.
            if (notifyIS != null && notifyIS.Value != "1")
                return false;
            return true;
        }

    }
}
