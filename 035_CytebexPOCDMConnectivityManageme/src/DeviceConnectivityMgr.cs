/*
 * Keeps one connectivity object per managed device, keyed by serial number, and pushes operator
 * certificates, patient ADT records, cartridge lots, competency items and directives to devices
 * that are connected and in continuous mode, on timers and on demand. Initialize must run first:
 * it builds the TCP/IP channel manager, fills the device map (registering each device's channel),
 * reads the download intervals from system configuration and starts the timers. Timer callbacks
 * and the public Update/Upload methods run on timer or thread-pool threads and walk the same map.
 * They skip any device whose per-device, per-data-type downloading flag shows a transfer already
 * under way. Devices join the map at startup, on a hello from a device with a known record, or
 * when an unknown address connects; background failures are reported through
 * WorkerThreadExceptionEvent, and Uninitialize stops the timers, stops listening and tears down
 * every connection.
 */
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.ConnectivityManagement;
using Cytebex.POC.DM.DataDownload;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.Common.DataProvider;
using DMLMessage = Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.DM.ConnectivityManagement
{
	/// <summary>
	/// An instance does nothing until Initialize is called; every map, timer and dictionary below
	/// is created there.
	/// </summary>
	public class DeviceConnectivityMgr
	{
		public DeviceConnectivityMgr()
		{
		}

		/// <summary>
		/// Raised for failures in background download jobs and for errors forwarded unchanged from
		/// individual device connectivity objects; it is raised on the thread that ran the failing
		/// work, which for downloads is a timer or thread-pool thread.
		/// </summary>
		public event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

		#region Private Members

		/// <summary>
		/// Obtained from the object factory in Initialize; supplies the managed device list at
		/// startup and the temporary device records for addresses that connect without a registered
		/// channel.
		/// </summary>
		private IDeviceMgr _deviceMgr;
		/// <summary>
		/// All timer periods are whole minutes; the download timers fire first one full period
		/// after they are created, because due time and period are the same value.
		/// </summary>
		System.Threading.Timer _POCT1OperatorDownloadAllTimer;
		System.Threading.Timer _POCT1OperatorDownloadIncTimer;
		System.Threading.Timer _POCT1CartridgeLotDownloadAllTimer;
		System.Threading.Timer _POCT1PatientDownloadAllTimer;
		System.Threading.Timer _POCT1PatientDownloadIncTimer;
		System.Threading.Timer _ProcessRepeatTestsTimer;
		System.Threading.Timer _ProcessRCMNotificationsTimer;

		/// <summary>
		/// Keyed by device serial number and null until Initialize runs, so Add or Delete called
		/// earlier throw inside their try blocks and are only logged.
		/// </summary>
		private Dictionary<string, IDeviceConnectivity> _deviceConnectivityMap = null;
		/// <summary>
		/// Both error dictionaries map an ActionType to the code and message prefix used when a
		/// non-DAL exception is reported; they are filled in Initialize.
		/// </summary>
		private Dictionary<ActionType, string> _errorCodeDictionary;
		private Dictionary<ActionType, string> _errorDescriptionDictionary;
		/// <summary>
		/// Patient IDs whose discharge record has already gone out in an incremental patient
		/// download; shared by all devices and recreated only by Initialize.
		/// </summary>
		private List<string> _disChargedPatientADTSentList;
		private DeviceMonitor _deviceMonitor;

		/// <summary>
		/// Accepts device connections on the configured listening port; each device's transport
		/// channel is registered with it under the device's host name.
		/// </summary>
		TCPIPChannelMgr _tcpIPChannelMgr;

		/// <summary>
		/// These interval properties hold minutes; Initialize and the Set*Interval methods write
		/// them, and the timer callbacks read them again when they reschedule.
		/// </summary>
		public int IntervalTimerDownloadAllOperators { get; set; }
		public int IntervalTimerDownloadAllPatients { get; set; }
		public int IntervalTimerDownloadAllCartridgeLots { get; set; }
		public int IntervalTimerDownloadIncrementalOperators { get; set; }
		public int IntervalTimerDownloadIncrementalPatients { get; set; }
		public int IntervalTimerProcessRepeatTests { get; set; }
		public int IntervalTimerProcessRCMNotifications { get; set; }

		/// <summary>
		/// Defaults in minutes, used when the matching configuration value is missing, unparsable
		/// or not above zero.
		/// </summary>
		private const int DEFAULT_OPERATOR_DOWNLOAD_INCREMENTAL_INTERVAL = 1;
		private const int DEFAULT_OPERATOR_DOWNLOAD_INTERVAL = 3;
		private const int DEFAULT_PATIENT_DOWNLOAD_INCREMENTAL_INTERVAL = 2;
		private const int DEFAULT_PATIENT_DOWNLOAD_INTERVAL = 4;
		private const int DEFAULT_CARTRIDGE_LOT_DOWNLOAD_INTERVAL = 60;
		private const int DEFAULT_PROCESS_REPEAT_TEST_INTERVAL = 1;
		private const int DEFAULT_PROCESS_RCM_NOTIFICATION_INTERVAL = 1440; // 1 day

		/// <summary>
		/// Selects the error code and message prefix when a download or registration failure is
		/// reported.
		/// </summary>
		private enum ActionType
		{
			DownloadPatient = 0,
			DownloadOperator = 1,
			DownloadCartridgeLot = 2,
			AutoRegistration = 3,
		}
		#endregion Private Members

		#region Public Methods
		/// <summary>
		/// Returns the new connectivity, or null when the serial is already mapped, the model is
		/// not managed, or creation failed, so a duplicate serial never replaces an existing
		/// connection. Example: a port value that int.Parse cannot read throws in
		/// _createDeviceConnectivity, is logged here and yields null.
		/// </summary>
		public IDeviceConnectivity Add(DeviceDO deviceDO)
		{
			IDeviceConnectivity newDeviceConnectivity = null;
			try
			{
				if (!_deviceConnectivityMap.ContainsKey(deviceDO.SerialID) && deviceDO.DeviceModel.Managed == true)
				{
					newDeviceConnectivity = _createDeviceConnectivity(deviceDO);
					_deviceConnectivityMap[deviceDO.SerialID] = newDeviceConnectivity;
					_tcpIPChannelMgr.AddChannel(newDeviceConnectivity.ConnectivityDO.HostName, newDeviceConnectivity.Connector.TransportChannel);
				}
			}
			catch (Exception ex)
			{
				TraceLog.LogException("DeviceMgr", ex);
			}

			return newDeviceConnectivity;
		}

		/// <summary>
		/// Unknown serial numbers are ignored, and any exception is logged rather than thrown to
		/// the caller.
		/// </summary>
		public void Delete(string serialNumber)
		{
			try
			{
				if (_deviceConnectivityMap.ContainsKey(serialNumber))
				{
					IDeviceConnectivity deviceConnectivity = _deviceConnectivityMap[serialNumber];
					// Handlers are detached before Uninitialize so the device raises no more
					// events into this manager while it shuts down; removing a newly built
					// delegate works because delegates compare equal by target and method.
					deviceConnectivity.WorkerThreadExceptionEvent -= new Action<ConnectivityErrorInfo>(_ConnectivityWorkerThreadExceptionEvent);
					deviceConnectivity.HelloMessageReceivedEvent -= new Action<BaseISMessageDO>(_AutoRegisterNewDeviceEvent);

					if (deviceConnectivity is IContinuousDeviceConnectivity)
						((IContinuousDeviceConnectivity)deviceConnectivity).UpdateRCMCartridgeLotdEvent -= new Action<List<RCMCartridgeLot>>(DeviceConnectivityMgr_UpdateRCMCartridgeLotdEvent);

					string hostName = deviceConnectivity.ConnectivityDO.HostName;
					ITransportChannel channel = deviceConnectivity.Connector.TransportChannel; // Uninitialize drops the connector

					deviceConnectivity.Uninitialize();
					_deviceConnectivityMap.Remove(serialNumber);

					// The channel is removed after the device is uninitialized, using the host
					// name and channel captured above.
					_tcpIPChannelMgr.RemoveChannel(hostName, channel);
					TraceLog.LogInfo("DeviceConnectivityMgr", "Deleting Serial #" + serialNumber + " From DeviceConnectivityMgr device map");
				}
			}
			catch (Exception ex)
			{
				TraceLog.LogException("DeviceConnectivityMgr", ex);
			}
		}

		/// <summary>
		/// Order matters: the channel manager must exist before the map is filled, because each Add
		/// registers a channel with it and the map loader starts listening at the end.
		/// </summary>
		public void Initialize()
		{
			_deviceMgr = (IDeviceMgr)CommonObjectFactory.CreateObject(ObjectNames.DeviceMgr);

			_deviceMgr.SetDevicesStartupStates();

			_CreateTcpIPChannelMgr();
			_InitializeDeviceConnectivityMap();

			string timerName = "OperatorCompleteDLDInterval";
			// Example: a stored value of "5" gives five minutes; a missing row, text such as
			// "abc", or "0" makes _GetTimeoutValue return 0, and the default of 3 minutes is used.
			int interval = _GetTimeoutValue(timerName);
			IntervalTimerDownloadAllOperators = interval > 0 ? interval : DEFAULT_OPERATOR_DOWNLOAD_INTERVAL;

			timerName = "OperatorIncDLDInterval";
			interval = _GetTimeoutValue(timerName);
			IntervalTimerDownloadIncrementalOperators = interval > 0 ? interval : DEFAULT_OPERATOR_DOWNLOAD_INCREMENTAL_INTERVAL;

			timerName = "PatientCompleteDLDInterval";
			interval = _GetTimeoutValue(timerName);
			IntervalTimerDownloadAllPatients = interval > 0 ? interval : DEFAULT_PATIENT_DOWNLOAD_INTERVAL;

			timerName = "PatientIncDLDInterval";
			interval = _GetTimeoutValue(timerName);
			IntervalTimerDownloadIncrementalPatients = interval > 0 ? interval : DEFAULT_PATIENT_DOWNLOAD_INCREMENTAL_INTERVAL;

			timerName = "RCMCompleteDLDInterval";
			interval = _GetTimeoutValue(timerName);
			IntervalTimerDownloadAllCartridgeLots = interval > 0 ? interval : DEFAULT_CARTRIDGE_LOT_DOWNLOAD_INTERVAL;

			// upload patients and operators in the same trigger as download patients and operators, so essentially we are using the same freqency for upload.
			TimeSpan patientDownloadTime = new TimeSpan(0, IntervalTimerDownloadAllPatients, 0);
			// Due time equals the period, so the first full patient download happens one interval
			// after startup, not immediately.
			_POCT1PatientDownloadAllTimer = new System.Threading.Timer(_DownloadPTLR01AllDataAllDevices, null, patientDownloadTime, patientDownloadTime);

			patientDownloadTime = new TimeSpan(0, IntervalTimerDownloadIncrementalPatients, 0);
			_POCT1PatientDownloadIncTimer = new System.Threading.Timer(_DownloadPOCT1PatientData, null, patientDownloadTime, patientDownloadTime);

			TimeSpan operatorDownloadTime = new TimeSpan(0, IntervalTimerDownloadAllOperators, 0);
			_POCT1OperatorDownloadAllTimer = new System.Threading.Timer(_DownloadOPLR01AllDataAllDevices, null, operatorDownloadTime, operatorDownloadTime);

			operatorDownloadTime = new TimeSpan(0, IntervalTimerDownloadIncrementalOperators, 0);
			_POCT1OperatorDownloadIncTimer = new System.Threading.Timer(_DownloadPOCT1OperatorData, null, operatorDownloadTime, operatorDownloadTime);

			TimeSpan cartridgeLotDownloadTime = new TimeSpan(0, IntervalTimerDownloadAllCartridgeLots, 0);
			_POCT1CartridgeLotDownloadAllTimer = new System.Threading.Timer(_DownloadRGLR01AllDataAllDevices, null, cartridgeLotDownloadTime, cartridgeLotDownloadTime);

			// release the patient tests held for a repeat or the grace period, those held before a restart first
			_InitializeRepeatTestQueues(null);
			// The repeat-test interval is fixed at one minute and is not read from configuration.
			IntervalTimerProcessRepeatTests = DEFAULT_PROCESS_REPEAT_TEST_INTERVAL;
			TimeSpan processRepeatTestTime = new TimeSpan(0, IntervalTimerProcessRepeatTests, 0);
			_ProcessRepeatTestsTimer = new System.Threading.Timer(_ProcessRepeatTests, null, processRepeatTestTime, processRepeatTestTime);

			// RCMMgr is a shared instance; it is initialized here, before the first notification
			// run below and before any cartridge-lot timer callback can fire.
			IRCMMgr rcmMgr = RCMMgr.GetInstance();
			rcmMgr.Initialize();
			
			bool RCM_Enabled = true;
			if (RCM_Enabled)
			{
				// analyze cartridge lots and send email notifications:
				_ProcessRCMNotifications(null);
			}

			// also send emails at 2AM each day for additional processing
			DateTime now = DateTime.Now;
			// The first run is delayed by the time from now until the value computed from
			// AtEndOfDay plus two hours; after that the 1440-minute period repeats it every 24
			// hours.
			DateTime timeOfDay = now.AtEndOfDay().AddHours(2);
			TimeSpan initialTimeSpan = timeOfDay - now;
			IntervalTimerProcessRCMNotifications = DEFAULT_PROCESS_RCM_NOTIFICATION_INTERVAL;

			TimeSpan processEmailTime = new TimeSpan(0, IntervalTimerProcessRCMNotifications, 0);
			_ProcessRCMNotificationsTimer = new System.Threading.Timer(_ProcessRCMNotifications, null, initialTimeSpan, processEmailTime);

			// A failure report indexes both dictionaries by ActionType, so every enum value needs
			// an entry in each.
			_errorCodeDictionary = new Dictionary<ActionType, string>();
			_errorCodeDictionary.Add(ActionType.DownloadPatient, "LNEX_10202");
			_errorCodeDictionary.Add(ActionType.DownloadOperator, "LNEX_10203");
			_errorCodeDictionary.Add(ActionType.DownloadCartridgeLot, "LNEX_10204");
			_errorCodeDictionary.Add(ActionType.AutoRegistration, "LNEX_10210");

			_errorDescriptionDictionary = new Dictionary<ActionType, string>();
			_errorDescriptionDictionary.Add(ActionType.DownloadPatient, "DM Download patient data has exception: ");
			_errorDescriptionDictionary.Add(ActionType.DownloadOperator, "DM Download operator data has exception: ");
			_errorDescriptionDictionary.Add(ActionType.DownloadCartridgeLot, "DM Download cartridge lot data has exception: ");
			_errorDescriptionDictionary.Add(ActionType.AutoRegistration, "DM failed to auto-register a device: ");

			// Starts empty on each Initialize, so after a second Initialize each discharge can be
			// sent once more.
			_disChargedPatientADTSentList = new List<string>();

			// The device monitor is started last, after the map is populated.
			_deviceMonitor = new DeviceMonitor();
			_deviceMonitor.Initialize(DeviceMonitor.DEFAULT_MONITOR_INTERVAL);
			_deviceMonitor.StartMonitoring();
		}

		/// <summary>
		/// Runs synchronously during Initialize, before the one-minute processing timer exists; the
		/// unused state argument matches the timer callback signature.
		/// </summary>
		private void _InitializeRepeatTestQueues(Object state)
		{
			IPatientTestRecordMgr patientTestRecordMgr = (IPatientTestRecordMgr)CommonObjectFactory.CreateObject(ObjectNames.PatientTestRecordMgr);
			patientTestRecordMgr.InitializeRepeatTestQueues();
		}

		/// <summary>
		/// Reads the ADTSupported row anew on every call; only the exact string "1" counts as
		/// supported, so a missing row, "true" or " 1" all give false.
		/// </summary>
		public static bool IsADTSupported()
		{
			bool isSupported = false;

			DataAccessor da = new DataAccessor();
			var sysConfig = da.LoadQuery<SysConfigValueDO>(System.Data.Objects.MergeOption.OverwriteChanges)
				.FirstOrDefault(c => c.Name == "ADTSupported");

			if (sysConfig != null)
			{
				isSupported = (sysConfig.Value == "1" ? true : false);
			}

			return isSupported;
		}

		/// <summary>
		/// Unlike the other fan-outs, this sends to every mapped device regardless of connection
		/// state or continuous mode.
		/// </summary>
		public void SendMessageAllDevices(object obj)
		{
			foreach (var connectivityPair in _deviceConnectivityMap)
			{
				IDeviceConnectivity deviceConnectivity = connectivityPair.Value;
				deviceConnectivity.SendMessage(obj);
			}
		}

		/// <summary>
		/// Re-reads the interval from configuration; a value of 0 or less leaves the current
		/// schedule untouched. The timer is stopped and restarted, so the next run is one full new
		/// interval from now: a new value of 10 fires ten minutes after this call, whatever time
		/// the old schedule had left. Does nothing before Initialize, while the timer is still
		/// null.
		/// </summary>
		public void SetOperatorDownLoadAllInterval()
		{
			if (_POCT1OperatorDownloadAllTimer != null)
			{
				string timerName = "OperatorCompleteDLDInterval";
				int interval = _GetTimeoutValue(timerName);

				if (interval > 0)
				{
					IntervalTimerDownloadAllOperators = interval;
					TimeSpan downloadTime = new TimeSpan(0, IntervalTimerDownloadAllOperators, 0);
					_POCT1OperatorDownloadAllTimer.Change(-1, -1);
					_POCT1OperatorDownloadAllTimer.Change(downloadTime, downloadTime);
				}
			}
		}

		/// <summary>
		/// Same re-read and restart rule as SetOperatorDownLoadAllInterval, applied to the
		/// incremental operator timer.
		/// </summary>
		public void SetOperatorDownLoadIncInterval()
		{
			if (_POCT1OperatorDownloadIncTimer != null)
			{
				string timerName = "OperatorIncDLDInterval";
				int interval = _GetTimeoutValue(timerName);

				if (interval > 0)
				{
					IntervalTimerDownloadIncrementalOperators = interval;
					TimeSpan downloadTime = new TimeSpan(0, IntervalTimerDownloadIncrementalOperators, 0);
					_POCT1OperatorDownloadIncTimer.Change(-1, -1);
					_POCT1OperatorDownloadIncTimer.Change(downloadTime, downloadTime);
				}
			}
		}

		/// <summary>
		/// Same re-read and restart rule, applied to the full patient download timer.
		/// </summary>
		public void SetPatientDownLoadAllInterval()
		{
			if (_POCT1PatientDownloadAllTimer != null)
			{
				string timerName = "PatientCompleteDLDInterval";
				int interval = _GetTimeoutValue(timerName);

				if (interval > 0)
				{
					IntervalTimerDownloadAllPatients = interval;
					TimeSpan downloadTime = new TimeSpan(0, IntervalTimerDownloadAllPatients, 0);
					_POCT1PatientDownloadAllTimer.Change(-1, -1);
					_POCT1PatientDownloadAllTimer.Change(downloadTime, downloadTime);
				}
			}
		}

		/// <summary>
		/// Same re-read and restart rule, applied to the incremental patient download timer.
		/// </summary>
		public void SetPatientDownLoadIncInterval()
		{
			if (_POCT1PatientDownloadIncTimer != null)
			{
				string timerName = "PatientIncDLDInterval";
				int interval = _GetTimeoutValue(timerName);

				if (interval > 0)
				{
					IntervalTimerDownloadIncrementalPatients = interval;
					TimeSpan downloadTime = new TimeSpan(0, IntervalTimerDownloadIncrementalPatients, 0);
					_POCT1PatientDownloadIncTimer.Change(-1, -1);
					_POCT1PatientDownloadIncTimer.Change(downloadTime, downloadTime);
				}
			}
		}

		/// <summary>
		/// Same re-read and restart rule, applied to the full cartridge lot timer, whose default
		/// when Initialize found no value is 60 minutes.
		/// </summary>
		public void SetCartridgeLotDownLoadAllInterval()
		{
			if (_POCT1CartridgeLotDownloadAllTimer != null)
			{
				string timerName = "RCMCompleteDLDInterval";
				int interval = _GetTimeoutValue(timerName);

				if (interval > 0)
				{
					IntervalTimerDownloadAllCartridgeLots = interval;
					TimeSpan downloadTime = new TimeSpan(0, IntervalTimerDownloadAllCartridgeLots, 0);
					_POCT1CartridgeLotDownloadAllTimer.Change(-1, -1);
					_POCT1CartridgeLotDownloadAllTimer.Change(downloadTime, downloadTime);
				}
			}
		}

		/// <summary>
		/// Teardown order: the monitor and the timers stop first so no new download starts. The
		/// listener then stops and its unknown-address handler is detached, so no device is added
		/// while the map is emptied. Each device is then disconnected and uninitialized before the
		/// map is cleared and the channel manager released.
		/// </summary>
		public void Uninitialize()
		{
			if (_deviceMonitor != null)
			{
				_deviceMonitor.UnInitialize();
			}

			// Change(-1,-1) stops future callbacks before Dispose; a callback already running when
			// the timer is disposed can still run to its end.
			_POCT1PatientDownloadAllTimer.Change(-1, -1);
			_POCT1PatientDownloadAllTimer.Dispose();

			_POCT1PatientDownloadIncTimer.Change(-1, -1);
			_POCT1PatientDownloadIncTimer.Dispose();

			_POCT1OperatorDownloadAllTimer.Change(-1, -1);
			_POCT1OperatorDownloadAllTimer.Dispose();

			_POCT1OperatorDownloadIncTimer.Change(-1, -1);
			_POCT1OperatorDownloadIncTimer.Dispose();

			_POCT1CartridgeLotDownloadAllTimer.Change(-1, -1);
			_POCT1CartridgeLotDownloadAllTimer.Dispose();

			_ProcessRepeatTestsTimer.Change(-1, -1);
			_ProcessRepeatTestsTimer.Dispose();

			if (_tcpIPChannelMgr != null)
			{
				_tcpIPChannelMgr.UnknownIPAccepted -= new Action<string, Socket>(_tcpIPChannelMgr_UnknownIPAccepted);
				_tcpIPChannelMgr.StopListening();
			}

			if (_deviceConnectivityMap != null)
			{
				foreach (var connectivityKeyValuePair in _deviceConnectivityMap)
				{
					connectivityKeyValuePair.Value.WorkerThreadExceptionEvent -= new Action<ConnectivityErrorInfo>(_ConnectivityWorkerThreadExceptionEvent);
					connectivityKeyValuePair.Value.HelloMessageReceivedEvent -= new Action<BaseISMessageDO>(_AutoRegisterNewDeviceEvent);

					if (connectivityKeyValuePair.Value is IContinuousDeviceConnectivity)
						((IContinuousDeviceConnectivity)connectivityKeyValuePair.Value).UpdateRCMCartridgeLotdEvent -= new Action<List<RCMCartridgeLot>>(DeviceConnectivityMgr_UpdateRCMCartridgeLotdEvent);

					// Disconnect precedes Uninitialize for each device, and both come after its
					// handlers are detached.
					connectivityKeyValuePair.Value.Disconnect();
					connectivityKeyValuePair.Value.Uninitialize();
				}

				_deviceConnectivityMap.Clear();
			}

			if (_tcpIPChannelMgr != null)
			{
				_tcpIPChannelMgr.UnInitialize();
				_tcpIPChannelMgr = null;
			}
		}

		/// <summary>
		/// The Update* methods queue the job on the thread pool and return at once, and failures
		/// surface only through WorkerThreadExceptionEvent. The full operator job also stops and
		/// restarts its own timer, so a manual run pushes the next scheduled full download to one
		/// interval after the run ends.
		/// </summary>
		public void UpdateOperatorsFullManually()
		{
			WaitCallback downloadData = new WaitCallback(_DownloadOPLR01AllDataAllDevices);
			System.Threading.ThreadPool.QueueUserWorkItem(downloadData);
		}

		public void UpdateOperatorsManually()
		{
			WaitCallback downloadData = new WaitCallback(_DownloadPOCT1OperatorData);
			System.Threading.ThreadPool.QueueUserWorkItem(downloadData);
		}

		public void UpdatePatientsFullManually()
		{
			WaitCallback downloadData = new WaitCallback(_DownloadPTLR01AllDataAllDevices);
			System.Threading.ThreadPool.QueueUserWorkItem(downloadData);
		}

		public void UpdatePatientsManually()
		{
			WaitCallback downloadData = new WaitCallback(_DownloadPOCT1PatientData);
			System.Threading.ThreadPool.QueueUserWorkItem(downloadData);
		}

		/// <summary>
		/// Passes a DeviceDO holding only the ID; the worker reloads the full record by ID and
		/// finds the connection by its serial number. There is no all-devices branch here, unlike
		/// the cartridge lot upload.
		/// </summary>
		public void UploadOperatorsToDevice(long deviceID)
		{
			WaitCallback downloadData = delegate(Object msg)
			{
				DeviceDO deviceDO = new DeviceDO { ID = deviceID };
				_DownloadOPLR01AllDataSingleDevice(deviceDO);
			};
			System.Threading.ThreadPool.QueueUserWorkItem(downloadData);
		}

		/// <summary>
		/// A deviceID of 0 or less sends the current cartridge lot list to every connected
		/// continuous-mode device; a positive ID targets only that device.
		/// </summary>
		public void UploadCartridgeLotsToDevice(long deviceID)
		{
			WaitCallback downloadData = delegate(Object msg)
			{
				if (deviceID > 0)
				{
					DeviceDO deviceDO = new DeviceDO { ID = deviceID };
					_SendCartridgeLotsSingleDevice(deviceDO);
				}
				else
				{
					_SendCartridgeLotsAllDevices();
				}
			};
			System.Threading.ThreadPool.QueueUserWorkItem(downloadData);
		}

		/// <summary>
		/// Same ID rule as UploadCartridgeLotsToDevice: 0 or less means all connected
		/// continuous-mode devices.
		/// </summary>
		public void UploadOperatorCompetencyItemsToDevice(long deviceID)
		{
			WaitCallback downloadData = delegate(Object msg)
			{
				if (deviceID > 0)
				{
					DeviceDO deviceDO = new DeviceDO { ID = deviceID };
					_SendOperatorCompetencyItemsSingleDevice(deviceDO);
				}
				else
				{
					_SendOperatorCompetencyItemsAllDevices();
				}
			};
			System.Threading.ThreadPool.QueueUserWorkItem(downloadData);
		}

		/// <summary>
		/// Sends the full ADT patient list to one device on a pool thread, subject to the same ADT
		/// setting and downloading-flag checks as the scheduled full download.
		/// </summary>
		public void UploadPatientsToDevice(long deviceID)
		{
			WaitCallback downloadData = delegate(Object msg)
			{
				DeviceDO deviceDO = new DeviceDO { ID = deviceID };
				_DownloadPTLR01AllDataSingleDevice(deviceDO);
			};
			System.Threading.ThreadPool.QueueUserWorkItem(downloadData);
		}

		/// <summary>
		/// A deviceID of 0 or less broadcasts the directive; the queued delegate captures the
		/// command and its data and passes them through unchanged.
		/// </summary>
		public void SendDirectiveToDevice(long deviceID, DMLMessage.DeviceCommands deviceCommand, object commandData)
		{
			WaitCallback downloadData = delegate(Object msg)
			{
				if (deviceID > 0)
				{
					DeviceDO deviceDO = new DeviceDO { ID = deviceID };
					_SendDirectiveToSingleDevice(deviceDO, deviceCommand, commandData);
				}
				else
				{
					_SendDirectiveToAllDevices(deviceCommand, commandData);
				}
			};
			System.Threading.ThreadPool.QueueUserWorkItem(downloadData);
		}

		/// <summary>
		/// Handles a hello from a device connection. A serial number that differs from the message
		/// source is only logged; the device is still looked up by serial number and model type. It
		/// is added only when found and its manufacturer name, upper-cased with null treated as
		/// empty, contains "AB". Add ignores serials already mapped, so repeated hellos from a
		/// known device change nothing.
		/// </summary>
		void _AutoRegisterNewDeviceEvent(BaseISMessageDO obj)
		{
			DMLMessage.HelloDMLDO hello = obj as DMLMessage.HelloDMLDO;
			if (hello != null && hello.Device != null)
			{
				if(hello.Device.SerialID != hello.Source)
				{
					TraceLog.LogInfo("DeviceConnectivityMgr", "Alert: Incoming device with Serial Number: " + hello.Device.SerialID + " has IP of existing loaded device" + hello.Source);
				}

				string deviceModelName = hello.Device.DeviceModel.Type; // the HEL's model_id
				var device = DeviceManager.FindDeviceBySerialNo(hello.Device.SerialID, deviceModelName);
				if (device != null)
				{
					if ((hello.Device.DeviceModel.ManufacturerName ?? "").ToUpper().Contains("AB"))
						Add(device);
				}
				else
				{
					_LogInfo("AutoRegisterNewDeviceEvent FAILED: Cannot find device serialID + model:" + hello.Device.SerialID +","+deviceModelName);
				}
			}
		}

		/// <summary>
		/// Passes device-level errors on unchanged; with no subscribers they are dropped.
		/// </summary>
		void _ConnectivityWorkerThreadExceptionEvent(ConnectivityErrorInfo obj)
		{
			if (WorkerThreadExceptionEvent != null)
			{
				WorkerThreadExceptionEvent(obj);
			}
		}

		/// <summary>
		/// The lot list carried by the event is not used; the current list is fetched again and
		/// sent to every connected continuous-mode device.
		/// </summary>
		void DeviceConnectivityMgr_UpdateRCMCartridgeLotdEvent(List<RCMCartridgeLot> obj)
		{
			_SendCartridgeLotsAllDevices();
		}

		/// <summary>
		/// Full operator certificate download for every connected continuous-mode device. The timer
		/// is stopped on entry and restarted in finally, so runs never overlap and the next one
		/// starts one full interval after this one ends, even after an exception. A device whose
		/// operator downloading flag is set is skipped; the flag is set just before sending, so
		/// later runs and the incremental job pass over that device while the flag stays set.
		/// </summary>
		void _DownloadOPLR01AllDataAllDevices(Object state)
		{
			_POCT1OperatorDownloadAllTimer.Change(-1, -1);

			_LogInfo("Entering _DownloadOPLR01AllDataAllDevices.");

			try
			{
				IOperatorMgr operatorMgr = (IOperatorMgr)CommonObjectFactory.CreateObject(ObjectNames.OperatorMgr);

				foreach (var connectivityKeyValuePair in _deviceConnectivityMap)
				{
					if (connectivityKeyValuePair.Value is IContinuousDeviceConnectivity)
					{
						IContinuousDeviceConnectivity connectivity = (IContinuousDeviceConnectivity)connectivityKeyValuePair.Value;

						if (connectivity.ConnectivityStatus == ConnectionStatus.Connected && connectivity.ContinuousModeStarted)
						{
							if (!DataDownloadInfoMgr.GetInstance().GetDownloadingDataFlag(connectivity.DeviceDO, POCTDataTypes.Operator))
							{
								// The certificate list is computed per device, from that device's
								// own record.
								List<CertificationDO> certificateDOs = operatorMgr.GetCertificates(connectivity.DeviceDO);
								_LogInfo("GetCertificates from OperatorMgr, Count=" + certificateDOs.Count);

								if (certificateDOs.Count == 0)
								{
									_LogInfo("DM sending empty certificate list to device " + connectivity.DeviceDO.ID.ToString() + " at home location " + connectivity.DeviceDO.Location.ID.ToString());
								}

								_LogInfo("DM send Certificates to device: " + connectivity.DeviceDO.ID.ToString());

								DataDownloadInfoMgr.GetInstance().SetDownloadingDataFlag(true, connectivity.DeviceDO, POCTDataTypes.Operator);

								// An empty list is still sent rather than skipped, so the device
								// receives an empty certificate set.
								connectivity.SendAllOperatorCertificates(certificateDOs);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.LogException("DeviceConnectivityMgr", ex);
				// One exception ends the loop, so devices after the failing one wait for the next
				// run.
				_FireWorkerThreadExceptionEvent(ActionType.DownloadOperator, "Download", ex);
			}
			finally
			{
				TimeSpan downLoadTime = new TimeSpan(0, IntervalTimerDownloadAllOperators, 0);
				_POCT1OperatorDownloadAllTimer.Change(downLoadTime, downLoadTime);
			}
		}

		/// <summary>
		/// Same structure as the full operator job, using the cartridge lot list and its own
		/// downloading flag, on its own interval with a default of 60 minutes.
		/// </summary>
		void _DownloadRGLR01AllDataAllDevices(Object state)
		{
			_POCT1CartridgeLotDownloadAllTimer.Change(-1, -1);

			_LogInfo("Entering _DownloadRGLR01AllDataAllDevices.");

			try
			{
				RCMMgr rcmMgr = RCMMgr.GetInstance();

				foreach (var connectivityKeyValuePair in _deviceConnectivityMap)
				{
					if (connectivityKeyValuePair.Value is IContinuousDeviceConnectivity)
					{
						IContinuousDeviceConnectivity connectivity = (IContinuousDeviceConnectivity)connectivityKeyValuePair.Value;
						
						if (connectivity.ConnectivityStatus == ConnectionStatus.Connected && connectivity.ContinuousModeStarted)
						{
							if (!DataDownloadInfoMgr.GetInstance().GetDownloadingDataFlag(connectivity.DeviceDO, POCTDataTypes.TorrelixLotList))
							{
								// The lot list is fetched per device, from that device's own
								// record.
								List<RCMCartridgeLot> cartridgeLotDOs = rcmMgr.GetCartridgeLotList(connectivity.DeviceDO);
								_LogInfo("GetCartridgeLotList from RCMMgr, Count=" + cartridgeLotDOs.Count);

								if (cartridgeLotDOs.Count == 0)
								{
									_LogInfo("DM sending empty cartridge lot list to device " + connectivity.DeviceDO.ID.ToString() + " at home location " + connectivity.DeviceDO.Location.ID.ToString());
								}

								_LogInfo("DM send cartridge lots to device: " + connectivity.DeviceDO.ID.ToString());

								DataDownloadInfoMgr.GetInstance().SetDownloadingDataFlag(true, connectivity.DeviceDO, POCTDataTypes.TorrelixLotList);

								connectivity.SendAllCartridgeLots(cartridgeLotDOs);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.LogException("DeviceConnectivityMgr", ex);
				_FireWorkerThreadExceptionEvent(ActionType.DownloadCartridgeLot, "Download", ex);
			}
			finally
			{
				TimeSpan downLoadTime = new TimeSpan(0, IntervalTimerDownloadAllCartridgeLots, 0);
				_POCT1CartridgeLotDownloadAllTimer.Change(downLoadTime, downLoadTime);
			}
		}

		/// <summary>
		/// state is a DeviceDO holding at least an ID. The full record is reloaded so the
		/// connection is found by its current serial number, and the fresh record replaces the
		/// connectivity's DeviceDO before sending. An ID with no mapped serial, a connection that
		/// is not continuous, or a set downloading flag results in nothing being sent.
		/// </summary>
		void _DownloadOPLR01AllDataSingleDevice(Object state)
		{
			_LogInfo("Entering _DownloadOPLR01AllDataSingleDevice.");

			try
			{
				DeviceDO deviceDO = state != null ? (DeviceDO)state : null;
				if (deviceDO != null)
				{
					DeviceDO device = new DeviceManager().LoadDevicebyID(deviceDO.ID);
					if (_deviceConnectivityMap.ContainsKey(device.SerialID))
					{
						IContinuousDeviceConnectivity connectivity = _deviceConnectivityMap[device.SerialID] as IContinuousDeviceConnectivity;
						if (connectivity != null)
						{
							connectivity.DeviceDO = device;

							if (connectivity.ConnectivityStatus == ConnectionStatus.Connected && connectivity.ContinuousModeStarted)
							{
								if (!DataDownloadInfoMgr.GetInstance().GetDownloadingDataFlag(connectivity.DeviceDO, POCTDataTypes.Operator))
								{
									IOperatorMgr operatorMgr = (IOperatorMgr)CommonObjectFactory.CreateObject(ObjectNames.OperatorMgr);

									List<CertificationDO> certificateDOs = operatorMgr.GetCertificates(connectivity.DeviceDO);
									_LogInfo("GetCertificates from OperatorMgr, Count=" + certificateDOs.Count);

									if (certificateDOs.Count == 0)
									{
										_LogInfo("DM sending empty certificate list to device " + connectivity.DeviceDO.ID.ToString() + " at home location " + connectivity.DeviceDO.Location.ID.ToString());
									}

									_LogInfo("DM send Certificates to device:" + connectivity.DeviceDO.ID.ToString() + "   " + connectivity.DeviceDO.Location.Name);

									DataDownloadInfoMgr.GetInstance().SetDownloadingDataFlag(true, connectivity.DeviceDO, POCTDataTypes.Operator);

									connectivity.SendAllOperatorCertificates(certificateDOs);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.LogException("DeviceConnectivityMgr", ex);
				_FireWorkerThreadExceptionEvent(ActionType.DownloadOperator, "Download", ex);
			}
		}

		/// <summary>
		/// Chooses between a full and an incremental certificate download. A full download is used
		/// when the last download time equals DateTime.MinValue or a full upload is requested;
		/// otherwise only certificates between lastDownloadTime and endTime are fetched. Returns
		/// the send result, or true when the incremental query found nothing, in which case no flag
		/// is set and nothing is sent.
		/// </summary>
		bool _DownloadOperators(IContinuousDeviceConnectivity connectivity, DateTime? lastDownloadTime, DateTime endTime, bool doFullOperatorDownload)
		{
			_LogInfo("_DownloadOperators called for device ID=" + connectivity.DeviceDO.ID);

			IOperatorMgr operatorMgr = (IOperatorMgr)CommonObjectFactory.CreateObject(ObjectNames.OperatorMgr);

			if (lastDownloadTime == DateTime.MinValue || doFullOperatorDownload)
			{
				List<CertificationDO> certificateDOs = operatorMgr.GetCertificates(connectivity.DeviceDO);
				// Unlike the incremental path, the full path sets the flag and sends even when the
				// list is empty.
				DataDownloadInfoMgr.GetInstance().SetDownloadingDataFlag(true, connectivity.DeviceDO, POCTDataTypes.Operator);
				_LogInfo("GetCertificates from OperatorMgr, Count=" + certificateDOs.Count);
				return connectivity.SendAllOperatorCertificates(certificateDOs);
			}
			else
			{
				List<CertificationDO> certificateDOs = operatorMgr.GetCertificates(connectivity.DeviceDO, (DateTime)lastDownloadTime, endTime);
				_LogInfo("GetCertificates from OperatorMgr, Count=" + certificateDOs.Count);
				if (certificateDOs.Count > 0)
				{
					DataDownloadInfoMgr.GetInstance().SetDownloadingDataFlag(true, connectivity.DeviceDO, POCTDataTypes.Operator);
					return connectivity.SendIncrementalOperatorCertificates(certificateDOs);
				}
			}

			return true;
		}

		/// <summary>
		/// The lot list is fetched for the object passed in, while the connection is resolved from
		/// the record reloaded by ID; the send happens only if that connection is continuous,
		/// connected and in continuous mode.
		/// </summary>
		private void _SendCartridgeLotsSingleDevice(Object state)
		{
			DeviceDO deviceDO = state != null ? (DeviceDO)state : null;

			IRCMMgr rcmMgr = RCMMgr.GetInstance();
			List<RCMCartridgeLot> cartridgeLotDOs = rcmMgr.GetCartridgeLotList(deviceDO);
			// The whole list is serialized to XML into the trace log on every call.
			TraceLog.LogInfo("DeviceConnectivityMgr", "Send Cartridge Lots to the device:" + CommonXmlSerializer.SerializeToString(cartridgeLotDOs));

			if (deviceDO != null)
			{
				DeviceDO device = new DeviceManager().LoadDevicebyID(deviceDO.ID);
				if (_deviceConnectivityMap.ContainsKey(device.SerialID))
				{
					IContinuousDeviceConnectivity connectivity = _deviceConnectivityMap[device.SerialID] as IContinuousDeviceConnectivity;
					if (connectivity != null && connectivity.ConnectivityStatus == ConnectionStatus.Connected && connectivity.ContinuousModeStarted)
					{
						connectivity.SendAllCartridgeLots(cartridgeLotDOs);
					}
				}
			}
		}

		private void _SendCartridgeLotsAllDevices()
		{
			IRCMMgr rcmMgr = RCMMgr.GetInstance();
			// A single list, fetched with true, is shared by every device in the loop.
			List<RCMCartridgeLot> cartridgeLotDOs = rcmMgr.GetCartridgeLotList(true);
			TraceLog.LogInfo("DeviceConnectivityMgr", "Send Cartridge Lots to all devices:" + CommonXmlSerializer.SerializeToString(cartridgeLotDOs));

			foreach (var connectivityKeyValuePair in _deviceConnectivityMap)
			{
				if (connectivityKeyValuePair.Value is IContinuousDeviceConnectivity)
				{
					IContinuousDeviceConnectivity connectivity = (IContinuousDeviceConnectivity)connectivityKeyValuePair.Value;
					if (connectivity.ConnectivityStatus == ConnectionStatus.Connected && connectivity.ContinuousModeStarted)
					{
						connectivity.SendAllCartridgeLots(cartridgeLotDOs);
					}
				}
			}
		}

		/// <summary>
		/// Resolves the target device the same way as _SendCartridgeLotsSingleDevice; the
		/// competency list is built locally and logged before it is sent.
		/// </summary>
		private void _SendOperatorCompetencyItemsSingleDevice(Object state)
		{
			List<OperatorCompetencyItem> operatorCompetencyItemDOs = new List<OperatorCompetencyItem>();
			TraceLog.LogInfo("DeviceConnectivityMgr", "Send Operator Competency Items to the device:" + CommonXmlSerializer.SerializeToString(operatorCompetencyItemDOs));

			DeviceDO deviceDO = state != null ? (DeviceDO)state : null;
			if (deviceDO != null)
			{
				DeviceDO device = new DeviceManager().LoadDevicebyID(deviceDO.ID);
				if (_deviceConnectivityMap.ContainsKey(device.SerialID))
				{
					IContinuousDeviceConnectivity connectivity = _deviceConnectivityMap[device.SerialID] as IContinuousDeviceConnectivity;
					if (connectivity != null && connectivity.ConnectivityStatus == ConnectionStatus.Connected && connectivity.ContinuousModeStarted)
					{
						connectivity.SendOperatorCompetencyItemList(operatorCompetencyItemDOs);
					}
				}
			}
		}

		/// <summary>
		/// Sends one locally built list to every connected continuous-mode device.
		/// </summary>
		private void _SendOperatorCompetencyItemsAllDevices()
		{
			List<OperatorCompetencyItem> operatorCompetencyItemDOs = new List<OperatorCompetencyItem>();
			TraceLog.LogInfo("DeviceConnectivityMgr", "Send Operator Competency Items to all devices:" + CommonXmlSerializer.SerializeToString(operatorCompetencyItemDOs));

			foreach (var connectivityKeyValuePair in _deviceConnectivityMap)
			{
				if (connectivityKeyValuePair.Value is IContinuousDeviceConnectivity)
				{
					IContinuousDeviceConnectivity connectivity = (IContinuousDeviceConnectivity)connectivityKeyValuePair.Value;
					if (connectivity.ConnectivityStatus == ConnectionStatus.Connected && connectivity.ContinuousModeStarted)
					{
						connectivity.SendOperatorCompetencyItemList(operatorCompetencyItemDOs);
					}
				}
			}
		}

		/// <summary>
		/// The directive reaches only a mapped continuous-mode device that is connected; in any
		/// other case the request is logged and then dropped.
		/// </summary>
		private void _SendDirectiveToSingleDevice(Object state, DMLMessage.DeviceCommands deviceCommand, object commandData)
		{
			DeviceDO deviceDO = state != null ? (DeviceDO)state : null;
			if (deviceDO != null)
			{
				TraceLog.LogInfo("DeviceConnectivityMgr", "Send Directive to device:" + deviceDO.ID);
				
				DeviceDO device = new DeviceManager().LoadDevicebyID(deviceDO.ID);
				if (_deviceConnectivityMap.ContainsKey(device.SerialID))
				{
					IContinuousDeviceConnectivity connectivity = _deviceConnectivityMap[device.SerialID] as IContinuousDeviceConnectivity;
					if (connectivity != null && connectivity.ConnectivityStatus == ConnectionStatus.Connected && connectivity.ContinuousModeStarted)
					{
						connectivity.SendDeviceDirective(deviceCommand, commandData);
					}
				}
			}
		}

		private void _SendDirectiveToAllDevices(DMLMessage.DeviceCommands deviceCommand, object commandData)
		{
			TraceLog.LogInfo("DeviceConnectivityMgr", "Send Directive to all connected devices.");

			foreach (var connectivityKeyValuePair in _deviceConnectivityMap)
			{
				if (connectivityKeyValuePair.Value is IContinuousDeviceConnectivity)
				{
					IContinuousDeviceConnectivity connectivity = (IContinuousDeviceConnectivity)connectivityKeyValuePair.Value;
					if (connectivity.ConnectivityStatus == ConnectionStatus.Connected && connectivity.ContinuousModeStarted)
					{
						connectivity.SendDeviceDirective(deviceCommand, commandData);
					}
				}
			}
		}

		/// <summary>
		/// Incremental operator job, run by its timer and by UpdateOperatorsManually. Unlike the
		/// full job it does not pause its timer. A device is considered only when it is connected,
		/// in continuous mode and has no operator download running. The stored IsFullUpload value
		/// can turn the run into a full download for that device.
		/// </summary>
		void _DownloadPOCT1OperatorData(Object state)
		{
			try
			{
				foreach (var connectivityKeyValuePair in _deviceConnectivityMap)
				{
					if (connectivityKeyValuePair.Value is IContinuousDeviceConnectivity)
					{
						IContinuousDeviceConnectivity connectivity = (IContinuousDeviceConnectivity)connectivityKeyValuePair.Value;
						if (connectivity.ConnectivityStatus == ConnectionStatus.Connected && connectivity.ContinuousModeStarted && !DataDownloadInfoMgr.GetInstance().GetDownloadingDataFlag(connectivity.DeviceDO, POCTDataTypes.Operator))
						{
							DateTime? lastOperatorDownloadTime = DataDownloadInfoMgr.GetInstance().GetLastDownloadTime(connectivity.DeviceDO, POCTDataTypes.Operator);
							bool doFullDownload = false;
							DataDownLoadDTO dataDownLoadDTO = DataDownloadInfoMgr.GetInstance().GetDeviceDownloadInfo(connectivity.DeviceDO, POCTDataTypes.Operator);
							if (dataDownLoadDTO != null)
							{
								doFullDownload = dataDownLoadDTO.IsFullUpload;
							}

							// Devices whose serial contains this marker are left out of
							// incremental operator downloads only; the full operator job has no
							// such check.
							if(connectivity.DeviceDO.SerialID.Contains("IVIS-HEM-TEMPORARY_"))
							{
								_LogInfo("TEMORARY SKIPPED: DM to download operators. Device Serial Number: " + connectivity.DeviceDO.SerialID);
								continue;
							}

							_DownloadOperators(connectivity, lastOperatorDownloadTime, DateTime.Now, doFullDownload);
						}
					}
				}
			}
			catch(Exception ex)
			{
				TraceLog.LogException("DeviceConnectivityMgr", ex);
				_FireWorkerThreadExceptionEvent(ActionType.DownloadOperator, "Download", ex);
			}
		}

		/// <summary>
		/// Incremental patient job: for each eligible device, _DownloadPatients uses the last
		/// patient download time to choose between a full and an incremental send. An exception
		/// ends the loop for all remaining devices.
		/// </summary>
		void _DownloadPOCT1PatientData(Object state)
		{
			try
			{
				foreach (var connectivityKeyValuePair in _deviceConnectivityMap)
				{
					if (connectivityKeyValuePair.Value is IContinuousDeviceConnectivity)
					{
						IContinuousDeviceConnectivity connectivity = (IContinuousDeviceConnectivity)connectivityKeyValuePair.Value;
						if (connectivity.ConnectivityStatus == ConnectionStatus.Connected && connectivity.ContinuousModeStarted && !DataDownloadInfoMgr.GetInstance().GetDownloadingDataFlag(connectivity.DeviceDO, POCTDataTypes.Patient))
						{
							DateTime? lastPatientDownloadTime = DataDownloadInfoMgr.GetInstance().GetLastDownloadTime(connectivity.DeviceDO, POCTDataTypes.Patient);
							_LogInfo("DM to download patients. Device ID: " + connectivity.DeviceDO.ID);
							_DownloadPatients(connectivity, lastPatientDownloadTime, DateTime.Now);
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.LogException("DeviceConnectivityMgr", ex);
				_FireWorkerThreadExceptionEvent(ActionType.DownloadPatient, "Download", ex);
			}
		}

		/// <summary>
		/// Full patient download for every eligible device; IsADTSupported queries the
		/// configuration once per device, and the ADT list is reloaded for each device as well.
		/// </summary>
		void _DownloadPTLR01AllDataAllDevices(Object state)
		{
			_LogInfo("Entering _DownloadPTLR01AllDataAllDevices.");

			try
			{
				IPatientMgr patientMgr = (IPatientMgr)CommonObjectFactory.CreateObject(ObjectNames.PatientMgr);

				foreach (var connectivityKeyValuePair in _deviceConnectivityMap)
				{
					if (connectivityKeyValuePair.Value is IContinuousDeviceConnectivity)
					{
						IContinuousDeviceConnectivity connectivity = (IContinuousDeviceConnectivity)connectivityKeyValuePair.Value;
						bool connected = connectivity.ConnectivityStatus == ConnectionStatus.Connected;
						if (connected && connectivity.ContinuousModeStarted && !DataDownloadInfoMgr.GetInstance().GetDownloadingDataFlag(connectivity.DeviceDO, POCTDataTypes.Patient))
						{
							if (IsADTSupported())
							{
								_LogInfo("DM is loading PatientADT. Device ID: " + connectivity.DeviceDO.ID);
								List<PatientADTDO> patientADTList = patientMgr.LoadPatientADT();
								if (patientADTList != null && patientADTList.Count > 0)
								{
									_LogInfo("DM sending FULL patient data: Patient Count:" + patientADTList.Count);
									// The flag is set before the send, so the incremental patient
									// job skips this device while the flag stays set.
									DataDownloadInfoMgr.GetInstance().SetDownloadingDataFlag(true, connectivity.DeviceDO, POCTDataTypes.Patient);
									connectivity.SendAllPatients(patientADTList);
								}
								else
								{
									_LogInfo("DM does not send patient list. No patientADT data.");
								}
							}
							else
							{
								_LogInfo("DM does not send patient list. ADT is not supported.");
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.LogException("DeviceConnectivityMgr", ex);
				_FireWorkerThreadExceptionEvent(ActionType.DownloadPatient, "Download", ex);
			}
		}

		/// <summary>
		/// Single-device form of the full patient download, resolved through the reloaded record
		/// like the other single-device workers.
		/// </summary>
		void _DownloadPTLR01AllDataSingleDevice(object state)
		{
			_LogInfo("Entering _DownloadPTLR01AllDataSingleDevice.");

			try
			{
				DeviceDO deviceDO = state != null ? (DeviceDO)state : null;
				if (deviceDO != null)
				{
					DeviceDO device = new DeviceManager().LoadDevicebyID(deviceDO.ID);
					if (_deviceConnectivityMap.ContainsKey(device.SerialID))
					{
						IContinuousDeviceConnectivity connectivity = _deviceConnectivityMap[device.SerialID] as IContinuousDeviceConnectivity;
						
						if (connectivity != null && connectivity.ConnectivityStatus == ConnectionStatus.Connected && connectivity.ContinuousModeStarted && !DataDownloadInfoMgr.GetInstance().GetDownloadingDataFlag(connectivity.DeviceDO, POCTDataTypes.Patient))
						{
							IPatientMgr patientMgr = (IPatientMgr)CommonObjectFactory.CreateObject(ObjectNames.PatientMgr);

							if (IsADTSupported())
							{
								_LogInfo("DM is loading PatientADT. Device ID: " + connectivity.DeviceDO.ID);
								List<PatientADTDO> patientADTList = patientMgr.LoadPatientADT();
								if (patientADTList != null && patientADTList.Count > 0)
								{
									_LogInfo("DM sending FULL patient data: Patient Count:" + patientADTList.Count);
									DataDownloadInfoMgr.GetInstance().SetDownloadingDataFlag(true, connectivity.DeviceDO, POCTDataTypes.Patient);
									connectivity.SendAllPatients(patientADTList);
								}
								else
								{
									_LogInfo("DM does not send patient list. No patientADT data.");
								}
							}
							else
							{
								_LogInfo("DM does not send patient list. ADT is not supported.");
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				TraceLog.LogException("DeviceConnectivityMgr", ex);
				_FireWorkerThreadExceptionEvent(ActionType.DownloadPatient, "Download", ex);
			}
		}

		/// <summary>
		/// With ADT support off, nothing is sent. A last download time of DateTime.MinValue sends
		/// the whole ADT list. Otherwise records between that time and endTime are fetched,
		/// repeated discharges are dropped, and only a non-empty remainder is flagged and sent.
		/// </summary>
		private void _DownloadPatients(IContinuousDeviceConnectivity connectivity, DateTime? lastPatientDownloadTime, DateTime endTime)
		{
			if (IsADTSupported())
			{
				IPatientMgr patientMgr = (IPatientMgr)CommonObjectFactory.CreateObject(ObjectNames.PatientMgr);

				if (lastPatientDownloadTime == DateTime.MinValue)
				{
					List<PatientADTDO> patientADTList = patientMgr.LoadPatientADT();
					_LogInfo("LoadPatientADT from PatientMgr, Count=" + patientADTList.Count);
					if (patientADTList != null && patientADTList.Count > 0)
					{
						DataDownloadInfoMgr.GetInstance().SetDownloadingDataFlag(true, connectivity.DeviceDO, POCTDataTypes.Patient);
						connectivity.SendAllPatients(patientADTList);
						_LogInfo("DM sending FULL patient data.");
					}
				}
				else
				{
					List<PatientADTDO> patientADTList = patientMgr.GetPatientADTS(lastPatientDownloadTime.Value, endTime);
					_LogInfo("GetPatientADTS from PatientMgr, Count=" + patientADTList.Count);
					// Filtering happens before the count check, so a batch made up only of
					// already-sent discharges ends up empty and nothing is sent.
					_ReorganizeDischargedPatientADT(patientADTList);
					if (patientADTList != null && patientADTList.Count > 0)
					{
						DataDownloadInfoMgr.GetInstance().SetDownloadingDataFlag(true, connectivity.DeviceDO, POCTDataTypes.Patient);
						connectivity.SendPatients(patientADTList);
						_LogInfo("DM sending INCREMENTAL patient data.");
					}
				}
			}
			else
			{
				_LogInfo("DM does not download patient list. ADT is not supported.");
			}
		}

		/// <summary>
		/// Walks the list from the end so RemoveAt never shifts an entry not yet visited. Only
		/// records with Deleted set to true are examined: the first time a patient ID is met it is
		/// recorded and kept, and later ones are removed. Example: [A deleted, B, A deleted] keeps
		/// index 2, leaves B alone, then removes index 0 because A was just recorded, giving [B, A
		/// deleted].
		/// </summary>
		private void _ReorganizeDischargedPatientADT(List<PatientADTDO> adtList)
		{
			if (adtList != null && adtList.Count > 0)
			{
				for (int i = adtList.Count - 1; i >= 0; i--)
				{
					PatientADTDO adtEvent = adtList[i];
					// A null Deleted is treated the same as false, and the record is kept.
					if (adtEvent.Deleted != null)
					{
						if (adtEvent.Deleted.Value == true)
						{
							if (_disChargedPatientADTSentList.Contains(adtEvent.PatientID))
							{
								adtList.RemoveAt(i);
							}
							else
							{
								_disChargedPatientADTSentList.Add(adtEvent.PatientID);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Builds nothing when there are no subscribers. A DALException supplies its own code,
		/// message, string form and action, and its inner exception is passed on. Any other
		/// exception is wrapped with the code and message prefix for the action type, plus the
		/// action text given by the caller.
		/// </summary>
		void _FireWorkerThreadExceptionEvent(ActionType type, string action, Exception ex)
		{
			if (WorkerThreadExceptionEvent != null)
			{
				ConnectivityErrorInfo error;

				DALException dalEx = ex as DALException;

				if (dalEx == null)
				{
					error = new ConnectivityErrorInfo
					{
						ErrorCode = _errorCodeDictionary[type],
						Message = _errorDescriptionDictionary[type],
						ActionMessage = action,
						InnerException = ex
					};
				}
				else
				{
					error = new ConnectivityErrorInfo
					{
						ErrorCode = dalEx.ErrorCode,
						Message = dalEx.Message,
						Message1 = dalEx.StringRepresentation,
						ActionMessage = dalEx.Action,
						InnerException = dalEx.InnerException
					};
				}

				WorkerThreadExceptionEvent(error);
			}
		}

		/// <summary>
		/// A new DataAccessor reads the named row on every call, so an edited value is picked up
		/// the next time a Set*Interval method runs.
		/// </summary>
		private int _GetTimeoutValue(string timeoutName)
		{
			DataAccessor da = new DataAccessor();
			var sysConfig = da.LoadQuery<SysConfigValueDO>(System.Data.Objects.MergeOption.OverwriteChanges)
				.FirstOrDefault(c => c.Name == timeoutName);

			int interval = 0;

			if (sysConfig != null)
			{
				// A failed TryParse leaves interval at 0 and negative values pass through
				// unchanged; callers accept only values above 0.
				int.TryParse(sysConfig.Value, out interval);
			}

			return interval;
		}

		private void _LogInfo(string text)
		{
			TraceLog.LogInfo("DeviceConnectivityMgr", text);
		}

		/// <summary>
		/// Asks the shared RCMMgr to send its email notifications; runs once during Initialize and
		/// then on the daily timer.
		/// </summary>
		private void _ProcessRCMNotifications(Object state)
		{
			IRCMMgr rcmMgr = RCMMgr.GetInstance();
			rcmMgr.SendEmailNotifications();
		}

		/// <summary>
		/// Timer callback that runs every minute; a manager is obtained from the factory on each
		/// run.
		/// </summary>
		private void _ProcessRepeatTests(Object state)
		{
			IPatientTestRecordMgr patientTestRecordMgr = (IPatientTestRecordMgr)CommonObjectFactory.CreateObject(ObjectNames.PatientTestRecordMgr);
			patientTestRecordMgr.ProcessRepeatTestQueues();
		}

		/// <summary>
		/// Returns null for unmanaged models. The connectivity class is created from the
		/// ConnectivityType name, and its configuration is copied from the device record; int.Parse
		/// throws on an empty or non-numeric port, and Add catches that. Handlers are attached and
		/// DeviceDO is set before Initialize, so events raised during initialization already reach
		/// this manager.
		/// </summary>
		IDeviceConnectivity _createDeviceConnectivity(DeviceDO deviceDO)
		{
			IDeviceConnectivity deviceConn = null;
			if (deviceDO.DeviceModel.Managed == true)
			{
				deviceConn = (IDeviceConnectivity)CommonObjectFactory.CreateObject(deviceDO.ConnectivityType);
				DeviceConnectivityDO deviceCfg = deviceConn.CreateConfigDO();
				deviceCfg.Name = deviceDO.Name;
				deviceCfg.HostName = deviceDO.ComputerName;
				deviceCfg.Port = int.Parse(deviceDO.Port);
				deviceCfg.Model = deviceDO.DeviceModel.Name;
				deviceCfg.Protocol = deviceDO.ConnectivityType;
				deviceCfg.SerialNo = deviceDO.SerialID;

				// The connector type name is overridden only for this one connectivity type, and
				// only when a connector type is given.
				if (deviceDO.ConnectivityType == "DM.BulldogConnectivity" && !string.IsNullOrEmpty(deviceDO.ConnectorType))
				deviceCfg.ConnectorConfigDO.TypeName = deviceDO.ConnectorType;

				deviceConn.WorkerThreadExceptionEvent += new Action<ConnectivityErrorInfo>(_ConnectivityWorkerThreadExceptionEvent);
				deviceConn.HelloMessageReceivedEvent += new Action<BaseISMessageDO>(_AutoRegisterNewDeviceEvent);

				if (deviceConn is IContinuousDeviceConnectivity)
					((IContinuousDeviceConnectivity)deviceConn).UpdateRCMCartridgeLotdEvent += new Action<List<RCMCartridgeLot>>(DeviceConnectivityMgr_UpdateRCMCartridgeLotdEvent);

				deviceConn.DeviceDO = deviceDO;
				deviceConn.Initialize(deviceCfg);
			}

			return deviceConn;
		}

		/// <summary>
		/// A null managed device list is treated as empty. Every device goes through Add, so
		/// duplicates and unmanaged models are skipped, and listening starts only after each
		/// device's channel has been registered.
		/// </summary>
		void _InitializeDeviceConnectivityMap()
		{
			_deviceConnectivityMap = new Dictionary<string, IDeviceConnectivity>();

			List<DeviceDO> managedDevices = _deviceMgr.GetManagedDeviceList();

			if (managedDevices == null)
			{
				managedDevices = new List<DeviceDO>();
			}

			foreach (DeviceDO deviceDO in managedDevices)
			{
				Add(deviceDO);
			}

			_tcpIPChannelMgr.StartListening();
		}

		/// <summary>
		/// Unlike Add, this skips the duplicate check and overwrites any entry with the same serial
		/// number. It keys by the config's SerialNo, which _createDeviceConnectivity copies from
		/// SerialID.
		/// </summary>
		void _AddToConnectivityList(DeviceDO deviceDO)
		{
			IDeviceConnectivity deviceConn = _createDeviceConnectivity(deviceDO);
			if (deviceConn != null)
			{
				try
				{
					_deviceConnectivityMap[deviceConn.ConnectivityDO.SerialNo] = deviceConn;
					_tcpIPChannelMgr.AddChannel(deviceConn.ConnectivityDO.HostName, deviceConn.Connector.TransportChannel);
				}
				catch (Exception ex)
				{
					TraceLog.LogException("DeviceMgr", ex);
				}
			}
		}

		/// <summary>
		/// The listening port comes from ConnectivityConfigMgr; the unknown-address handler is
		/// attached here and detached in Uninitialize.
		/// </summary>
		void _CreateTcpIPChannelMgr()
		{
			_tcpIPChannelMgr = new TCPIPChannelMgr();
			_tcpIPChannelMgr.ListeningPort = ConnectivityConfigMgr.ChannelManagerListeningPort;
			_tcpIPChannelMgr.Initialize();
			_tcpIPChannelMgr.UnknownIPAccepted += new Action<string, Socket>(_tcpIPChannelMgr_UnknownIPAccepted);
		}

		/// <summary>
		/// Handles UnknownIPAccepted: a temporary self-registered record for the remote address is
		/// fetched and passed to Add, which registers its channel, and then the accepted socket is
		/// hooked to that host.
		/// </summary>
		void _tcpIPChannelMgr_UnknownIPAccepted(string remoteIP, Socket channelSocket)
		{
			var device = _deviceMgr.GetSelfRegisteredTemporaryDevice(remoteIP);
			Add(device);
			// HookToRemote runs after Add so that the channel for remoteIP is registered before
			// the socket is attached.
			_tcpIPChannelMgr.HookToRemote(remoteIP, channelSocket);
		}
		#endregion Private Methods

		#region Internal Methods

		/// <summary>
		/// Replaces the DeviceDO held by an existing connection, so later sends use the updated
		/// record; returns null when the serial is not mapped. The connection and its channel are
		/// not recreated.
		/// </summary>
		internal IDeviceConnectivity ChangeLocation(DeviceDO deviceDO)
		{
			IDeviceConnectivity deviceConn = null;
			try
			{
				if (_deviceConnectivityMap.ContainsKey(deviceDO.SerialID))
				{
					deviceConn = _deviceConnectivityMap[deviceDO.SerialID];
					deviceConn.DeviceDO = deviceDO;
				}
			}
			catch (Exception e)
			{
				TraceLog.LogException("ChangeLocation", e);
			}
			return deviceConn;
		}

		#endregion Internal Methods
	}//end of class
}
