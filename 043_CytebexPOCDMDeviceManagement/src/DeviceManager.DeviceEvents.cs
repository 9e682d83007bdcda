/*
 * Records device activity in the store for the device management service: test and QC results,
 * location reassignment, connection alert acknowledgement, uploaded device events and download or
 * upload timestamps. Most methods follow the same path: load the row with a DataAccessor query
 * that refreshes tracked entities from the database, change fields, mark the object's state, then
 * call SaveChanges. Several updates then raise the shared static OnDeviceChangeEvent so listeners
 * see the saved state. The methods that return an error note run their work inside
 * DMExceptionMgr.Process and turn an unsuccessful ExceptionStatusDO into that note and a false or
 * empty result.
 */
using System;
using System.Linq;
using System.Web;
using System.Collections.Generic;
using System.Data.Objects;
using System.ServiceModel;

using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.ExceptionManagement;


namespace Cytebex.POC.DM.DeviceManagement
{
    public partial class DeviceManager : IDeviceMgr
    {
        [OperationContract]
        public void UpdateDeviceTestInfo(long deviceID, long? testCount, string lastLocationName)
        {
            using (DataAccessor da = new DataAccessor())
            {
                DeviceDO device = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                            .Where(c => c.ID == deviceID).FirstOrDefault();
                if (device != null)
                {
                    // The device's last download location is looked up by name; a name with no
                    // match falls back to the location named "Unassigned".
                    device.LastDownloadLocation = da.LoadQuery<LocationDO>().Where(c => c.Name == lastLocationName).FirstOrDefault();
                    if (device.LastDownloadLocation == null)
                    {
                        // First() throws if no "Unassigned" location exists, so that row must be
                        // present for unmatched names.
                        device.LastDownloadLocation = da.LoadQuery<LocationDO>().Where(c => c.Name == "Unassigned").First();
                    }

                    device.LastDownloadTime = DateTime.Now;
                    device.DeviceTestCount = testCount;
                    // Marking the device DIRTY is what makes SaveChanges write the changed fields.
                    device.SetState(DOState.DIRTY, true);
                    da.SaveChanges(device);
                    // Raised only after the save, so subscribers reading the device see the new
                    // values.
                    _FireOnDeviceChangeEvent();
                }
            }
        }

        [OperationContract]
        public void UpdateDeviceLastQCTime(long deviceID, DateTime downloadTime)
        {
            DataAccessor da = new DataAccessor();
            DeviceDO device = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ID == deviceID).FirstOrDefault();
            if (device != null)
            {
                device.LastQCTime = downloadTime;
                device.SetState(DOState.DIRTY, true);
                da.SaveChanges(device);
                _FireOnDeviceChangeEvent();
            }
        }

        void _LogInfo(string text)
        {
            TraceLog.LogInfo("DeviceManager", text);
        }

        [OperationContract]
        public void AssignNewLocation(long DeviceID, int LocationPKID, string userId)
        {
            DataAccessor da = DataAccessor.GetInstance();
            DeviceDO deviceDO = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ID == DeviceID).FirstOrDefault();

            // Kept before the reassignment because the "Unassigned" check and the audit message
            // both need the previous location.
            LocationDO oldLocDO = deviceDO.Location;

            LocationDO newLocDO = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.ID == (long)LocationPKID).First();
            // Both the navigation property and the key are set so they agree when saved.
            deviceDO.Location = newLocDO;
            deviceDO.LocationPKID = newLocDO.ID;

            if (oldLocDO.Name == "Unassigned")
            {
                // To trigger uploading the device saving on device side.
                if (deviceDO.DeviceModel.Name == "i-STATDL")
                    deviceDO.LastDownloadTime = DeviceConstants.iSTATDLDR_LastdownloadFutureTime;

                // The last download location follows the new location only when the device came
                // from "Unassigned" and has a positive test count; a null or zero count leaves it
                // unchanged.
                if (deviceDO.DeviceTestCount != null && deviceDO.DeviceTestCount > 0 && deviceDO.DeviceTestCount != null)
                {
                    deviceDO.LastDownloadLocation = newLocDO;

                    TraceLog.LogInfo("AssignNewLocation", "!!! AssignNewLocation CALLED:: " + deviceDO.LastDownloadLocation);
                }
            }

            deviceDO.SetState(DOState.DIRTY, true);

            //We need allow changing location any time. To address cascading data existing in the form of control assignments
            // we need to clear them.
            _ProcessDeviceLocationHierarchy(deviceDO);
            da.SaveChanges(deviceDO);
            _FireOnDeviceChangeEvent();

            // The message parameters are, in order: old location name, new location name, model
            // description, serial ID and computer name, with the "none" label used when the
            // computer name is null.
            string action = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_SpecificDeviceLocationChange_5,
                                              new string[] { oldLocDO.Name, newLocDO.Name, deviceDO.DeviceModel.Description,
                                                deviceDO.SerialID, deviceDO.ComputerName ?? DeviceLabelConst.ToNone });

            // The audit entry is written only after the device save succeeds, since an exception
            // from SaveChanges skips it.
            _auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.DEVICE_MGMT, AuditTrailEventName.DEVICE_LOCATION_CHANGE,
                                    false, userId, deviceDO.ID.ToString(), deviceDO.Name, action);
        }

        [OperationContract]
        public void AcknowledgeConnAlert(long deviceAlertPKID, string comment, string userId)
        {
            DataAccessor da = DataAccessor.GetInstance();
            // Getting device alert
            DeviceAlertDO devAlert = da.LoadQuery<DeviceAlertDO>(MergeOption.OverwriteChanges).Where(c => c.ID == deviceAlertPKID).FirstOrDefault();

            if (devAlert != null)
            {
                AuditTrailMgr auditMgr = new AuditTrailMgr();
                List<DetailInfoDTO> details = new List<DetailInfoDTO>();
                // The first audit detail records the alert's description going from Unacknowledged
                // to Acknowledged; a comment adds a second detail only when it is not blank.
                details.Add(auditMgr.ConstructDetailDTO(LabelMgr.GetRuntimeLabel(devAlert.DMAlert.Description),
                                    TestRecordLabelConstants.Unacknowledged,
                                     TestRecordLabelConstants.Acknowledged));

                if (!string.IsNullOrWhiteSpace(comment))
                {
                    details.Add(auditMgr.ConstructDetailDTO(DeviceLabelConst.Comment,
                                       string.Empty, comment));
                }

                // The device ID is read here for use as the audit record key.
                long deviceID = devAlert.Device.ID;

                DeviceAlertHistoryDO devAlertHistory = new DeviceAlertHistoryDO();
                devAlertHistory.Device = devAlert.Device;
                devAlertHistory.DMAlert = devAlert.DMAlert;
                devAlertHistory.StartDate = devAlert.StartDate;
                devAlertHistory.EndDate = DateTime.Now;

                // Detail is cut to at most 400 characters: a 520-character detail keeps its first
                // 400, a 120-character one is copied whole, and null becomes an empty string.
                devAlertHistory.Detail = devAlert.Detail != null ? devAlert.Detail.Substring(0, (devAlert.Detail.Length < 400 ? devAlert.Detail.Length : 400)) : string.Empty;

                devAlertHistory.Action = comment;
                devAlertHistory.CreateTime = devAlert.CreateTime;
                // NEW state makes SaveChanges insert the history row.
                devAlertHistory.SetState(DOState.NEW);

                da.SaveChanges(devAlertHistory);

                auditMgr.SaveAuditTrail(AuditTrailFunctionType.DEVICE_MGMT, AuditTrailEventName.DEVICE_CONN_ACKNOWLEDGE,
                                    false, userId, deviceID.ToString(), string.Empty, details);
            }

            // Queried deviceAlert again to delete so that it will be updated DMAlertDO properly.
            var deviceAlert = da.LoadQuery<DeviceAlertDO>(MergeOption.OverwriteChanges)
                .Where(c => c.ID == deviceAlertPKID).FirstOrDefault();
            if (deviceAlert != null)
            {
                deviceAlert.SetState(DOState.DELETED);
                da.SaveChanges(deviceAlert);
            }

            // The event is raised after disposal whether or not an alert was found.
            da.Dispose();
            _FireOnDeviceChangeEvent();
        }

        public List<DeviceWithAlertDDO> GetDeviceAlerts(int locationPKID, string loginName)
        {
            return _GetDeviceAlerts(locationPKID, loginName);
        }


        /// <summary>
        /// Builds a search request with one filter group holding the location key as text, for
        /// example 12 becomes "12", and passes the login name along with it.
        /// </summary>
        List<DeviceWithAlertDDO> _GetDeviceAlerts(int LocationPKID, string loginName)
        {
            DeviceFilterDef filterDef = new DeviceFilterDef();
            DataAccessor da = new DataAccessor();

            DataRequest<DeviceWithAlertDDO> searchObj = new DataRequest<DeviceWithAlertDDO>();

            FilterDO locationtPKIDFilter = filterDef.LocationPKID;
            locationtPKIDFilter.ItemValues = LocationPKID.ToString();
            searchObj.FilterList.Add(new List<BaseDO>() { locationtPKIDFilter });

            searchObj.LoginName = loginName;
            List<DeviceWithAlertDDO> result = da.Search(searchObj).ToList();

            return result;
        }

        /// <summary>
        /// The null check means no call is made when nothing is subscribed.
        /// </summary>
        private static void _FireOnDeviceChangeEvent()
        {
            if (OnDeviceChangeEvent != null)
                OnDeviceChangeEvent();
        }

        /// <summary>
        /// Returns the device's InProduction value, or an empty string when no device has this ID.
        /// </summary>
        public string GetDeviceInProdStats(long ID)
        {
            string prodStr = string.Empty;

            DataAccessor da = new DataAccessor();
            DeviceDO device = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ID == ID).FirstOrDefault();
            if (device != null)
            {
                prodStr = device.InProduction;
            }

            return prodStr;
        }

        /// <summary>
        /// This overload always uses the "i-STAT500" model.
        /// </summary>
        public DeviceInputDTO GetDFDeviceBySerialNo(string sn, out string errorNote)
        {
            string devModel = "i-STAT500";

            return GetDFDeviceBySerialNo(devModel, sn, out errorNote);
        }

        public DeviceInputDTO GetDFDeviceBySerialNo(string devModel, string sn, out string errorNote)
        {
            DeviceInputDTO dto = null;

            errorNote = string.Empty;

            // The DTO is created before the call, so if GetDeviceInfo throws the caller still
            // receives an empty DeviceInputDTO together with the error note.
            dto = new DeviceInputDTO();

            ExceptionStatusDO status = new ExceptionStatusDO();
            // The lambda's outcome is read afterwards from status; a failure does not propagate as
            // an exception here.
            DMExceptionMgr.Process(() =>
            {
                // A device not yet known is registered under the model given.
                dto = GetDeviceInfo(sn, devModel);
            }, status);

            if (!status.Success)
            {
                errorNote = status.Message;
            }

            return dto;
        }

        /// <summary>
        /// Turns each uploaded event into a new, unacknowledged DeviceEventDO for deviceID and
        /// inserts the whole batch in one SaveChanges call; an empty list saves nothing and returns
        /// true.
        /// </summary>
        public bool PersistDeviceEvents(List<DeviceEventDTO> deviceEvents, long deviceID, out string errornote)
        {
            DataAccessor da = new DataAccessor();
            errornote = string.Empty;

            bool rtn = true;
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                List<BaseDO> updateDOs = new List<BaseDO>();

                foreach (DeviceEventDTO dto in deviceEvents)
                {
                    DeviceEventDO doRec = new DeviceEventDO();

                    doRec.EventType = dto.EventType;
                    doRec.Description = dto.Description;
                    doRec.Severity = dto.SeverityCode;
                    doRec.EventDateTime = dto.EventTime;
                    doRec.DevicePKID = deviceID;
                    doRec.Acknowledged = false;

                    // The device's operator ID is matched against the cached operator list; with
                    // no match OperatorPKID is left unset and the event is still saved.
                    if (!string.IsNullOrEmpty(dto.OperatorID))
                    {
                        List<CachedOperatorDTO> operlist = AppCacheMgr.GetInstance().GetCachedOperatorDTOList();
                        var matchingOperObj = operlist.Where(c => c.OperatorID == dto.OperatorID).FirstOrDefault();
                        if (matchingOperObj != null)
                            doRec.OperatorPKID = Convert.ToInt64(matchingOperObj.ID);
                    }

                    doRec.SetState(DOState.NEW);
                    updateDOs.Add(doRec);
                }

                if (updateDOs != null && updateDOs.Count > 0)
                {
                    da.SaveChanges(updateDOs);
                }
            }, status);

            // Any failure during mapping or saving gives false with the status message in
            // errornote.
            if (!status.Success)
            {
                errornote = status.Message;
                rtn = false;
                da.Dispose();
            }

            da.Dispose();

            return rtn;
        }

        public bool UpdateUploadEventDTT(DeviceContextDTO deviceContext, string uploadTopicName, out string errornote)
        {
            DataAccessor da = new DataAccessor();
            errornote = string.Empty;

            bool rtn = true;
            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                // The connectors name the topic by the device column it stamps, such as
                // "PatientUpdateTime"; it is matched to the upload element of the same list.
                string topic = Enum.GetNames(typeof(UploadElementName)).FirstOrDefault(n => uploadTopicName.StartsWith(n.TrimEnd('s')));
                UpdateDeviceUploadTimeStampInfo(deviceContext, topic ?? uploadTopicName);
            }, status);

            if (!status.Success)
            {
                errornote = status.Message;
                rtn = false;
                da.Dispose();
            }

            da.Dispose();

            return rtn;
        }

        /// <summary>
        /// Sets the device's LastDownloadTime from the given value; when no device matches the
        /// context's ID nothing is saved and the method still returns true.
        /// </summary>
        public bool UpdateDeviceLastDownloadTime(DeviceContextDTO deviceContext, DateTimeOffset lastDownloadtime, out string errorNote)
        {
            DataAccessor da = new DataAccessor();
            errorNote = string.Empty;

            bool rtn = true;

            ExceptionStatusDO status = new ExceptionStatusDO();
            DMExceptionMgr.Process(() =>
            {
                DeviceDO dev = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                            .Where(c => c.ID == deviceContext.Device.ID).FirstOrDefault();

                if (dev != null)
                {
                    dev.LastDownloadTime = lastDownloadtime;
                    dev.SetState(DOState.DIRTY);
                    da.SaveChanges(dev);
                }
            }, status);

            if (!status.Success)
            {
                errorNote = status.Message;
                rtn = false;
                da.Dispose();
            }

            da.Dispose();

            return rtn;
        }
    }
}
