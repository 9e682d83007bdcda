/*
 * Manages the information-system links (HIS, LIS, iSTAT DE) through one shared instance. It
 * creates, edits and deletes ConnectivityDO records and their ConnectivitySettingDO children
 * through DataAccessor, and after each change it publishes a matching event through
 * CommunicatorEventReceiver. Connection state is kept in the settings rows: SetConnectionStatus
 * and SetiSTATDEConnectionStatus write it, and GetConnectionStatus, the CheckFor methods and the
 * SendEmail methods read it back. Static fields remember the last status already reported for each
 * IS type, so ThrowEvent subscribers and email recipients hear only about changes, and the first
 * check after start always reports. The CheckFor methods run an inactivity timeout before they
 * read status, and that timeout may mark a quiet link inactive first.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.EMailService;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.InformationSysMgr
{
    /// <summary>
    /// Singleton: the constructor is private and every caller reaches the shared object through
    /// Instance, so the static status fields below act as process-wide memory of what has already
    /// been reported.
    /// </summary>
    public class InformationSysMgr : IInformationSysMgr
    {
        /// <summary>
        /// Starting the event with an empty handler means ThrowEvent(...) can be invoked with no
        /// subscribers without a null check. The CheckFor methods pass an InfoSysMsg as sender and
        /// null as args, so handlers must cast the sender to read the message.
        /// </summary>
        public event EventHandler ThrowEvent = (sender, args) => { };

        /// <summary>
        /// The event uses this nested delegate, not System.EventHandler, so subscribers must match
        /// this type's signature.
        /// </summary>
        public delegate void EventHandler(Object sender, EventArgs args);

        
        /// <summary>
        /// Set to the construction time in the private constructor, so it starts as the moment the
        /// singleton was first touched.
        /// </summary>
        public DateTime LastLISAcknowledgementTime { get; set; }


        private static string _lastSentMessageDescription = string.Empty;
        /// <summary>
        /// Last connection status emailed by SendEmail_HIS and SendEmail_LIS. Null means nothing
        /// has been emailed since the process started, so the first call always sends.
        /// </summary>
        private static bool? lastSentHIS_Status = null;
        private static bool? lastSentLIS_Status = null;

        /// <summary>
        /// Built eagerly during type initialisation. Only this one instance exists because the
        /// constructor is private.
        /// </summary>
        private static readonly InformationSysMgr _informationSysMgr = new InformationSysMgr();

        private static Dictionary<int, IISConnectivity> _isConfigObjects = new Dictionary<int, IISConnectivity>();

        /// <summary>
        /// Last status raised through ThrowEvent by CheckForLISConnectivity and
        /// CheckForHISConnectivity. This is separate from the email fields above, so event and
        /// email each track change on their own. Both keys are seeded so the indexer reads in those
        /// methods never throw KeyNotFoundException, and null marks a type that has not been
        /// reported yet.
        /// </summary>
        private static Dictionary<string, bool?> _ISConnectedStatuses = new Dictionary<string, bool?>() { { "HIS", null }, { "LIS", null } };

        #region Properties
        /// <summary>
        /// Each read runs a fresh query and builds a new list. OverwriteChanges makes entity values
        /// come from the database rather than from a context's cached copies.
        /// </summary>
        public List<DeviceModelDO> DeviceModels
        {
            get
            {
                return DataAccessor.GetInstance().LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).ToList();
            }
        }
        /// <summary>
        /// True only when the ISConnUseDB config value is exactly "1". A missing row or any other
        /// text, such as "true", yields false.
        /// </summary>
        public bool IsReadFromDB
        {
            get
            {
                using (DataAccessor da = DataAccessor.GetInstance())
                {
                    var configValDo = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).FirstOrDefault(c => c.Name == "ISConnUseDB");
                    if (configValDo != null)
                    {
                        return configValDo.Value == "1" ? true : false;
                    }
                }
                return false;
            }
        }
        #endregion


        /// <summary>
        /// Return false if AutoNotifyIS config's Value is not 1
        /// </summary>
        /// <returns></returns>
        private bool _isAutoNotifyIS()
        {
            // Loads every config and picks AutoNotifyIS by a case-insensitive name match.
            SystemConfigMgr scMgr = new SystemConfigMgr();
            var allConfigs = scMgr.LoadAllConfig();
            var auto = allConfigs.Where(c => string.Compare(c.Name, "AutoNotifyIS", true) == 0).FirstOrDefault();
            // Notification is on by default: a missing row returns true, and only a present row
            // whose Value is not "1" turns it off. For example, "0" gives false and no row gives
            // true.
            if (auto != null && auto.Value != "1")
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Emails HIS status only when it differs from the last emailed value. For example, if the
        /// last email said connected and the active HIS setting now has Connected false, one "HIS"
        /// plus disconnected-label email goes out and the field becomes false. Further calls while
        /// it stays false send nothing.
        /// </summary>
        public void SendEmail_HIS()
        {
            //get config
            if (!_isAutoNotifyIS())
            {
                return;
            }
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                // Takes the first setting whose parent connectivity is HIS (case-insensitive) and
                // Active. With no such setting there is nothing to report and the stored status
                // stays as it was.
                ConnectivitySettingDO conn = da.LoadQuery<ConnectivitySettingDO>(MergeOption.OverwriteChanges).
                    Where(c => string.Compare(c.Connectivity.ISType, "HIS", true) == 0 && c.Connectivity.Active == true).FirstOrDefault();
                if (conn == null)
                {
                    return;
                }
                if (lastSentHIS_Status == null || lastSentHIS_Status != conn.Connected)
                {
                    string hostAddressAndPort = string.Format("{0}:{1} {2}:{3}", LabelMgr.GetRuntimeLabel("HostAddress"), conn.HostAddress, LabelMgr.GetRuntimeLabel("Port"), conn.Port);
                    string isConnectedStatus = conn.Connected ? CommonLabelConstants.ConnectivityStatus_Connnected : CommonLabelConstants.ConnectivityStatus_Disconnected;
                    string bodyContent = string.Format("HIS {0} {1}", hostAddressAndPort, isConnectedStatus);

                    SendEmailsToISUsers("HIS " + isConnectedStatus, bodyContent);

                    // Recorded only after the emails are handed off, so an exception in
                    // SendEmailsToISUsers leaves the old value in place and the next call tries
                    // again.
                    lastSentHIS_Status = conn.Connected;
                }
            }
        }
        /// <summary>
        /// Same change-only email flow as SendEmail_HIS, applied to the first active LIS setting
        /// and tracked in lastSentLIS_Status.
        /// </summary>
        public void SendEmail_LIS()
        {
            //get config
            if (!_isAutoNotifyIS())
            {
                return;
            }
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                ConnectivitySettingDO conn = da.LoadQuery<ConnectivitySettingDO>(MergeOption.OverwriteChanges).
                    Where(c => string.Compare(c.Connectivity.ISType, "LIS", true) == 0 && c.Connectivity.Active == true).FirstOrDefault();
                if (conn == null)
                {
                    return;
                }
                // A null field compares unequal to any bool, so the first call after start always
                // sends.
                if (lastSentLIS_Status == null || lastSentLIS_Status != conn.Connected)
                {
                    string hostAddressAndPort = string.Format("{0}:{1} {2}:{3}", LabelMgr.GetRuntimeLabel("HostAddress"), conn.HostAddress, LabelMgr.GetRuntimeLabel("Port"), conn.Port);
                    string isConnectedStatus = conn.Connected ? CommonLabelConstants.ConnectivityStatus_Connnected : CommonLabelConstants.ConnectivityStatus_Disconnected;
                    var commContent = "LIS " + isConnectedStatus;
                    string bodyContent = string.Format("LIS {0} {1}", hostAddressAndPort, isConnectedStatus);

                    SendEmailsToISUsers("LIS " + isConnectedStatus, bodyContent);
                    lastSentLIS_Status = conn.Connected;
                }
            }
        }
        /// <summary>
        /// Unlike the HIS and LIS versions, this keeps no last-sent value, so every call that
        /// passes the AutoNotifyIS check emails the current iSTAT DE status.
        /// </summary>
        public void SendEmail_DE()
        {
            if (!_isAutoNotifyIS())
            {
                return;
            }
            bool isConnected;
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                // Status comes from the iStatDEConnected config row, not from a connectivity
                // setting. A missing row gives a null value, which is not "1", so it reads as not
                // connected.
                isConnected = da.LoadQuery<SysConfigValueDO>(MergeOption.OverwriteChanges).Where(c => string.Compare(c.Name, "iStatDEConnected", true) == 0).Select(c => c.Value).FirstOrDefault() == "1" ? true : false;
                // The same localized text serves as both subject and body.
                string subject = isConnected ? GlobalMgr.Localize("ISTATDE_isConnected") : GlobalMgr.Localize("ISTATDE_isNotConnected");
                string bodyContent = subject;

                SendEmailsToISUsers(subject, bodyContent);

            }
        }

        /// <summary>
        /// A common function to send emails to recipients who are settled up in Administrator Email Notification Recipients Setting.
        /// NotificationType column value is "IS Alert" for Information System management.
        /// </summary>
        /// <param name="subject"></param>
        /// <param name="bodyContent"></param>
        /// <param name="senderName"></param>
        /// <param name="NotificationType"></param>
        public void SendEmailsToISUsers(string subject, string bodyContent, string senderName = "DataManager", string NotificationType = "IS Alert")
        {
            // Recipients are the IS auto-notification list followed by the POCC list. Duplicates
            // are not removed, so an address on both lists gets two records.
            List<string> emailList = EMailServiceMgr.Instance.GetISAutoNotificationEmails().ToList();
            List<string> pocEmailsList = EMailServiceMgr.Instance.GetPOCC_Emails().ToList();

            var totalEmails = emailList.Concat(pocEmailsList);

            foreach (string item in totalEmails)
            {
                //Use foreach loop to create N record of Email , each recipent will have one Email.
                if (item == null || item.Trim() == string.Empty)
                {
                    continue;
                }
                // One EMailHistoryDO per recipient, stamped with notification type "IS Alert" and
                // sender "DataManager". The address also fills ReceiverName.
                EMailHistoryDO newEmailHistoryDO = new EMailHistoryDO();
                newEmailHistoryDO.NotificationTye = "IS Alert";
                newEmailHistoryDO.SenderName = "DataManager";
                newEmailHistoryDO.Content = bodyContent;
                newEmailHistoryDO.Subject = subject;
                newEmailHistoryDO.ReceiverEmail = item;
                newEmailHistoryDO.ReceiverName = item;

                EMailServiceMgr.Instance.AddToEmailQueue(newEmailHistoryDO);
            }
        }

        /// <summary>
        /// Private so that Instance stays the only InformationSysMgr.
        /// </summary>
        private InformationSysMgr()
        {
            LastLISAcknowledgementTime = DateTime.Now;
        }

        /// Get the most recent Record Transfer record that has the status "SENT" or "REJECT"
        /// Returns NULL if there are no records in the Data Manager that have been marked "SENT"
        public DateTimeOffset? GetMostRecentRecordTransferTime()
        {
            // The status match is case-insensitive and also accepts "REJECT", so the newest
            // rejected transfer counts as well as the newest sent one.
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                RecordTransferDO recordTransferDO = da.LoadQuery<RecordTransferDO>(MergeOption.OverwriteChanges)
                    .Where(c => string.Compare(c.Status, "SENT", true) == 0 ||
                                string.Compare(c.Status, "REJECT", true) == 0)
                    .OrderByDescending(c => c.CreateTime)
                    .FirstOrDefault();

                if (recordTransferDO == null)
                {
                    // nothing has been sent
                    return null;
                }

                return recordTransferDO.CreateTime;
            }
        }


        /// Get the most recent PatientADT record received from the IS.
        public DateTimeOffset? GetMostRecentPatientADTDateTime()
        {
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                // Newest ADT record by CreateTime, whatever its content or status.
                var q = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).OrderByDescending(c => c.CreateTime);
                PatientADTDO patientADTDO = q.FirstOrDefault();
                if (patientADTDO == null)
                {
                    // none of the ADT orders have been received yet
                    return null;
                }
                return patientADTDO.CreateTime;
            }
        }

        public static InformationSysMgr Instance
        {
            get { return _informationSysMgr; }
        }

        private void _Init()
        {

        }

        /// <summary>
        /// Returns null when no ConnectivityDO has that ID. The int id is widened to long to match
        /// the key type.
        /// </summary>
        public ConnectivityDO GetConnectivity(int connectivityId)
        {
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                ConnectivityDO foundConnectivity = da.LoadQuery<ConnectivityDO>(MergeOption.OverwriteChanges).
                    Where(c => c.ID == (long)connectivityId).FirstOrDefault();
                return foundConnectivity;
            }
        }

        /// <summary>
        /// Changes nothing in the database. It only publishes a StartConnectivityEvent carrying the
        /// primary key, with the event, command and config file names the communicator uses.
        /// </summary>
        public void StartConnection(int connectivityId)
        {
            CommunicatorEventReceiver evtReceiver = new CommunicatorEventReceiver();

            StartConnectivityEvent startConnEvent = new StartConnectivityEvent();
            startConnEvent.ConnectivityPKID = (long)connectivityId;

            evtReceiver.PublishEvent(startConnEvent, CommunicatorConfigFiles.Event,
                CommunicatorConfigFiles.Command, CommunicatorConfigFiles.Config);

        }

        /// <summary>
        /// Mirror of StartConnection that publishes a StopConnectivityEvent for the same key.
        /// </summary>
        public void StopConnection(int connectivityId)
        {
            CommunicatorEventReceiver evtReceiver = new CommunicatorEventReceiver();

            StopConnectivityEvent stopConnEvent = new StopConnectivityEvent();
            stopConnEvent.ConnectivityPKID = (long)connectivityId;
            evtReceiver.PublishEvent(stopConnEvent, CommunicatorConfigFiles.Event,
                CommunicatorConfigFiles.Command, CommunicatorConfigFiles.Config);
        }

        /// <summary>
        /// Maps a ConnectionStatus to the stored Connected bit. Connecting and Disconnected both
        /// give false, and every other value gives true, so a link still connecting is stored as
        /// not connected.
        /// </summary>
        public bool _ConvertConnectionStatusToBit(ConnectionStatus status)
        {
            if (status == ConnectionStatus.Connecting || status == ConnectionStatus.Disconnected)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Execute Network Ping to detect whether the IP address is working and result will be stored in ErrMsg output param.
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        public Boolean ExecuteNetworkPing(string ipAddress, out string ErrMsg)
        {
            // ErrMsg stays empty unless an exception is thrown. A reply that simply fails, such as
            // IPStatus.TimedOut, returns false with an empty message.
            ErrMsg = string.Empty;
            try
            {
                Ping pingSender = new Ping();

                PingOptions options = new PingOptions();

                // Use the default Ttl value which is 128,
                options.DontFragment = true;

                // Create a buffer of 32 bytes of data to be transmitted.
                string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
                // The 32-byte payload fits in one packet, so DontFragment does not force a failure
                // on ordinary links.
                byte[] buffer = Encoding.UTF8.GetBytes(data);
                // The timeout is only 15 ms, so any host slower than that to reply counts as
                // unreachable.
                int timeout = 15; //milliseconds
                PingReply reply = pingSender.Send(ipAddress, timeout, buffer, options);
                if (reply.Status == IPStatus.Success)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, such as an invalid or unresolvable address, are turned into false
                // plus the exception text, so callers never see them thrown.
                ErrMsg = ex.Message;
                return false;
            }
        }

        public bool IsConnectivityRunning()
        {
            // Both sides must be up. Because of short-circuit evaluation, the communicator process
            // scan is skipped when the connectivity manager is not running.
            return IsConnectivityMgrRunning() && IsCommunicatorAppRunning();
        }
        
        /// <summary>
        /// Check if DMConnectivityManagementApp.exe was running
        /// </summary>
        /// <returns></returns>
        public bool IsConnectivityMgrRunning()
        {
            List<Process> processes = Process.GetProcesses().ToList();

            // The match uppercases the name and tests for a substring, so any process whose name
            // contains DMConnectivityManagementApp in any case counts.
            bool isConnectivityManagementRunning = processes.Exists(p => _NameOf(p).ToUpper().Contains("DMCONNECTIVITYMANAGEMENTAPP"));

            return isConnectivityManagementRunning;

        }

        /// <summary>
        /// Mono reads a process's name only when asked, and throws if the process has exited since
        /// the list was taken; such a process counts as none of ours.
        /// </summary>
        private static string _NameOf(Process process)
        {
            try
            {
                return process.ProcessName;
            }
            catch (InvalidOperationException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Check if DMCommunicatorApp.exe or DMCommunicatorWS.exe was running
        /// </summary>
        /// <returns></returns>
        public bool IsCommunicatorAppRunning()
        {
            List<Process> processes = Process.GetProcesses().ToList();
            // Both names are matched against the same process snapshot.
            bool isCommunicatorAppRunning = processes.Exists(p => _NameOf(p).ToUpper().Contains("DMCOMMUNICATORAPP"));
            bool isCommunicatorWSRunning = processes.Exists(p => _NameOf(p).ToUpper().Contains("DMCOMMUNICATORWS"));
            // Either process is enough: the app counts on its own, and otherwise the web-service
            // host decides.
            if (!isCommunicatorAppRunning)
            {
                return isCommunicatorWSRunning;
            }
            return true;
        }

        /// <summary>
        /// Returns false, not null, when the connectivity processes are down. It returns null when
        /// no setting exists for the type, and otherwise the stored Connected flag. Unlike
        /// GetiSTATDEConnectionStatus, it does not require the parent connectivity to be Active.
        /// </summary>
        public bool? GetConnectionStatus(string InfoSysType)
        {
            bool result = false;
            if (!IsConnectivityRunning())
            {
                return false;
            }
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                ConnectivitySettingDO foundConnectivity = da.LoadQuery<ConnectivitySettingDO>(MergeOption.OverwriteChanges).Where(
                    c => string.Compare(c.Connectivity.ISType, InfoSysType, true) == 0).FirstOrDefault();
                if (foundConnectivity == null)
                {
                    return null;
                }
                result = foundConnectivity.Connected;

            }
            return result;
        }
        /// <summary>
        /// Writes a connection status change for an IS type. iSTAT DE also updates its config row
        /// first, then the matching settings row is updated, and every type except HIS is logged to
        /// the audit file.
        /// </summary>
        public void SetConnectionStatus(string InfoSysType, ConnectionStatus status)
        {
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                // The type is uppercased before the comparison, so callers may pass any case of
                // the iSTAT DE name.
                if (InfoSysType.ToUpper() == ISName.ISTATDE) //Update database column if iStat DE status is modified.
                {
                    SystemConfigMgr scMgr = new SystemConfigMgr();
                    var sysConfigDO = scMgr.GetSysConfig("iStatDEConnected");
                    // A missing iStatDEConnected row ends the call here, so the connectivity
                    // settings row is not updated either.
                    if (sysConfigDO == null)
                    {
                        return;
                    }
                    // Only Disconnected writes "0". Connecting and every other status write "1",
                    // which differs from _ConvertConnectionStatusToBit, where Connecting maps to
                    // false.
                    scMgr.UpdateConfig(sysConfigDO.ID, status == ConnectionStatus.Disconnected ? "0" : "1", null);
                }
                ConnectivitySettingDO connectionSetting = da.LoadQuery<ConnectivitySettingDO>(MergeOption.OverwriteChanges).Where(
                    c => string.Compare(c.Connectivity.ISType, InfoSysType, true) == 0).FirstOrDefault();
                if (connectionSetting == null)
                {
                    return;
                }
                // Active follows Connected, so a link reported as Connecting or Disconnected is
                // also marked inactive on its settings row.
                connectionSetting.Connected = _ConvertConnectionStatusToBit(status);
                connectionSetting.Active = connectionSetting.Connected;
                // This timestamp is what the inactivity timeouts measure from, so each status
                // write restarts the allowed quiet period.
                connectionSetting.ServerChannelLastActivityDTTM = DateTime.Now;
                connectionSetting.SetState(DOState.Updated);
                da.SaveChanges(connectionSetting);
                var commMessage = string.Format("{0} {1}", InfoSysType, status.ToString());

                // The comparison is exact and case-sensitive, so only a type string equal to
                // ISName.HIS skips the file log.
                if (InfoSysType != ISName.HIS)
                {
                    IAuditTrailMgr atm = new AuditTrailMgr();
                    string msg = InfoSysType + ":" + status.ToString();
                    atm.Log2File(msg, AuditTrailFunctionType.IS_CONNETION);
                }
            }
        }
        /// <summary>
        /// Same result rules as GetConnectionStatus, but it only considers the iSTAT DE setting
        /// whose parent connectivity is Active.
        /// </summary>
        public bool? GetiSTATDEConnectionStatus()
        {
            bool result = false;
            if (!IsConnectivityRunning())
            {
                return false;
            }
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                ConnectivitySettingDO foundConnectivity = da.LoadQuery<ConnectivitySettingDO>(MergeOption.OverwriteChanges).Where(
                    c => string.Compare(c.Connectivity.ISType, ISName.ISTATDE, true) == 0 && c.Connectivity.Active).FirstOrDefault();
                if (foundConnectivity == null)
                {
                    return null;
                }
                result = foundConnectivity.Connected;

            }
            return result;
        }

        /// <summary>
        /// Unlike SetConnectionStatus, this leaves Active untouched and records a structured audit
        /// trail entry rather than a file line. The event name is chosen from the new status.
        /// </summary>
        public void SetiSTATDEConnectionStatus(bool isConnected)
        {
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                ConnectivitySettingDO connectionSetting = da.LoadQuery<ConnectivitySettingDO>(MergeOption.OverwriteChanges).Where(
                    c => string.Compare(c.Connectivity.ISType, ISName.ISTATDE, true) == 0 && c.Connectivity.Active).FirstOrDefault();
                if (connectionSetting == null)
                {
                    return;
                }
                connectionSetting.Connected = isConnected;
                connectionSetting.ServerChannelLastActivityDTTM = DateTime.Now;
                connectionSetting.SetState(DOState.Updated);
                da.SaveChanges(connectionSetting);
                var commMessage = string.Format("{0} {1}", ISName.ISTATDE, isConnected.ToString());

                IAuditTrailMgr atm = new AuditTrailMgr();
                string msg = ISName.ISTATDE + ":" + isConnected.ToString();
                AuditTrailEventName eventName = isConnected ? AuditTrailEventName.EventCommunicatorIS_ConnectionStatus : AuditTrailEventName.EventCommunicatorIS_DisconnectionStatus; //Log IS Connecteion Status on ISTAT DE IS Communication Monitor page.
                atm.SaveAuditTrail(AuditTrailFunctionType.IS_CONNETION, eventName, false, AuditTrailMgr.SystemUserLoginName, string.Empty, string.Empty, msg);
            }
        }
        public InfoSysStatusObject GetStatus(string ID, string type)
        {
            return null;
        }
        public void LogInfo(string text)
        {
            
        }
        
        /// <summary>
        /// Returns every connectivity except the first one named ISTATDE (case-insensitive). When
        /// none exists, Remove(null) finds nothing and the list is returned whole.
        /// </summary>
        public List<ConnectivityDO> RetrieveAllConnectivityRecords()
        {
            DataAccessor da = DataAccessor.GetInstance();

            List<ConnectivityDO> allConnectivities = da.LoadQuery<ConnectivityDO>(MergeOption.OverwriteChanges).ToList();
            ConnectivityDO istatDE = allConnectivities.Where(c => string.Compare(c.Name, "ISTATDE", true) == 0).FirstOrDefault();
            allConnectivities.Remove(istatDE);
            return allConnectivities;
        }

        /// <summary>
        /// Looks up the setting option whose Name equals isType exactly and returns the runtime
        /// label for its Description. It returns null when no option matches.
        /// </summary>
        public string GetISTypeDescription(string isType)
        {
            
            using(DataAccessor da = DataAccessor.GetInstance())
            {
                var found = da.LoadQuery<ConSettingOptionDO>(MergeOption.OverwriteChanges).Where(c => c.Name == isType).FirstOrDefault();
                if (found != null)
                {
                    return LabelMgr.GetRuntimeLabel(found.Description);
                }
            }
            return null;
        }
        /// <summary>
        /// Updates one field, named by colName, on a connectivity and its first settings row, then
        /// saves both and tells the communicator. Returns false when the record or settings row is
        /// missing or a numeric value will not parse. An unrecognised colName changes no field, but
        /// the records are still saved, the event is still published and the result is true.
        /// </summary>
        public bool Update(string colName, string colValue, int index)
        {
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                // Only the first settings row of the connectivity is edited. The name matches
                // below are case-insensitive.
                ConnectivityDO connectivityDO = da.LoadQuery<ConnectivityDO>(MergeOption.OverwriteChanges).Where(c => c.ID == (long)index).FirstOrDefault();
                ConnectivitySettingDO connSettingDO = connectivityDO == null ? null : connectivityDO.ConnectivitySettings.FirstOrDefault();
                if (connectivityDO == null || connSettingDO == null)
                {
                    return false;
                }
                //Update Connectivity Tabel
                if (string.Compare(colName, "Name", true) == 0)
                {
                    connectivityDO.Name = colValue;
                }
                if (string.Compare(colName, "Description", true) == 0)
                {
                    connectivityDO.Description = colValue;
                }
                //Update ConnectivitySettings
                if (string.Compare(colName, "Login", true) == 0)
                {
                    connSettingDO.Login = colValue;
                }
                if (string.Compare(colName, "Password", true) == 0)
                {
                    connSettingDO.Password = colValue;
                }
                if (string.Compare(colName, "HostAddress", true) == 0)
                {
                    connSettingDO.HostAddress = colValue;
                }
                if (string.Compare(colName, "SendTimeout", true) == 0)
                {
                    var iVal = 0;
                    // A value that does not parse returns before anything is saved, so nothing
                    // partial is stored.
                    if (!int.TryParse(colValue, out iVal))
                    {
                        return false;
                    }
                    connSettingDO.SendTimeout = iVal;
                }
                if (string.Compare(colName, "SendRetries", true) == 0)
                {
                    var iVal = 0;
                    if (!int.TryParse(colValue, out iVal))
                    {
                        return false;
                    }
                    connSettingDO.SendRetry = iVal;
                }
                if (string.Compare(colName, "ConnectTimeout", true) == 0)
                {
                    var iVal = 0;
                    if (!int.TryParse(colValue, out iVal))
                    {
                        return false;
                    }
                    connSettingDO.ConnectTimeout = iVal;
                }
                if (string.Compare(colName, "ConnectRetries", true) == 0)
                {
                    var iVal = 0;
                    if (!int.TryParse(colValue, out iVal))
                    {
                        return false;
                    }
                    connSettingDO.ConnectRetry =iVal;
                }
                if (string.Compare(colName, "Port", true) == 0)
                {
                    var iVal = int.MinValue;
                    if (!int.TryParse(colValue, out iVal))
                    {
                        return false;
                    }
                    connSettingDO.Port = iVal;
                }

                // A value that will not parse leaves result false, so text such as "yes"
                // deactivates both the connectivity and its settings row.
                if (string.Compare(colName, "Active", true) == 0)
                {
                    bool result = false;
                    bool.TryParse(colValue, out result);
                    connectivityDO.Active = result;
                    connSettingDO.Active = result;
                }
                if (string.Compare(colName, "CodingType", true) == 0)
                {
                    connectivityDO.CodingType = colValue;
                }
                
                if (connSettingDO != null)
                {
                    // The settings row is saved before its parent, and the ChangeConnectivityEvent
                    // below is published only after both saves.
                    connSettingDO.SetState(DOState.Updated,true);
           
                    da.SaveChanges(connSettingDO);
                }
                connectivityDO.SetState(DOState.Updated,true);
                
                da.SaveChanges(connectivityDO);

                CommunicatorEventReceiver evtReceiver = new CommunicatorEventReceiver();
                evtReceiver.PublishEvent(new ChangeConnectivityEvent() { ConnectivityPKID = connectivityDO.ID }, CommunicatorConfigFiles.Event,
                    CommunicatorConfigFiles.Command, CommunicatorConfigFiles.Config);
                return true;
            }
        }
        /// <summary>
        /// Does nothing for an unknown id. Otherwise it deletes the first settings row before its
        /// parent, then publishes a DeleteConnectivityEvent.
        /// </summary>
        public void Delete(int index)
        {
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                ConnectivityDO connectivityDO = da.LoadQuery<ConnectivityDO>(MergeOption.OverwriteChanges).Where(i => i.ID == (long)index).FirstOrDefault();
                if (connectivityDO == null)
                {
                    return;
                }
                ConnectivitySettingDO connSetting = connectivityDO.ConnectivitySettings.FirstOrDefault();
                if (connSetting != null)
                {
                    connSetting.SetState(DOState.Deleted);
                   
                    da.SaveChanges(connSetting);
                }
                connectivityDO.SetState(DOState.Deleted);
                
                da.SaveChanges(connectivityDO);
                
                CommunicatorEventReceiver evtReceiver = new CommunicatorEventReceiver();
                // The event carries the name and IS type rather than the primary key, since the
                // record itself has just been deleted.
                evtReceiver.PublishEvent(new DeleteConnectivityEvent() { ConnectivityName = connectivityDO.Name,
                    ConnectivityType = connectivityDO.ISType }, CommunicatorConfigFiles.Event,
                    CommunicatorConfigFiles.Command, CommunicatorConfigFiles.Config);
            }
        }

        /// <summary>
        /// Case-insensitive check for any connectivity with this name.
        /// </summary>
        public bool HasExistingConnectivityName(string name)
        {
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                ConnectivityDO connectivityDO = da.LoadQuery<ConnectivityDO>(MergeOption.OverwriteChanges).Where(c => string.Compare(c.Name, name, true) == 0).FirstOrDefault();
                if (connectivityDO != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Case-insensitive check for any connectivity of this IS type, whatever its link or
        /// channel.
        /// </summary>
        public bool HasExistingISType(string isType)
        {
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                ConnectivityDO connectivityDO = da.LoadQuery<ConnectivityDO>(MergeOption.OverwriteChanges).Where(c => string.Compare(c.ISType, isType, true) == 0).FirstOrDefault();
                if (connectivityDO != null)
                {
                    return true;
                }
            }
            return false;
        
        }
        /// <summary>
        /// Case-insensitive, so the "OutBound" value that Save writes matches "outbound".
        /// </summary>
        private static Boolean HasOutBound(ConnectivitySettingDO connSettingDO)
        {
            return string.Compare(connSettingDO.Channel, "outbound", true) == 0;
        }
        private static Boolean HasInBound(ConnectivitySettingDO connSettingDO)
        {
            return string.Compare(connSettingDO.Channel, "inbound", true) == 0;
        }
        /// <summary>
        /// Matches IS type and link type in any channel. Save uses this overload for serial links.
        /// </summary>
        public bool HasExistingConnection(string ISType, string linkType)
        {
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                ConnectivityDO connectivityDO = da.LoadQuery<ConnectivityDO>(MergeOption.OverwriteChanges).Where(c => string.Compare(c.ISType, ISType, true) == 0 &&
                    string.Compare(c.LinkType, linkType, true) == 0).FirstOrDefault();
                if (connectivityDO != null)
                {
                    return true;
                }
            }
            return false;

        }
        /// <summary>
        /// True when some connectivity of this IS type and link type has at least one settings row
        /// on the given channel. Each matching parent's settings are loaded in turn until one
        /// matches.
        /// </summary>
        public bool HasExistingConnection(string ISType, string linkType, string channel)
        {
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                IQueryable<ConnectivityDO> connQuery = da.LoadQuery<ConnectivityDO>(MergeOption.OverwriteChanges).Where(c => string.Compare(c.ISType, ISType, true) == 0 &&
                    string.Compare(c.LinkType, linkType, true) == 0);
                foreach (var item in connQuery)
                {
                    if (item.ConnectivitySettings.Where(c => string.Compare(c.Channel, channel, true) == 0).FirstOrDefault() != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Creates a connectivity and its settings row from the form values, rejecting duplicates,
        /// then publishes an AddConnectivityEvent. If any step throws, the records created so far
        /// are deleted and the exception is rethrown.
        /// </summary>
        public void Save(Dictionary<string, string> dictValues)
        {
            ConnectivityDO connectivityDO = null;
            string strLinkType = string.Empty;
            string strChannel = string.Empty;
            string strProtocol = string.Empty;
            Boolean active = true;
            Boolean checkForDuplicates = false;
            string description = string.Empty;
            string ISType = string.Empty;
            string hostAddress = string.Empty;
            string port = "-1";
            string com = "-1";
            string login = string.Empty;
            string password = string.Empty;
            string name = string.Empty;
            string strActive = string.Empty;
            string baudRate = string.Empty;
            string parity = string.Empty;
            string connectRetry = string.Empty;
            string connectTimeout = string.Empty;
            string sendRetry = string.Empty;
            string sendTimeout = string.Empty;
            string resultCode = string.Empty;
            string resultDescription = string.Empty;
            string codingType = string.Empty;
            string messageType = string.Empty;
            ConnectivitySettingDO connectivitySettingDO = null;

            using (DataAccessor da = DataAccessor.GetInstance())
            {
                try
                {
                    // TryGetValue sets its out variable to null for a missing key, which replaces
                    // the initial values above. For example, port becomes null rather than "-1"
                    // when there is no "Port" entry.
                    dictValues.TryGetValue("LinkType", out strLinkType);
                    dictValues.TryGetValue("Channel", out strChannel);
                    dictValues.TryGetValue("Protocol", out strProtocol);
                    dictValues.TryGetValue("ISType", out ISType);
                    dictValues.TryGetValue("HostAddress", out hostAddress);
                    dictValues.TryGetValue("Login", out login);
                    dictValues.TryGetValue("Port", out port);
                    dictValues.TryGetValue("Password", out password);
                    dictValues.TryGetValue("CodingType", out codingType);
                    dictValues.TryGetValue("BaudRate", out baudRate);
                    dictValues.TryGetValue("Parity", out parity);
                    dictValues.TryGetValue("ConnectivityDescription", out description);
                    dictValues.TryGetValue("ConnectivityName", out name);
                    dictValues.TryGetValue("ComPort", out com);
                    dictValues.TryGetValue("CodingType", out codingType);
                    dictValues.TryGetValue("SendRetries", out sendRetry);
                    dictValues.TryGetValue("SendTimeout", out sendTimeout);
                    dictValues.TryGetValue("ConnectRetries", out connectRetry);
                    dictValues.TryGetValue("ConnectTimeout", out connectTimeout);
                    string strSendResponseTimeout = string.Empty;
                    dictValues.TryGetValue("SendResponseTimeout", out strSendResponseTimeout);
                    dictValues.TryGetValue("Delimiter", out resultCode);
                    dictValues.TryGetValue("MessageType", out messageType);

                    // Serial links allow one per IS type whatever the channel; network links allow
                    // one per IS type and channel.
                    if (string.Compare(strLinkType, "serial", true) == 0 && HasExistingConnection(ISType, strLinkType))
                        throw new Exception(string.Format(GlobalMgr.Localize("Msg_AlreadyExistingConnection_2"), ISType, strLinkType));
                    // The channel is translated before the check so that it is compared in the
                    // stored form, for example "Client" becomes "OutBound".
                    if (string.Compare(strLinkType, "network", true) == 0 && HasExistingConnection(ISType, "network", _TranslateChannelType(strChannel)))
                        throw new Exception(string.Format(GlobalMgr.Localize("Msg_AlreadyExistingConnection_3"), ISType, strLinkType, strChannel));

                    // Active defaults to true only when the key is absent. A present but
                    // unparseable value, such as "1", makes Boolean.TryParse set active to false.
                    if (dictValues.TryGetValue("Active", out strActive))
                    {
                        Boolean.TryParse(strActive, out active);
                    }
                    // Message type, protocol and link type are stored in normalised form, reduced
                    // by the translate helpers below. isDefaultLocation is always false here.
                    connectivityDO = new ConnectivityDO() { Active = active, Name = name, CodingType = codingType, Description = description, ISType = ISType,
                    MessageType = _TranslateMessageType(messageType), Protocol =  _TranslateProtocolType(strProtocol), LinkType = _TranslateLinkType(strLinkType),
                    isDefaultLocation = checkForDuplicates};                                                                 
                    connectivityDO.SetState(DOState.Created, true);
                    // The parent is saved first because the settings row references it and the
                    // published event uses its ID.
                    da.SaveChanges(connectivityDO);
                    var connectRetryInt = 0;
                    var connectTimeoutInt = 0;
                    var sendTimeoutInt = 0;
                    var sendRetryInt = 0;
                    int? sendResponseTimeoutInt = null;
                    var sendResponseTimeout = "0";
                    // Values that will not parse are stored as 0.
                    int.TryParse(connectRetry, out connectRetryInt);
                    int.TryParse(connectTimeout, out connectTimeoutInt);
                    int.TryParse(sendTimeout, out sendTimeoutInt);
                    int.TryParse(sendRetry, out sendRetryInt);

                    // Serial links always get the "OutBound" channel and take their port from
                    // ComPort; network links use Port. int.Parse throws on a missing or
                    // non-numeric value, and the indexer throws when ConnectivityName is absent;
                    // either exception goes to the catch block.
                    connectivitySettingDO = new ConnectivitySettingDO()
                    {
                        Connectivity = connectivityDO,
                        Name = string.Format("{0} Setting", dictValues["ConnectivityName"]),
                        Channel = string.Compare(strLinkType, "Serial", true) == 0 ? "OutBound" : _TranslateChannelType(strChannel),
                        Port = string.Compare(strLinkType, "Serial", true) == 0 ? int.Parse(com) : int.Parse(port),                           
                        HostAddress = hostAddress == null ? "127.0.0.1" : hostAddress,
                        Login = string.Compare(strChannel, "InBound", true) == 0 ? null : login,
                        Password = string.Compare(strChannel, "InBound", true) == 0 ? null : password,
                        BaudRate = string.Compare(strLinkType, "Network", true) == 0 ? null : baudRate,
                        Parity = string.Compare(strLinkType, "Network", true) == 0 ? null : parity,
                        ConnectRetry = connectRetryInt,
                        ConnectTimeout = connectTimeoutInt,
                        SendRetry = sendRetryInt,
                        SendTimeout = sendTimeoutInt,
                        SendResponseTimeout = sendResponseTimeoutInt
                    };
                    connectivitySettingDO.SetState(DOState.Created, true);
                    da.SaveChanges(connectivitySettingDO);
                    CommunicatorEventReceiver evtReceiver = new CommunicatorEventReceiver();
                    evtReceiver.PublishEvent(new AddConnectivityEvent() { ConnectivityPKID = connectivityDO.ID }, CommunicatorConfigFiles.Event,
                        CommunicatorConfigFiles.Command, CommunicatorConfigFiles.Config);


                }
                catch (Exception ex)
                {

                    // Compensating cleanup: each record whose State still reads Created is marked
                    // Deleted and saved. This is the parent first, then the settings row.
                    if (connectivityDO != null)
                    {
                        if (connectivityDO.State == DOState.Created)
                        {
                            connectivityDO.SetState(DOState.Deleted, true);
                            da.SaveChanges(connectivityDO);
                        }
                    }
                    if (connectivitySettingDO != null)
                    {
                        if (connectivitySettingDO.State == DOState.Created)
                        {
                            connectivitySettingDO.SetState(DOState.Deleted, true);
                            da.SaveChanges(connectivitySettingDO);
                        }
                    }
                    throw ex;
                }
            }

        }
        /// <summary>
        /// Case-sensitive substring match with ORUR30 checked first, so a value containing both
        /// codes yields "ORUR30". Null or unmatched input gives an empty string.
        /// </summary>
        private static string _TranslateMessageType(string messageTypeValue)
        {
            if (messageTypeValue == null)
            {
                return string.Empty;
            }
            if (messageTypeValue.Contains("ORUR30"))
            {
                return "ORUR30";
            }
            else if (messageTypeValue.Contains("ORUR31"))
            {
                return "ORUR31";
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Reduces the protocol text to "HL7" or "ASTM" by case-sensitive substring, with HL7
        /// checked first. Anything else gives an empty string.
        /// </summary>
        private static string _TranslateProtocolType(string protocolTypeValue)
        {
            if (protocolTypeValue == null)
            {
                return string.Empty;
            }
            if (protocolTypeValue.Contains("HL7"))
            {
                return "HL7";
            }
            else if (protocolTypeValue.Contains("ASTM"))
            {
                return "ASTM";
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Reduces the link text to "Network" or "Serial" by case-sensitive substring, so "network"
        /// in lower case yields an empty string.
        /// </summary>
        private static string _TranslateLinkType(string linkTypeValue)
        {
            if (linkTypeValue == null)
            {
                return string.Empty;
            }
            if (linkTypeValue.Contains("Network"))
            {
                return "Network";
            }
            else if (linkTypeValue.Contains("Serial"))
            {
                return "Serial";
            }
            else
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Maps the form's "Client" to the stored "OutBound" and "Server" to "InBound", matching
        /// case-sensitively. Unmatched text gives an empty string.
        /// </summary>
        private static string _TranslateChannelType(string channelTypeValue)
        {
            if (channelTypeValue.Contains("Client"))
            {
                return "OutBound";
            }
            else if (channelTypeValue.Contains("Server"))
            {
                return "InBound";
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// True when at least one LIS settings row has an Active parent connectivity.
        /// </summary>
        public bool IsLISConfigured()
        {
            bool result = false;
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                ConnectivitySettingDO connSetting = da.LoadQuery<ConnectivitySettingDO>(MergeOption.OverwriteChanges).
                    Where(c => string.Compare(c.Connectivity.ISType, "LIS", true) == 0 && c.Connectivity.Active == true).FirstOrDefault();
                if (connSetting != null)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// The inactivity check runs first, so a timed-out serial link is updated before the status
        /// is read. ThrowEvent fires only when Connected differs from the last value raised, or on
        /// the first call after start.
        /// </summary>
        public void CheckForLISConnectivity()
        {
            CheckForLISSerialInactivity();
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                ConnectivitySettingDO conn = da.LoadQuery<ConnectivitySettingDO>(MergeOption.OverwriteChanges).
                    Where(c => string.Compare(c.Connectivity.ISType, "LIS", true) == 0 && c.Connectivity.Active == true).FirstOrDefault();
                if (conn == null)
                {
                    return;
                }
                // For example, if the stored value is true and the setting now reads false, an
                // event with subject "LIS is disconnected." goes out. Its body asks for action,
                // and the stored value becomes false.
                if (conn.Connected != _ISConnectedStatuses["LIS"] || _ISConnectedStatuses["LIS"] == null)
                {
                    string hostAddressAndPort = "Host Address: " + conn.HostAddress + " Port: " + conn.Port;
                    string isConnectedStatus = conn.Connected == true ? "is connected." : "is disconnected.";
                    var commContent = "LIS " + isConnectedStatus;
                    // The word order differs by state: connected messages put the address before
                    // the status, while disconnected ones lead with the status and add a request
                    // to act.
                    var commBody = conn.Connected
                                        ? string.Format("LIS {0} {1}", hostAddressAndPort, isConnectedStatus)
                                        : string.Format("LIS {0} {1} {2}", isConnectedStatus, hostAddressAndPort, "Please take actions to resolve the issue.");
                    ThrowEvent(new InfoSysMsg() { InfoSysType = "LIS", Subject = commContent, Body = commBody }, null);
                    _ISConnectedStatuses["LIS"] = conn.Connected;
                }
            }

        }
        /// <summary>
        /// Same change-only event flow as CheckForLISConnectivity for HIS, run after the HIS
        /// inactivity check.
        /// </summary>
        public void CheckForHISConnectivity()
        {
            CheckForHISInactivity();
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                ConnectivitySettingDO conn = da.LoadQuery<ConnectivitySettingDO>(MergeOption.OverwriteChanges).
                    Where(c => string.Compare(c.Connectivity.ISType, "HIS", true) == 0 && c.Connectivity.Active == true).FirstOrDefault();
                if (conn == null)
                {
                    return;
                }
                if (conn.Connected != _ISConnectedStatuses["HIS"] || _ISConnectedStatuses["HIS"] == null)
                {
                    string hostAddressAndPort = "Host Address: " + conn.HostAddress + " Port: " + conn.Port;
                    string isConnectedStatus = conn.Connected == true ? "is connected." : "is disconnected.";
                    var commContent = "HIS " + isConnectedStatus;
                    var commBody = conn.Connected
                                        ? string.Format("HIS {0} {1}", hostAddressAndPort, isConnectedStatus)
                                        : string.Format("HIS {0} {1} {2}", isConnectedStatus, hostAddressAndPort, "Please take actions to resolve the issue.");
                    ThrowEvent(new InfoSysMsg() { InfoSysType = "HIS", Subject = commContent, Body = commBody }, null);
                    _ISConnectedStatuses["HIS"] = conn.Connected;
                }
            }
        }       
        /// <summary>
        /// Update HIS's connection status to inactive
        /// </summary>
        public void InactivateHIS()
        {
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                // Any HIS setting qualifies, active or not. Only a currently connected one is
                // changed, and then only its Active flag; Connected keeps its value.
                ConnectivitySettingDO conn = da.LoadQuery<ConnectivitySettingDO>(MergeOption.OverwriteChanges).
                    Where(c => string.Compare(c.Connectivity.ISType, "HIS", true) == 0).FirstOrDefault();
                if (conn == null)
                {
                    return;
                }
                if (conn.Connected == false)
                {
                    return;
                }
                conn.Active = false;
                conn.SetState(DOState.Updated);
                da.SaveChanges(conn);
            }
        }
        /// <summary>
        /// Reactivates the serial LIS setting, matched case-insensitively, but only while it still
        /// reads as connected.
        /// </summary>
        public void ActivateLISSerial()
        {
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                ConnectivitySettingDO conn = da.LoadQuery<ConnectivitySettingDO>(MergeOption.OverwriteChanges).
                    Where(c => string.Compare(c.Connectivity.ISType, "LIS", true) == 0 &&
                         string.Compare(c.Connectivity.LinkType, "Serial", true) == 0).FirstOrDefault();
                if (conn == null)
                {
                    return;
                }
                if (conn.Connected == false)
                {
                    return;
                }
                conn.Active = true;
                conn.SetState(DOState.Updated);
                da.SaveChanges(conn);
            }
        }
        /// <summary>
        /// Counterpart of ActivateLISSerial. It clears Active on a connected serial LIS setting and
        /// leaves Connected as it is.
        /// </summary>
        public void InactivateLISSerial()
        {
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                ConnectivitySettingDO conn = da.LoadQuery<ConnectivitySettingDO>(MergeOption.OverwriteChanges).
                    Where(c => string.Compare(c.Connectivity.ISType, "LIS", true) == 0 &&
                        string.Compare(c.Connectivity.LinkType, "Serial", true) == 0).FirstOrDefault();
                if (conn == null)
                {
                    return;
                }
                if (conn.Connected == false)
                {
                    return;
                }
                conn.Active = false;
                conn.SetState(DOState.Updated);
                da.SaveChanges(conn);
            }
        }
        /// <summary>
        /// True only for a connected HIS setting whose last activity is older than
        /// HISAllowableInactivityPeriod minutes. For example, last activity at 10:00 with a period
        /// of 30 times out after 10:30.
        /// </summary>
        public bool IsHISTimedOutDueToInactivity()
        {
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                ConnectivitySettingDO conn = da.LoadQuery<ConnectivitySettingDO>(MergeOption.OverwriteChanges).
                    Where(c => string.Compare(c.Connectivity.ISType, "HIS", true) == 0).FirstOrDefault();
                if (conn == null)
                {
                    return false;
                }
                if (conn.Connected == false)
                {
                    return false;
                }
                DateTime now = DateTime.Now;
                var inactivePeriodVal = AppCacheMgr.GetInstance().GetSysConfigItemValue("HISAllowableInactivityPeriod").ToString();
                var inactivityPeriodInMins = 0;
                // A value that does not parse leaves 0 minutes, so any moment after the last
                // activity counts as timed out.
                int.TryParse(inactivePeriodVal, out inactivityPeriodInMins);
                // A setting with no recorded activity never times out.
                if (conn.ServerChannelLastActivityDTTM.HasValue)
                {
                    if (now > conn.ServerChannelLastActivityDTTM.Value.AddMinutes(inactivityPeriodInMins))
                    {

                        return true;
                    }
                }
            }
            return false;
        }

        public bool IsLISSerialTimedOutDueToInactivity()
        {
            List<ConnectivitySettingDO> conns;
            using (DataAccessor da = DataAccessor.GetInstance())
            {
                // All settings are loaded into memory and scanned. Unlike the queries elsewhere,
                // the "LIS" and "Serial" matches here are case-sensitive, and the first match
                // wins.
                conns = da.LoadQuery<ConnectivitySettingDO>(MergeOption.OverwriteChanges).ToList();
                ConnectivitySettingDO conn = null;
                foreach (var item in conns)
                {
                    if ((item.Connectivity.ISType == "LIS") && (item.Connectivity.LinkType == "Serial"))
                    {
                        conn = item;
                        break;
                    }
                }
                if (conn == null)
                {
                    return false;
                }
                if (conn.Connected == false)
                {
                    return false;
                }
                DateTime now = DateTime.Now;
                var inactivePeriodVal = AppCacheMgr.GetInstance().GetSysConfigItemValue("ASTMSerialAllowableInactivityPeriod").ToString();
                var inactivityPeriodInMins = 0;
                int.TryParse(inactivePeriodVal, out inactivityPeriodInMins);
                // The DateTime.MinValue branch is never compared, because the check below also
                // requires a timestamp, so a link with no recorded activity returns false.
                var timeToCheckFrom = conn.ServerChannelLastActivityDTTM.HasValue ? conn.ServerChannelLastActivityDTTM.Value.AddMinutes(inactivityPeriodInMins) : DateTime.MinValue;
                if (conn.ServerChannelLastActivityDTTM.HasValue)
                {
                    if (now > timeToCheckFrom)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// A HIS link that has been quiet too long is marked inactive. Both helpers require
        /// Connected to be true, so a disconnected link is left alone.
        /// </summary>
        public void CheckForHISInactivity()
        {
            DateTime now = DateTime.Now;
            if (IsHISTimedOutDueToInactivity())
            {
                InactivateHIS();
            }
        }
        /// <summary>
        /// Serial LIS counterpart of CheckForHISInactivity, called at the start of
        /// CheckForLISConnectivity.
        /// </summary>
        public void CheckForLISSerialInactivity()
        {
            DateTime now = DateTime.Now;
            if (IsLISSerialTimedOutDueToInactivity())
            {
                InactivateLISSerial();
            }
        }

        /// <summary>
        /// Check the drive space against the PercentFreeSpaceMB
        /// </summary>
        /// <param name="drive"></param>
        /// <param name="freeSpaceInMB">free space, units in MB</param>
        /// <param name="totalSpaceInMB">total capacity space, units in MB</param>
        /// <param name="percentFreeSpaceMB">percent AKA free space/ total units MB</param>
        /// <returns>true if percentFreeSpaceMB >= 24 else false</returns>
        public bool IsEnoughDiskSpace(string drive, out decimal freeSpaceInMB, out decimal totalSpaceInMB, out decimal percentFreeSpaceMB)
        {
            int percentFreeSpaceInMB = 24; //all drives should have at least 24% free space

            DriveInfo di = new DriveInfo(drive);
            long totalFreeSpace = di.TotalFreeSpace;
            long totalSize = di.TotalSize;

            // Integer division truncates to whole MB before the value becomes decimal. For
            // example, 1,572,864,000 free bytes gives 1500 MB.
            freeSpaceInMB = (totalFreeSpace / (1024 * 1024))*new decimal(1);
            totalSpaceInMB = (totalSize / (1024 * 1024)) * new decimal(1);
            // Percent free, rounded to two places. For example, 1500 MB free of 10000 MB gives
            // 15.00, which is below 24, so the result is false. Exactly 24.00 passes.
            percentFreeSpaceMB = decimal.Round(((freeSpaceInMB / totalSpaceInMB) * 100), 2);

            if (percentFreeSpaceMB < percentFreeSpaceInMB)
                return false;
            return true;
        }
    }
}
