using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TestManagement;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    ///Device Manager Inteface
    ///uc:UC-Device-Config-000.docx
    ///cc:Class Diagrams/Device Manager.jpg
    ///Core Manager interface start with Manager
    ///</summary>
    [ServiceContract]
    public interface IDeviceMgr
    {
        #region Device Model
        /// <summary>
        /// Returns every device model, as a list.
        /// </summary>
        [OperationContract]
        List<DeviceModelDO> GetDeviceModelList();

        /// <summary>
        /// Returns a DeviceModelDO rather than void, so the caller receives the created model back
        /// from the service.
        /// </summary>
        [OperationContract]
        DeviceModelDO CreateDeviceModel(DeviceModelDO deviceModelDO);

        /// <summary>
        /// Returns a long, not void, so the result of the delete reaches the caller.
        /// </summary>
        [OperationContract]
        long DeleteDeviceModel(long deivceModelID);

        #endregion BO DeviceModel

        #region Device

        /// <summary>
        /// Marked OperationContract, but this only takes effect because IDeviceMgr carries
        /// ServiceContract.
        /// </summary>
        [OperationContract]
        List<DeviceDO> GetManagedDeviceList();

        [OperationContract]
        List<DeviceDO> GetDeviceListbyDeptID(long deptID);

        [OperationContract]
        List<DeviceDO> GetDeviceListbyLocationID(long locationID);

        /// <summary>
        /// WCF sends the out values back in the reply message. The C# default for Confirmed applies
        /// to in-process callers only; generated proxies do not carry it.
        /// </summary>
        [OperationContract]
        DeviceDO CreateDevice(DeviceDO newDeviceDO, string currentUser, out bool success, out string validationMsg, bool Confirmed = false);

        /// <summary>
        /// Overload that takes a DTO of user-entered fields instead of a full DeviceDO plus
        /// separate validation outputs.
        /// </summary>
        [OperationContract(Name = "CreateDeviceFromDTO")]
        DeviceDO CreateDevice(DeviceUserInputFieldsDTO dto);

        [OperationContract]
        long DeleteDevicebyID(long deviceID);

        [OperationContract]
        DeviceDO LoadDevicebyID(long deviceID);

        /// <summary>
        /// Changes only the computer name of the device identified by deviceID.
        /// </summary>
        [OperationContract]
        void UpdateDeviceComputerName(long deviceID, string computerName);

        /// <summary>
        /// Both arguments are whole data objects, so they are serialized in full when called over
        /// WCF.
        /// </summary>
        [OperationContract]
        void AssignToLocation(DeviceDO device, LocationDO location);


        [OperationContract]
        DataStatisticsDO GetStatistics();

        /// <summary>
        /// The device ID is an int here, while other device operations take a long, so callers must
        /// narrow it.
        /// </summary>
        [OperationContract]
        List<OperationLogDO> GetOperationLogsByDeviceID(int deviceID);
        [OperationContract]
        int GetAlertCount();

        /// <summary>
        /// In/out-of-service state is read as a string but set as a bool by the next operation.
        /// </summary>
        [OperationContract]
        string GetDeviceInOutService(long deviceID);
        [OperationContract]
        void SetDeviceInOutService(long deviceID, bool status);

        /// <summary>
        /// Operation status is exchanged as a free-form string in both directions.
        /// </summary>
        [OperationContract]
        string GetDeviceOperationStatus(long deviceID);
        [OperationContract]
        void SetDeviceOperationStatus(long deviceID, string status);

        /// <summary>
        /// set DeviceCondition: No Issue,Warnings
        /// </summary>
        /// <param name="deviceID"></param>
        /// <param name="status"></param>
        [OperationContract]
        void SetDeviceConditionStatus(long deviceID, string status);

        /// <summary>
        /// Work status is set as a string, separate from the operation and condition status.
        /// </summary>
        [OperationContract]
        void SetDeviceWorkStatus(long deviceID, string status);

        /// <summary>
        /// Takes no arguments, so it acts on the startup state of all devices.
        /// </summary>
        [OperationContract]
        void SetDevicesStartupStates();

        /// <summary>
        /// The status is a nullable byte, so null is a value the caller may pass.
        /// </summary>
        [OperationContract]
        void SetDeviceConnectionStatus(long deviceID, byte? status);

        /// <summary>
        /// Looks up a temporary self-registered device by the remote IP address as a string.
        /// </summary>
        [OperationContract]
        DeviceDO GetSelfRegisteredTemporaryDevice(string remoteIP);

        /// <summary>
        /// Stores the given download time as the device's last QC time.
        /// </summary>
        [OperationContract]
        void UpdateDeviceLastQCTime(long deviceID, DateTime downloadTime);

        /// <summary>
        /// Renaming touches only the name; other device fields are changed through UpdateDevice.
        /// </summary>
        [OperationContract]
        void UpdateDeviceName(long deviceID, string name);
        [OperationContract]
        void UpdateDeviceSWversion(long deviceID, string swVersion);

        [OperationContract]
        /// <summary>
        /// getting the last download time of reagent shared by the work area connect by the connectortype
        /// </summary>
        /// <param name="connectorType"></param>
        /// <returns></returns>
        DateTime? GetiStatLastDownloadtime(string connectorType);

        #endregion BO Device

        /// <summary>
		/// Loads devices with their profile reference, up to two search parameters, for display on Device Event UI.
		/// </summary>
		/// <param name="devModelName">Device model name, search parameter.</param>
		/// <param name="facilityName">Owning facility name, search parameter.</param>
		/// <returns>List of matching devices with profile references if set, otherwise an empty list.</returns>
		List<DeviceDO> GetDevices4DE(string devModelName, string facilityName);

		/// <summary>
		/// New overload version. Loads devices with their profile reference, up to two search parameters, for display on Device Event UI.
		/// </summary>
		/// <param name="deviceModelPKID">Device model PKID, search parameter.</param>
		/// <param name="facilityLocPKID">Owning facility PKID, search parameter.</param>
		/// <returns>List of matching devices with profile references if set, otherwise an empty list.</returns>
		List<DeviceDO> GetDevices4DE(long deviceModelPKID, long facilityLocPKID);

		/// <summary>
		/// Every nullable parameter lets the caller leave that field out. The C# default values are
		/// not visible to WCF clients.
		/// </summary>
		[OperationContract]
		void UpdateDevice(long deviceID, long? modelPKID, string modelName, string name, string computerName,
		                                      long? locationPKID, string serialNumber, int reportingType, bool? confirmed, DateTimeOffset? createTime);

		/// <summary>
		/// Overload that takes a DTO and returns the updated device.
		/// </summary>
		[OperationContract(Name = "UpdateDeviceFromDTO")]
		DeviceDO UpdateDevice(DeviceUserInputFieldsDTO newValues);
    }
}
