/*
 * Converts device records between the DeviceDO and DeviceDDO types and the DeviceDTO used by the
 * UI service. DOstoDTOs runs each element of a list through DOtoDTO, the fullest conversion.
 * DOtoDTO also asks DeviceManager for alerts and alert history, DataDownloadInfoMgr for operator
 * and patient update times and DataAccessor for default config profiles, so each device costs
 * several lookups. DDOtoDTO and DataDownloadandDeviceDOtoDTO build lighter DTOs; the latter takes
 * both data-download records from its caller instead of looking them up. DTOtoDO goes the other
 * way, resolving model and location by lookup. Every device conversion shares _getConnectionStatus
 * for the nullable connected byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.DataDownload;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.LocationManagement;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    /// <summary>
    /// Every member is static and no fields are kept. Each conversion creates its own
    /// DeviceManager, DataAccessor or LocationMgr per call.
    /// </summary>
    internal class DeviceDTOConverter
    {
        /// <summary>
        /// A null list yields an empty list, not null. A null element yields a null entry, because
        /// DOtoDTO returns null for it.
        /// </summary>
        public static List<DeviceDTO> DOstoDTOs(List<DeviceDO> deviceList)
        {
            var dtoList = new List<DeviceDTO>();
            if (deviceList != null)
            {
                DeviceDTO _deviceDTO;
                foreach (var _deviceDO in deviceList)
                {
                    _deviceDTO = DOtoDTO(_deviceDO);
                    dtoList.Add(_deviceDTO);
                }
            }
            return dtoList;
        }

        /// <summary>
        /// Only the value 1 means Connected, and a missing value means NullValue. Every other byte,
        /// for example 0 or 255, gives Disconected.
        /// </summary>
        static ConnectionStatus _getConnectionStatus(byte? connected)
        {
            if (!(connected.HasValue)) return ConnectionStatus.NullValue;
            if (connected == 1 && (connected!=null)) return ConnectionStatus.Connected;
            return ConnectionStatus.Disconected;
        }

        /// <summary>
        /// Software and hardware versions come from MinorVersion and MajorVersion as text. Alert
        /// state is reduced to literal Yes/No strings here rather than CommonLabelConstants labels.
        /// </summary>
        public static DeviceDTO DDOtoDTO(DeviceDDO deviceDDO)
        {
            if (deviceDDO == null) return null;

            var deviceDTO = new DeviceDTO
            {
                Name = deviceDDO.Name,
                SerialNumber = deviceDDO.SerialID,
                SWVersion = deviceDDO.MinorVersion.ToString(),
                HWVersion = deviceDDO.MajorVersion.ToString(),
                Model = deviceDDO.ModelName
            };

            // LastResultTime can only be non-empty when both the download time and the creation
            // time are present.
            if (deviceDDO.LastDownloadTime.HasValue && deviceDDO.CreateTime.HasValue)
            { 
                // Copying only year through second drops fractions of a second, so 10:00:00.700
                // and 10:00:00.200 both become 10:00:00 and compare equal to each other and to the
                // constant.
                var lastDownloadTime = new DateTime(deviceDDO.LastDownloadTime.Value.Year, deviceDDO.LastDownloadTime.Value.Month, deviceDDO.LastDownloadTime.Value.Day, deviceDDO.LastDownloadTime.Value.Hour, deviceDDO.LastDownloadTime.Value.Minute, deviceDDO.LastDownloadTime.Value.Second);
                var createTime = new DateTime(deviceDDO.CreateTime.Value.Year, deviceDDO.CreateTime.Value.Month, deviceDDO.CreateTime.Value.Day, deviceDDO.CreateTime.Value.Hour, deviceDDO.CreateTime.Value.Minute, deviceDDO.CreateTime.Value.Second);
                // && binds tighter than ||. The branch is taken when the time equals the
                // DeviceConstants value whatever Confirmed is, or when it equals the creation time
                // and Confirmed is true.
                if (lastDownloadTime == DeviceConstants.iSTATDLDR_LastdownloadFutureTime || lastDownloadTime == createTime && deviceDDO.Confirmed == true)
                {
                    //delete the lastdownloadtime date.
                    if (deviceDDO.ModelName == "i-STAT Downloader")
                    {
                        // Only that one model name gets a blank time. Every other model in this
                        // branch still shows its download time, exactly as in the else branch.
                        deviceDTO.LastResultTime = string.Empty;
                    }
                    else
                    {
                        deviceDTO.LastResultTime = deviceDDO.LastDownloadTime == null ? string.Empty : DateUtilities.ConvertToDateTimeString(deviceDDO.LastDownloadTime);
                    }
                }
                else
                {
                    deviceDTO.LastResultTime = deviceDDO.LastDownloadTime == null ? string.Empty : DateUtilities.ConvertToDateTimeString(deviceDDO.LastDownloadTime);
                }
            }
            else
            {
                deviceDTO.LastResultTime = string.Empty;
            }

            if (deviceDDO.CreateTime.HasValue)
            {
                deviceDTO.FormattedOperatingSinceDateTime = deviceDDO.CreateTime == null ? string.Empty : DateUtilities.ConvertToDateTimeString(deviceDDO.CreateTime);
                // DateTimeOffset.DateTime keeps the clock reading and discards the offset.
                deviceDTO.OperatingSince = deviceDDO.CreateTime.Value.DateTime;
            }

            deviceDTO.TestCount = deviceDDO.TestCount == null ? 0 : deviceDDO.TestCount.Value;
            deviceDTO.DeviceID = (int)deviceDDO.ID;

            deviceDTO.ConnectionStatus = _getConnectionStatus(deviceDDO.Connected);
            deviceDTO.Location = CommonLabelConstants.OutputLocationDisplay(deviceDDO.DeviceLocation);
            deviceDTO.WorkStatus = deviceDDO.WorkStatus;
            deviceDTO.OperationStatus = deviceDDO.OperationStatus;
            // The comparison is exact and case-sensitive, so only the enum name text of
            // DeviceCondition.Locked sets IsLocked.
            bool flag = !string.IsNullOrEmpty(deviceDTO.OperationStatus) && deviceDTO.OperationStatus == DeviceCondition.Locked.ToString();
            deviceDTO.IsLocked = flag;
            // A null or empty Port becomes -1. Any other value must parse as a short, otherwise
            // short.Parse throws.
            deviceDTO.Port = string.IsNullOrEmpty(deviceDDO.Port) ? (short)-1 : short.Parse(deviceDDO.Port);
            deviceDTO.HostName = deviceDDO.ComputerName;
            // Managed is set by a case-insensitive match on a single model name here, whereas the
            // DeviceDO conversions read DeviceModel.Managed.
            deviceDTO.Managed = deviceDDO.ModelName.ToUpper() == "IVIS-HEM" ? true : false;
            // Every DeviceDDO gets this same fixed connectivity type, whatever its model.
            deviceDTO.ConnectivityType = "iStatDEConnectivity";

            //GetStaticAndDynamicDeviceAlertsByDeviceID should be called only once to improve performance.
            const string YesLabel = "Yes";
            const string NoLabel = "No";

            var deviceManagement = new DeviceManager();
            var alertList = deviceManagement.GetStaticAndDynamicDeviceAlertsByDeviceID(deviceDDO.ID);
            // Both conditions must hold: at least one alert and InProduction exactly "Y". A
            // lowercase "y" or an empty alert list both give No.
            if (alertList != null && alertList.Count > 0 && deviceDDO.InProduction == "Y")
            {
                deviceDTO.IsAlert = YesLabel;
                return deviceDTO;
            }

            deviceDTO.IsAlert = NoLabel;
            return deviceDTO;
        }


        /// <summary>
        /// Besides copying fields, this resolves alerts, alert history, data-download update times,
        /// the profile name to display, the profile assignment details and the event list.
        /// DeviceModel and Location are dereferenced without checks, so both must be set.
        /// </summary>
        public static DeviceDTO DOtoDTO(DeviceDO deviceDO)
        {
            if (deviceDO == null) return null;
            // LastResultTime uses DateTime.ToString under the current culture, not the
            // DateUtilities formatting used for the other times in this method.
            var deviceDTO = new DeviceDTO
            {
                LastResultTime = deviceDO.LastDownloadTime == null ? string.Empty : deviceDO.LastDownloadTime.Value.DateTime.ToString(),
                Name = deviceDO.Name,
                SerialNumber = deviceDO.SerialID,
                SWVersion = deviceDO.SWVersion,
                HWVersion = deviceDO.HWVersion,
                Model = deviceDO.DeviceModel.Description
            };

            if (deviceDO.CreateTime != null)
            {
                deviceDTO.FormattedOperatingSinceDateTime = deviceDO.CreateTime == null ? string.Empty : DateUtilities.FormatTestTime((DateTime?)deviceDO.CreateTime.Value.DateTime);
                deviceDTO.OperatingSince = deviceDO.CreateTime.Value.DateTime;
            }

            deviceDTO.DeviceID = (int)deviceDO.ID;
            deviceDTO.ConnectionStatus = _getConnectionStatus(deviceDO.Connected);
            deviceDTO.Location = CommonLabelConstants.OutputLocationDisplay(deviceDO.Location.Name);
            var lastDownloadLocation = string.Empty;

            if (deviceDO.LastDownloadLocation != null)
            {
                // An absent location, or one with a null or empty name, leaves
                // LastDownloadLocation empty.
                lastDownloadLocation = string.IsNullOrEmpty(deviceDO.LastDownloadLocation.Name) ? string.Empty : CommonLabelConstants.OutputLocationDisplay(deviceDO.LastDownloadLocation.Name);
            }

            deviceDTO.LastDownloadLocation = lastDownloadLocation;
            // A missing location key becomes 0.
            deviceDTO.LocationID = deviceDO.LocationPKID.HasValue ? (long)deviceDO.LocationPKID : 0;
            // Only null maps to -1 here, whereas DDOtoDTO also maps an empty string to -1. Any
            // other value goes through short.Parse.
            deviceDTO.Port = deviceDO.Port == null ? (short)-1 : short.Parse(deviceDO.Port);
            deviceDTO.HostName = deviceDO.ComputerName;
            deviceDTO.OperationStatus = deviceDO.OperationStatus;
            deviceDTO.WorkStatus = deviceDO.WorkStatus;
            bool flag = !string.IsNullOrEmpty(deviceDTO.OperationStatus) && deviceDTO.OperationStatus == DeviceCondition.Locked.ToString();
            deviceDTO.IsLocked = flag;
            deviceDTO.TestCount = !deviceDO.DeviceTestCount.HasValue ? 0 : deviceDO.DeviceTestCount.Value;
            deviceDTO.ConnectivityType = deviceDO.ConnectivityType;
            deviceDTO.Managed = deviceDO.DeviceModel.Managed.HasValue ? deviceDO.DeviceModel.Managed.Value : false;
            deviceDTO.InProduction = deviceDO.InProduction;
            var deviceManagement = new DeviceManager();

            // Alerts are fetched only when InProduction is exactly "Y"; otherwise AlertList is not
            // assigned here. Alert history is fetched for every device.
            if (deviceDO.InProduction == "Y")
            {
                deviceDTO.AlertList = deviceManagement.GetStaticAndDynamicDeviceAlertsByDeviceID(deviceDO.ID);
            }
            deviceDTO.AlertHistoryList = deviceManagement.GetAlertHistoryByDeviceID(deviceDO.ID);

            var yesLabel = CommonLabelConstants.Yes;
            var noLabel = CommonLabelConstants.No;

            // IsAlert uses the CommonLabelConstants values, not the literal labels in DDOtoDTO.
            if (deviceDTO.AlertList != null && deviceDTO.AlertList.Count > 0)
            {
                deviceDTO.IsAlert = yesLabel;
            }
            else
            {
                deviceDTO.IsAlert = noLabel;
            }

            var dataDowmloadMgr = DataDownloadInfoMgr.GetInstance();

            // For these three model names, the update times come from a lookup keyed only by a
            // data-type string, so every such device shows the same times. Other models are looked
            // up by device and POCTDataTypes value.
            if (deviceDO.DeviceModel.Name == "i-STAT300" || deviceDO.DeviceModel.Name == "i-STAT500" || deviceDO.DeviceModel.Name == "i-STATDL")
            {
                deviceDTO.OperatorUpdateTime = dataDowmloadMgr.GetiSTATDELastUpdatedTime("iSTATDEOperator").ToString();
                deviceDTO.PatientUpdateTime = dataDowmloadMgr.GetiSTATDELastUpdatedTime("iSTATDEPatient").ToString();
            }
            else
            {
                deviceDTO.OperatorUpdateTime = dataDowmloadMgr.GetLastUpdatedTime(deviceDO, POCTDataTypes.Operator).ToString();
                deviceDTO.PatientUpdateTime = dataDowmloadMgr.GetLastUpdatedTime(deviceDO, POCTDataTypes.Patient).ToString();
            }
            // ReportingType is written as its numeric text, which DTOtoDO accepts again through
            // its numeric-string comparison.
            deviceDTO.ReportingType = deviceDO.ReportingType.ToString();

            //Config profile name has to be displayed instead of device model name
            deviceDTO.ProfileName = "-";
            // The name is chosen in this order: the assigned profile, then the organisation
            // default for the same model, then the factory default, else "-". Any chosen profile
            // whose localize flag is set is shown through LabelMgr.GetRuntimeLabel.
            if (deviceDO.ConfigProfile != null)
            {
                deviceDTO.ProfileName = deviceDO.ConfigProfile.localize
                ? LabelMgr.GetRuntimeLabel(deviceDO.ConfigProfile.Name)
                : deviceDO.ConfigProfile.Name;
            }
            else
            {
                //Get Org default profile
                var dataaccessor = new DataAccessor();
                // Both default queries run even when the organisation default is found, because
                // the factory default is only a fallback.
                var defaultOrgProfile = dataaccessor.LoadQuery<ConfigProfileDO>()
                                    .Where(c => c.IsOrganizationDefault == true && c.DeviceModel.ID == deviceDO.DeviceModel.ID).FirstOrDefault();
                //Get Factory default profile
                var defaultFactoryProfile = dataaccessor.LoadQuery<ConfigProfileDO>()
                                    .Where(c => c.IsFactoryDefault == true && c.DeviceModel.ID == deviceDO.DeviceModel.ID).FirstOrDefault();
                if (defaultOrgProfile != null)
                {
                    deviceDTO.ProfileName = defaultOrgProfile.localize
                                        ? LabelMgr.GetRuntimeLabel(defaultOrgProfile.Name)
                                        :  defaultOrgProfile.Name;
                }
                else if (defaultFactoryProfile != null)
                {
                    deviceDTO.ProfileName = defaultFactoryProfile.localize
                                        ? LabelMgr.GetRuntimeLabel(defaultFactoryProfile.Name)
                                        : defaultFactoryProfile.Name;
                }
            }

            // With no assigner recorded, the localised system-user label is shown.
            deviceDTO.ProfileAssigner = deviceDO.ProfileAssigner != null ? CommonLabelConstants.OutputUserNameDisplay(deviceDO.ProfileAssigner) : LabelMgr.GetRuntimeLabel(DMSysLabelConstants.User_System);
            // With no profile update time, the device creation time is shown instead.
            deviceDTO.ProfileUpdateTime = deviceDO.ProfileUpdateTime == null ? DateUtilities.ConvertToDateTimeString(deviceDO.CreateTime) : DateUtilities.ConvertToDateTimeString(deviceDO.ProfileUpdateTime);

            // The nullable flag maps to three states: null gives an empty string, true gives Yes
            // and false gives No.
            if (deviceDO.ProfileChangeEmailedToNurseMgr == null)
            {
                deviceDTO.ProfileChangeEmailedToNurseMgr = string.Empty;
            }
            else if (deviceDO.ProfileChangeEmailedToNurseMgr == true)
            {
                deviceDTO.ProfileChangeEmailedToNurseMgr = CommonLabelConstants.Yes;
            }
            else if (deviceDO.ProfileChangeEmailedToNurseMgr == false)
            {
                deviceDTO.ProfileChangeEmailedToNurseMgr = CommonLabelConstants.No;
            }

            // The list is created only when at least one event exists; otherwise DeviceEvents is
            // not assigned here. Serial number, location and acknowledgement fields of each row
            // stay at their defaults.
            if (deviceDO.DeviceEvents != null && deviceDO.DeviceEvents.Count > 0)
            {
                deviceDTO.DeviceEvents = new List<DeviceEventsDTO>();
                foreach (var item in deviceDO.DeviceEvents)
                {
                    DeviceEventsDTO deviceEvent = new DeviceEventsDTO();
                    deviceEvent.ID = item.ID;
                    deviceEvent.EventType = item.EventType;
                    deviceEvent.Description = item.Description;
                    deviceEvent.Severity = item.Severity;
                    deviceEvent.EventDateTime = item.EventDateTime == null ? string.Empty : DateUtilities.FormatTestTime((DateTime?)item.EventDateTime.Value.DateTime);
                    // Events without an operator get an empty operator code.
                    deviceEvent.OperatorID = item.Operator != null ? item.Operator.Code : string.Empty;
                    deviceDTO.DeviceEvents.Add(deviceEvent);
                }
            }
            return deviceDTO;
        }

        //Added for performance
        public static DeviceDTO DataDownloadandDeviceDOtoDTO(DeviceDO deviceDO, DataDownLoadDO OperatorDataDownload, DataDownLoadDO PatientDataDownload)
        {
            // Meant for callers that already hold the operator and patient download records. It
            // skips the alert, profile and event lookups and uses the raw location name and the
            // model Name rather than its Description. A null download record leaves the matching
            // update time empty.
            if (deviceDO == null) return null;
            var deviceDTO = new DeviceDTO
            {
                Name = deviceDO.Name,
                SerialNumber = deviceDO.SerialID,
                SWVersion = deviceDO.SWVersion,
                HWVersion = deviceDO.HWVersion,
                Model = deviceDO.DeviceModel.Name
            };

            if (deviceDO.CreateTime != null)
            {
                // The CreateTime check above makes the inner null test of DOtoDTO unnecessary
                // here, so it formats directly.
                deviceDTO.FormattedOperatingSinceDateTime = DateUtilities.FormatTestTime((DateTime?)deviceDO.CreateTime.Value.DateTime);
                deviceDTO.OperatingSince = deviceDO.CreateTime.Value.DateTime;
            }
            deviceDTO.DeviceID = (int)deviceDO.ID;
            deviceDTO.ConnectionStatus = _getConnectionStatus(deviceDO.Connected);
            deviceDTO.Location = deviceDO.Location.Name;
            deviceDTO.Port = deviceDO.Port == null ? (short)-1 : short.Parse(deviceDO.Port);
            deviceDTO.HostName = deviceDO.ComputerName;
            deviceDTO.OperationStatus = deviceDO.OperationStatus;
            deviceDTO.WorkStatus = deviceDO.WorkStatus;
            bool flag = !string.IsNullOrEmpty(deviceDTO.OperationStatus) && deviceDTO.OperationStatus == DeviceCondition.Locked.ToString();
            deviceDTO.IsLocked = flag;
            deviceDTO.TestCount = !deviceDO.DeviceTestCount.HasValue ? 0 : deviceDO.DeviceTestCount.Value;
            deviceDTO.ConnectivityType = deviceDO.ConnectivityType;
            deviceDTO.Managed = deviceDO.DeviceModel.Managed.HasValue ? deviceDO.DeviceModel.Managed.Value : false;
            deviceDTO.InProduction = deviceDO.InProduction;
            deviceDTO.OperatorUpdateTime = (OperatorDataDownload != null) ? OperatorDataDownload.UpdateTime.ToString() : string.Empty;
            deviceDTO.PatientUpdateTime = (PatientDataDownload != null) ? PatientDataDownload.UpdateTime.ToString() : string.Empty;
            return deviceDTO;
        }

        /// <summary>
        /// The model is found by name and the location by ID. CreateTime and LastDownloadTime are
        /// both set to the current local time, whatever the DTO carries.
        /// </summary>
        public static DeviceDO DTOtoDO(DeviceDTO deviceDTO)
        {
            if (deviceDTO == null) return null;

            var deviceDO = new DeviceDO()
            {
                ID = deviceDTO.DeviceID,
                Name = deviceDTO.Name,
                SerialID = deviceDTO.SerialNumber,
                DeviceModel = DeviceManager.FindDeviceModelByName(deviceDTO.Model),
                Location = new LocationMgr().FindLocationdobyid(deviceDTO.LocationID),
                Port = deviceDTO.Port.ToString(),
                ComputerName = deviceDTO.HostName,
                CreateTime = DateTime.Now,
                LastDownloadTime = DateTime.Now,
                ConnectivityType = deviceDTO.ConnectivityType,
                SWVersion = deviceDTO.SWVersion,
                HWVersion = deviceDTO.HWVersion,
                InProduction = deviceDTO.InProduction,
                WorkStatus = deviceDTO.WorkStatus,
                Connected = deviceDTO.ConnectionStatus == ConnectionStatus.Connected ? (byte) 1 : (byte) 0
            };

            // TestCount is copied directly; it is not nullable on the DTO side.
            deviceDO.DeviceTestCount = deviceDTO.TestCount;
            // Only the exact string "Physical" or its numeric value maps to Physical. Anything else,
            // null included, becomes Logical.
            deviceDO.ReportingType = (deviceDTO.ReportingType == "Physical" || deviceDTO.ReportingType == ((int)ReportingTypes.Physical).ToString()) ? (int) ReportingTypes.Physical : (int)ReportingTypes.Logical;
            // Connected (set above) becomes 1 only for Connected; Disconected and NullValue both
            // become 0, so a null state does not survive the round trip.
            deviceDO.Confirmed = deviceDTO.Confirmed;
            return deviceDO;
        }
    }
}
