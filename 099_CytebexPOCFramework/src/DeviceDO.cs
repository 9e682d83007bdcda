/*
 * Holds one device's stored fields, its links to a model, two locations and a config profile, and
 * collections of its comments, logs, alerts and other records. Each foreign-key ID setter works
 * with its matching reference property. When the ID changes and the loaded reference carries a
 * different ID, the reference is dropped, so after an ID change the two agree or the reference is
 * null. Reference and collection setters assign only when a different instance is passed, and they
 * never touch the ID fields. Several fields start with defaults rather than null, and two time
 * setters ignore null.
 */
namespace Cytebex.POC.Framework
{ 
	using System;
	using System.Collections.Generic;

	public class DeviceDO : BaseDO
	{
		private Nullable<long> _deviceModelPKID;
		/// <summary>
		/// Example: with DeviceModel.ID of 4, setting 9 nulls DeviceModel and stores 9, and setting
		/// 4 keeps DeviceModel. Setting null also drops a loaded model, while setting the current
		/// value does nothing.
		/// </summary>
		public virtual Nullable<long> DeviceModelPKID
		{
			get { return _deviceModelPKID; }
			// The check on DeviceModel runs before the new ID is stored, and a null DeviceModel
			// skips it, so an unloaded reference never blocks the change.
			set { if (_deviceModelPKID != value) {if (DeviceModel != null) {if (DeviceModel.ID != value) {DeviceModel = null;}}_deviceModelPKID = value;}}
		}
		public virtual string SerialID
		{
			get;
			set;
		}
		private Nullable<long> _locationPKID;
		/// <summary>
		/// Same rule as DeviceModelPKID: changing to an ID that differs from Location.ID clears
		/// Location, and assigning Location later does not update this ID.
		/// </summary>
		public virtual Nullable<long> LocationPKID
		{
			get { return _locationPKID; }
			set { if (_locationPKID != value) {if (Location != null) {if (Location.ID != value) {Location = null;}}_locationPKID = value;}}
		}
		/// <summary>
		/// The default is read from the local clock when the object is constructed, so a new device
		/// reports its creation moment until a real date is assigned.
		/// </summary>
		private DateTime _OperationStartTime = System.DateTime.Now;
		/// <summary>
		/// Exposed as nullable but backed by a non-nullable field, so the getter never returns
		/// null.
		/// </summary>
		public virtual Nullable<DateTime> OperationStartDate
		{
			get { return _OperationStartTime; }
			// Null assignments are ignored and the previous date is kept, so this value cannot be
			// cleared.
			set { if (value != null) { _OperationStartTime = value.Value; }}
		}
		/// <summary>
		/// New devices start with InProduction set to "Y" rather than null.
		/// </summary>
		private string _InProd = "Y";
		public virtual string InProduction
		{
			get { return _InProd; }
			set { _InProd = value; }
		}
		public virtual Nullable<long> DeviceRunHour
		{
			get;
			set;
		}
		/// <summary>
		/// New devices start active.
		/// </summary>
		private bool _Active = true;
		public virtual bool Active
		{
			get { return _Active; }
			set { _Active = value; }
		}
		public virtual Nullable<long> DeviceTestCount
		{
			get;
			set;
		}
		public virtual Nullable<DateTimeOffset> CreateTime
		{
			get;
			set;
		}
		public virtual string LocationType
		{
			get;
			set;
		}
		public virtual Nullable<bool> Confirmed
		{
			get;
			set;
		}
		public virtual string WorkStatus
		{
			get;
			set;
		}
		/// <summary>
		/// ReportingType is 1 until set otherwise.
		/// </summary>
		private int _ReportType = 1;
		public virtual int ReportingType
		{
			get { return _ReportType; }
			set { _ReportType = value; }
		}
		public virtual string Domain
		{
			get;
			set;
		}
		public virtual string ComputerName
		{
			get;
			set;
		}
		public virtual Nullable<Guid> ConnectionID
		{
			get;
			set;
		}
		public virtual string Port
		{
			get;
			set;
		}
		public virtual string SWVersion
		{
			get;
			set;
		}
		public virtual string HWVersion
		{
			get;
			set;
		}
		public virtual string OperationStatus
		{
			get;
			set;
		}
		public virtual string ConditionStatus
		{
			get;
			set;
		}
		public virtual Nullable<long> IEEEEUI
		{
			get;
			set;
		}
		public virtual string ConnectivityType
		{
			get;
			set;
		}
		public virtual string ConnectorType
		{
			get;
			set;
		}
		/// <summary>
		/// Connected starts at 0 rather than null, but unlike the two time setters it still accepts
		/// null.
		/// </summary>
		private Nullable<byte> _Connected = (byte)0;
		public virtual Nullable<byte> Connected
		{
			get { return _Connected; }
			set { _Connected = value; }
		}
		public virtual Nullable<DateTimeOffset> LastQCTime
		{
			get;
			set;
		}
		private Nullable<long> _lastDownloadLocationPKID;
		/// <summary>
		/// Protected, so only this class and its subclasses can change it. It follows the same
		/// clearing rule against LastDownloadLocation as the other ID setters.
		/// </summary>
		protected virtual Nullable<long> LastDownloadLocationPKID
		{
			get { return _lastDownloadLocationPKID; }
			set { if (_lastDownloadLocationPKID != value) {if (LastDownloadLocation != null) {if (LastDownloadLocation.ID != value) {LastDownloadLocation = null;}}_lastDownloadLocationPKID = value;}}
		}

		/// <summary>
		/// Starts null, so LastDownloadTime reads null until the first non-null assignment.
		/// </summary>
		private Nullable<DateTimeOffset> _LastDownloadtime = null;
		public virtual Nullable<DateTimeOffset> LastDownloadTime
		{
			get { return _LastDownloadtime; }
			// Null is ignored, so once set the time can only be replaced by another value, never
			// cleared.
			set { if (value != null) { _LastDownloadtime = value; }}
		}
		public virtual string AutoPatientIDLastUsedNumber
		{
			get;
			set;
		}
		public virtual string AutoPatientIDStartNumber
		{
			get;
			set;
		}
		public virtual Nullable<DateTimeOffset> WorkStatusChangeTime
		{
			get;
			set;
		}
		public virtual string InstallConfigProfileInfo
		{
			get;
			set;
		}
		public virtual Nullable<long> FacilityPKID
		{
			get;
			set;
		}
		public virtual Nullable<long> DeptPKID
		{
			get;
			set;
		}
		private Nullable<long> _configProfilePKID;
		/// <summary>
		/// Same rule against ConfigProfile: with ConfigProfile.ID of 12, a new ID of 15 drops
		/// ConfigProfile before 15 is stored.
		/// </summary>
		public virtual Nullable<long> ConfigProfilePKID
		{
			get { return _configProfilePKID; }
			set { if (_configProfilePKID != value) {if (ConfigProfile != null) {if (ConfigProfile.ID != value) {ConfigProfile = null;}}_configProfilePKID = value;}}
		}
		public virtual string ProfileAssigner
		{
			get;
			set;
		}
		public virtual Nullable<DateTimeOffset> ProfileUpdateTime
		{
			get;
			set;
		}
		public virtual Nullable<bool> ProfileChangeEmailedToNurseMgr
		{
			get;
			set;
		}
		public virtual Nullable<bool> ProfileAssignerAcked
		{
			get;
			set;
		}
		public virtual Nullable<DateTimeOffset> PatientUpdateTime
		{
			get;
			set;
		}
		public virtual Nullable<int> PatientIDCRC
		{
			get;
			set;
		}
		public virtual Nullable<DateTimeOffset> OperatorUpdateTime
		{
			get;
			set;
		}
		public virtual Nullable<int> OperatorIDCRC
		{
			get;
			set;
		}
		public virtual Nullable<DateTimeOffset> LotListUpdateTime
		{
			get;
			set;
		}
		public virtual Nullable<DateTimeOffset> MeterCannedCommentUpdateTime
		{
			get;
			set;
		}
		public virtual Nullable<DateTimeOffset> MeterConfigUpdateTime
		{
			get;
			set;
		}
		private DeviceModelDO _deviceModel;
		/// <summary>
		/// Like every reference and collection setter below, assignment is skipped when the same
		/// instance is passed. It does not change DeviceModelPKID, so setting a model leaves the ID
		/// field as it was.
		/// </summary>
		public virtual DeviceModelDO DeviceModel
		{
			get { return _deviceModel; }
			set { if (!object.ReferenceEquals(_deviceModel, value)) {_deviceModel = value; }}
		}
		private LocationDO _location;
		public virtual LocationDO Location
		{
			get { return _location; }
			set { if (!object.ReferenceEquals(_location, value)) {_location = value; }}
		}

		/// <summary>
		/// None of the collections has an initializer, so each stays null until assigned and
		/// callers must check for null before adding or enumerating.
		/// </summary>
		private ICollection<DeviceCommentDO> _deviceComments;
		public virtual ICollection<DeviceCommentDO> DeviceComments
		{
			get { return _deviceComments; }
			set { if (!object.ReferenceEquals(_deviceComments, value)) {_deviceComments = value; }}
		}
		private ICollection<ExceptionDO> _exceptions;
		public virtual ICollection<ExceptionDO> Exceptions
		{
			get { return _exceptions; }
			set { if (!object.ReferenceEquals(_exceptions, value)) {_exceptions = value; }}
		}
		private ICollection<MaintenanceDO> _maintenances;
		public virtual ICollection<MaintenanceDO> Maintenances
		{
			get { return _maintenances; }
			set { if (!object.ReferenceEquals(_maintenances, value)) {_maintenances = value; }}
		}
		private ICollection<OperationLogDO> _operationLogs;
		public virtual ICollection<OperationLogDO> OperationLogs
		{
			get { return _operationLogs; }
			set { if (!object.ReferenceEquals(_operationLogs, value)) {_operationLogs = value; }}
		}
		private ICollection<TestRecordDO> _testRecords;
		public virtual ICollection<TestRecordDO> TestRecords
		{
			get { return _testRecords; }
			set { if (!object.ReferenceEquals(_testRecords, value)) {_testRecords = value; }}
		}
		private ICollection<DataDownLoadDO> _dataDownLoads;
		public virtual ICollection<DataDownLoadDO> DataDownLoads
		{
			get { return _dataDownLoads; }
			set { if (!object.ReferenceEquals(_dataDownLoads, value)) {_dataDownLoads = value; }}
		}
		private ICollection<ConnectionStatusDO> _connectionStatus;
		public virtual ICollection<ConnectionStatusDO> ConnectionStatus
		{
			get { return _connectionStatus; }
			set { if (!object.ReferenceEquals(_connectionStatus, value)) {_connectionStatus = value; }}
		}
		private ICollection<ConsumptionDO> _consumptions;
		public virtual ICollection<ConsumptionDO> Consumptions
		{
			get { return _consumptions; }
			set { if (!object.ReferenceEquals(_consumptions, value)) {_consumptions = value; }}
		}
		private ICollection<CommentSettingByDeviceDO> _commentSettingByDevices;
		public virtual ICollection<CommentSettingByDeviceDO> CommentSettingByDevices
		{
			get { return _commentSettingByDevices; }
			set { if (!object.ReferenceEquals(_commentSettingByDevices, value)) {_commentSettingByDevices = value; }}
		}
		private ICollection<DeviceCurrentInfoDO> _deviceCurrentInfoes;
		public virtual ICollection<DeviceCurrentInfoDO> DeviceCurrentInfoes
		{
			get { return _deviceCurrentInfoes; }
			set { if (!object.ReferenceEquals(_deviceCurrentInfoes, value)) {_deviceCurrentInfoes = value; }}
		}
		private ICollection<QCLockoutStatusDO> _qCLockoutStatus;
		public virtual ICollection<QCLockoutStatusDO> QCLockoutStatus
		{
			get { return _qCLockoutStatus; }
			set { if (!object.ReferenceEquals(_qCLockoutStatus, value)) {_qCLockoutStatus = value; }}
		}
		/// <summary>
		/// Paired with the protected LastDownloadLocationPKID, whose setter nulls this reference
		/// when the ID changes to one the reference does not carry.
		/// </summary>
		private LocationDO _lastDownloadLocation;
		public virtual LocationDO LastDownloadLocation
		{
			get { return _lastDownloadLocation; }
			set { if (!object.ReferenceEquals(_lastDownloadLocation, value)) {_lastDownloadLocation = value; }}
		}
		private ICollection<DeviceStateDO> _deviceStates;
		public virtual ICollection<DeviceStateDO> DeviceStates
		{
			get { return _deviceStates; }
			set { if (!object.ReferenceEquals(_deviceStates, value)) {_deviceStates = value; }}
		}
		private ICollection<DeviceAlertDO> _deviceAlerts;
		public virtual ICollection<DeviceAlertDO> DeviceAlerts
		{
			get { return _deviceAlerts; }
			set { if (!object.ReferenceEquals(_deviceAlerts, value)) {_deviceAlerts = value; }}
		}
		private ICollection<DeviceAlertHistoryDO> _deviceAlertHistories;
		public virtual ICollection<DeviceAlertHistoryDO> DeviceAlertHistories
		{
			get { return _deviceAlertHistories; }
			set { if (!object.ReferenceEquals(_deviceAlertHistories, value)) {_deviceAlertHistories = value; }}
		}
		private ICollection<AuditTrailDO> _dMAuditTrails;
		public virtual ICollection<AuditTrailDO> DMAuditTrails
		{
			get { return _dMAuditTrails; }
			set { if (!object.ReferenceEquals(_dMAuditTrails, value)) {_dMAuditTrails = value; }}
		}
		/// <summary>
		/// Paired with ConfigProfilePKID, and setting this reference does not update that ID.
		/// </summary>
		private ConfigProfileDO _configProfile;
		public virtual ConfigProfileDO ConfigProfile
		{
			get { return _configProfile; }
			set { if (!object.ReferenceEquals(_configProfile, value)) {_configProfile = value; }}
		}
		/// <summary>
		/// Last of the related collections, and like the others it starts null.
		/// </summary>
		private ICollection<DeviceEventDO> _deviceEvents;
		public virtual ICollection<DeviceEventDO> DeviceEvents
		{
			get { return _deviceEvents; }
			set { if (!object.ReferenceEquals(_deviceEvents, value)) {_deviceEvents = value; }}
		}

	}
}
