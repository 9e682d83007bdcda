/*
 * Answers connectivity requests by copying the request's type, GUID and command into a response.
 * It then either fills Data directly or publishes an OperationCommand carrying the whole request
 * through a CommunicatorEventReceiver. Patient uploads must first pass PatientIntervalElapsed,
 * which compares the last patient download time with a minimum-interval setting and writes an
 * error into the response when the upload comes too soon. Config answers are built from system
 * settings, last upload times and a facility found by walking device locations up their parents.
 * Exceptions are turned into error responses instead of propagating.
 */
using Cytebex.POC.Common.ClientComm;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.DataDownload;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.SystemConfigManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Linq;

namespace Cytebex.POC.DM.ConnectivityServerUIService
{
    public class ConnectivityCmdHandler : IClientCmdHandler
    {
        /// <summary>
        /// A response is returned for every request, and Error is set only by the patient interval
        /// check or by the catch; an unsupported command gets a label message in Data with Error
        /// left false.
        /// </summary>
        public ResponseDO Process(RequestDO request)
        {

            ResponseDO resp = new ResponseDO();
            resp.RequestType = request.RequestType; resp.RequestGuid = request.RequestGuid;
            resp.Command = request.Command;
            object command = null;

            try
            {
                // The match is case-sensitive, unlike CmdTypeToHandler.Lookup, so "config" falls
                // through to the default branch.
                switch (request.Command)
                {
                    case "GetTestResults":
                    case "SetOperators":
                    case "SetLocationsInstruments":
                        command = new OperationCommand() { requestDO = request };
                        break;
                    case "SetPatients":
                        // When the interval has not elapsed, command stays null, so nothing is
                        // published and the response keeps the error written by the check.
                        if (PatientIntervalElapsed(resp))
                        {
                            command = new OperationCommand() { requestDO = request };
                        }
                        break;
                    case "Config":
                        resp.Data = PopulateiStatSettingsAndTransferTimes();
                        break;
                    case "ConnectionStatus":
                        // The connector name comes from the third parameter; a request with fewer
                        // parameters throws, and the catch turns that into an error response.
                        resp.Data = GetConnectionStatus(request.Parameters[2].Value.ToString());
                        break;
                    default:
                        resp.Data = LabelMgr.GetParameterizedLabel("Unsupportedcommand_1", new string[] { request.Command });
                        break;
                }

                // Only the four upload and result commands get here with a command; Config,
                // ConnectionStatus and unknown commands return without publishing anything.
                if (command != null)
                {
                    var evntReceiver = new CommunicatorEventReceiver();
                    evntReceiver.PublishCommand(command, CommunicatorConfigFiles.Event,
                        CommunicatorConfigFiles.Command, CommunicatorConfigFiles.Config);
                }
            }
            catch (Exception ex)
            {
                resp.Error = true;
                // The exception message is placed in the label text, so the caller sees why the
                // request failed.
                resp.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { ex.Message});
            }

            return resp;
        }

        /// <summary>
        /// Returns true when enough minutes have passed since the last patient data-download
        /// record; otherwise it writes the error and the remaining minutes into the response and
        /// returns false.
        /// </summary>
        private bool PatientIntervalElapsed(ResponseDO response)
        {
            bool retVal = true;
            IQueryable<DataDownLoadDO> dataDownload = DataAccessor.GetInstance().LoadQuery<DataDownLoadDO>(System.Data.Objects.MergeOption.OverwriteChanges);
            DataDownLoadDO dbDataDownload = dataDownload.Where(c => c.Type == "iSTATDEPatient").FirstOrDefault();
            SystemConfigMgr configMgr = new SystemConfigMgr();
            SysConfigValueDO config = null;
            //Rounding up the value check for some seconds.
            int intervalTime = 10;
            // The 10-minute default applies only when the setting is missing; a value that is
            // present but cannot be parsed leaves TryParse's 0.
            if ((config = configMgr.GetSysConfig("iStatPatientMinimumUpdateInterval")) != null)
            {
                int configuredInterval = 0;
                int.TryParse(config.Value, out configuredInterval);
                intervalTime = configuredInterval;
            }
            // One extra minute is added, so a setting of 15 means the upload is refused until 16
            // whole minutes have passed.
            ++intervalTime;
            TimeSpan intervalTimespan = new TimeSpan(0, intervalTime, 0);
            DateTime currentTime = DateTime.Now;
            DateTime estimatedTime = currentTime + intervalTimespan;
            // With no previous download record, the span equals intervalTime exactly, so the "less
            // than" test below fails and the upload is allowed.
            TimeSpan timespan = (estimatedTime - currentTime);
            if (dbDataDownload != null)
                timespan = (DateTime.Now - dbDataDownload.UpdateTime.Value);
            if (timespan.TotalMinutes < intervalTime)
            {
                response.Error = true;
                // The remaining minutes are the interval minus the truncated elapsed minutes; for
                // example, interval 16 with 4.7 minutes elapsed gives 16 - 4 = "12".
                response.Data = LabelMgr.GetParameterizedLabel("Msg_CannotuploadPatients_1", new string[] { (intervalTime-(int)timespan.TotalMinutes).ToString() });
                retVal = false;
            }
            return retVal;
        }
        /// <summary>
        /// method to get the status of the connection based on the connector name
        /// </summary>
        /// <param name="connectorName"></param>
        /// <returns></returns>
        private ConnectionStatusDTO GetConnectionStatus(string connectorName)
        {
            ConnectionStatusDTO connectionStatus = new ConnectionStatusDTO();
            connectionStatus.ConnectorName = connectorName;
            //Get the connection status
            connectionStatus.Connected = false;
            SystemConfigMgr mgr = new SystemConfigMgr();
            SysConfigValueDO connStatus = null;
            // Connected is true only when the stored value is exactly "1"; a missing setting or
            // any other value leaves it false.
            if ((connStatus = mgr.GetSysConfig("iStatDEConnected")) != null)
            {
                connectionStatus.Connected = connStatus.Value == "1" ? true : false;
            }
            return connectionStatus;
        }
        /// <summary>
        /// Builds the settings DTO from system configuration, last transfer times and a facility
        /// name. Each step fills its field only when data exists.
        /// </summary>
        private iStatSettingsAndTransferTimesDTO PopulateiStatSettingsAndTransferTimes()
        {
            DataDownloadInfoMgr _dataDwnMgr = new DataDownloadInfoMgr();
            DeviceManager deviceMgr = new DeviceManager();
            SystemConfigMgr mgr = new SystemConfigMgr();
            // String fields start empty so that missing settings or times come back as "" rather
            // than null; Enabled is not initialised here and keeps its default when its setting is
            // absent.
            iStatSettingsAndTransferTimesDTO settings = new iStatSettingsAndTransferTimesDTO()
            {
                MaxPatientListSize = "",
                PatientListInterval = "",
                PatientIdentifier = "",
                LTrimPatientIdentifier = "",
                RTrimPatientIdentifier = "",
                DEVersion = "",
                LastTestResult = "",
                LastOperatorUpload = "",
                LastPatientUpload = "",
                LastLocationsInstrumentsUpload = "",
                iStatDEIPAddress = "",
                Facility = ""
            };
            SysConfigValueDO config = null;
            if ((config = mgr.GetSysConfig("iStatMaximumPatientList")) != null)
            {
                settings.MaxPatientListSize = GetConfigValue(config);
            }
            if ((config = mgr.GetSysConfig("iStatPatientMinimumUpdateInterval")) != null)
            {
                settings.PatientListInterval = GetConfigValue(config);
            }
            if ((config = mgr.GetSysConfig("iStatPatientIdentifier")) != null)
            {
                // For the patient identifier, the description's runtime label is preferred over
                // the raw value.
                settings.PatientIdentifier = GetConfigDescription(config);
            }
            if ((config = mgr.GetSysConfig("iStatPatientLeadingTruncateDigits")) != null)
            {
                settings.LTrimPatientIdentifier = GetConfigValue(config);
            }
            if ((config = mgr.GetSysConfig("iStatPatientTrailingTruncateDigits")) != null)
            {
                settings.RTrimPatientIdentifier = GetConfigValue(config);
            }
            if ((config = mgr.GetSysConfig("iStatDEVersion")) != null)
            {
                settings.DEVersion = GetConfigValue(config);
            }
            if ((config = mgr.GetSysConfig("iStatDEWebServiceHostName")) != null)
            {
                settings.iStatDEIPAddress = GetConfigValue(config);
            }
            if ((config = mgr.GetSysConfig("iSTATDEEnabled")) != null)
            {
                settings.Enabled = GetConfigValue(config);
            }
            // The last test result time is converted without checking for a value, unlike the
            // upload times below.
            settings.LastTestResult = DateUtilities.ConvertToDateTimeString(deviceMgr.GetiStatLastDownloadtime("iStatDEConnector"));
            DateTime? uploadtime = null;
            // Each upload time is formatted only when it has a value; otherwise its field stays
            // "".
            uploadtime = _dataDwnMgr.GetiSTATDELastUploadTime("iSTATDELocationsInstruments");
            if (uploadtime.HasValue)
            {
                settings.LastLocationsInstrumentsUpload = DateUtilities.ConvertToDateTimeString(uploadtime);
            }
            uploadtime = _dataDwnMgr.GetiSTATDELastUploadTime("iSTATDEOperator");
            if (uploadtime.HasValue)
            {
                settings.LastOperatorUpload = DateUtilities.ConvertToDateTimeString(uploadtime);
            }
            uploadtime = _dataDwnMgr.GetiSTATDELastUploadTime("iSTATDEPatient");
            if (uploadtime.HasValue)
            {
                settings.LastPatientUpload = DateUtilities.ConvertToDateTimeString(uploadtime);
            }
            IQueryable<DeviceDO> iStatDevices = DataAccessor.GetInstance().LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges);
            // The facility search first covers devices of one model, skipping any whose location
            // is named "Unassigned".
            iStatDevices = iStatDevices.Where(d => d.DeviceModel.Name == "i-STATDL" && d.Location.Name != "Unassigned");
            foreach (DeviceDO device in iStatDevices)
            {
                LocationDO institutionLoc = device.Location;
                // Climbs the location tree, reloading each parent by ID, until it reaches a
                // Facility-type location or one with no parent; a root that is not a facility is
                // rejected by the check below.
                while (institutionLoc.LocationType.Name != "Facility")
                {
                    if (institutionLoc.LocationParent == null)
                        break;
                    institutionLoc = DataAccessor.GetInstance().LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).First(c => c.ID == institutionLoc.LocationParent.ID);
                }
                // The first facility found wins, and its spaces become '+', so "North Campus" is
                // sent as "North+Campus".
                if (institutionLoc.LocationType.Name == "Facility" && institutionLoc.Name != "Unassigned")
                {
                    settings.Facility = institutionLoc.Name;
                    settings.Facility = settings.Facility.Replace(' ', '+');
                    break;
                }
            }

            // Only when the first model gave no facility is the same search repeated over devices
            // of the second model.
            if (settings.Facility == "")
            {
                IQueryable<DeviceDO> iStat300Devices = DataAccessor.GetInstance().LoadQuery<DeviceDO>(System.Data.Objects.MergeOption.OverwriteChanges);
                iStat300Devices = iStat300Devices.Where(d => d.DeviceModel.Name == "i-STAT300" && d.Location.Name != "Unassigned");
                foreach (DeviceDO device in iStat300Devices)
                {
                    LocationDO institutionLoc = device.Location;
                    while (institutionLoc.LocationType.Name != "Facility")
                    {
                        if (institutionLoc.LocationParent == null)
                            break;
                        institutionLoc = DataAccessor.GetInstance().LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).First(c => c.ID == institutionLoc.LocationParent.ID);
                    }
                    if (institutionLoc.LocationType.Name == "Facility" && institutionLoc.Name != "Unassigned")
                    {
                        settings.Facility = institutionLoc.Name;
                        settings.Facility = settings.Facility.Replace(' ', '+');
                        break;
                    }
                }
            }

            return settings;
        }

        /// <summary>
        /// Returns "" when the setting or its Value is null, so DTO fields never hold null from
        /// this path.
        /// </summary>
        private string GetConfigValue(SysConfigValueDO configValue)
        {
            string value = "";
            if (configValue != null && configValue.Value != null)
            {
                value = configValue.Value.ToString();
            }
            return value;
        }

        /// <summary>
        /// Prefers the runtime label of the Description, falls back to the raw Value, and returns
        /// "" when neither is set.
        /// </summary>
        private string GetConfigDescription(SysConfigValueDO configValue)
        {
            string value = "";
            if (configValue != null && configValue.Description != null)
            {
                value = LabelMgr.GetRuntimeLabel(configValue.Description.ToString());
            }
            else if (configValue != null && configValue.Value != null)
            {
                value = configValue.Value.ToString();
            }
            return value;
        }
    }
}
