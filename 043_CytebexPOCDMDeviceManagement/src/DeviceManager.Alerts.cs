/*
 * Creates, assembles and stores alerts and comments for devices. A static method, serialized by a
 * shared lock, saves a stored alert row for a device found by serial ID and an alert type found by
 * name. The instance methods build the alert list shown for one device. Stored ("static") alert
 * rows are mapped to DTOs with stack trace text cut off and the detail JavaScript-encoded.
 * "Dynamic" alerts are not stored but worked out at call time from the device's location and
 * download times. Alert history reads and comment writes go through the same DataAccessor query
 * and save calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using System.Data.Linq;
using System.Data.Objects;
using System.Data.Common;
using System.Transactions;
using System.Web;

using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.AudiTrailMgmt;

using System.Diagnostics;



namespace Cytebex.POC.DM.DeviceManagement
{
    public partial class DeviceManager : IDeviceMgr
    {
        #region static methods
        /// <summary>
        /// The lock object is static, so calls to CreateDeviceAlert from any instance or thread run
        /// one at a time rather than looking up and inserting at once.
        /// </summary>
        static readonly object _DevAlertLock = new object();
        //used for non-i-STAT device, since currently they do not send to MA at any time
        //this function will check whether needs to create a corresponding Alert for the device
        public static void CreateDeviceAlert(string serialID, string modelName, string alertType, string errMsg, string action)
        {
            lock (_DevAlertLock)
            {
                using (DataAccessor da = new DataAccessor() )
                {
                    // The serial ID is matched ignoring case, because string.Compare gets true as
                    // its third argument; an unknown serial returns without saving anything.
                    var device = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => string.Compare(c.SerialID, serialID, true) == 0).FirstOrDefault();
                    if (device == null)
                        return;

                    string deviceModelName = device.DeviceModel.Name;

                    // The alert type is also matched by name ignoring case; if no such type
                    // exists, no alert is created and no error is raised.
                    var deviceAlert = da.LoadQuery<DMAlertDO>(MergeOption.OverwriteChanges).Where(a => string.Compare(a.Name, alertType, true) == 0).FirstOrDefault();
                    if (deviceAlert == null)
                        return;

                    // One captured timestamp makes StartDate and CreateTime identical on the new
                    // row.
                    DateTime now = DateTime.Now;

                    // New alerts start unacknowledged; errMsg goes into Detail and the action text
                    // into Action.
                    DeviceAlertDO alert = new DeviceAlertDO()
                    {
                        Device = device,
                        DMAlert = deviceAlert,
                        Detail = errMsg,
                        Acked = false,
                        Action = action,
                        StartDate = now,
                        CreateTime = now
                    };

                    da.SaveChanges(alert);
                }
            }
        }

       #endregion static methods

        /// <summary>
        /// Dynamic alerts come first in the result, followed by the stored alerts in the order the
        /// query returns them.
        /// </summary>
        public List<DeviceAlertDTO> GetStaticAndDynamicDeviceAlertsByDeviceID(long deviceID)
        {
            List<DeviceAlertDO> staticAlertDOList = this.GetStaticDeviceAlertsByDeviceID(deviceID);
            List<DeviceAlertDTO> dynamicAlertDTOList = this.GetDynamicDeviceAlertsByDeviceID(deviceID);

            List<DeviceAlertDTO> alertDTOList = new List<DeviceAlertDTO>();
            //combine dynamic device alert into alertDTOList
            if (dynamicAlertDTOList != null &&
                dynamicAlertDTOList.Count > 0)
                alertDTOList.AddRange(dynamicAlertDTOList);

            // Delimiter used below to cut the detail text at the first "StackTrace" marker.
            string[] split = new string[] { "StackTrace" };
            //combine static device alert into alertDTOList
            if (staticAlertDOList != null &&
                staticAlertDOList.Count > 0)
            {
                foreach (DeviceAlertDO alertDO in staticAlertDOList)
                {
                    DeviceAlertDTO alertDTO=new DeviceAlertDTO();
                    alertDTO.AlertName = alertDO.DMAlert.Name;
                    //translate alert decription if possible
                    alertDTO.AlertDescription = LabelMgr.GetRuntimeLabel(alertDO.DMAlert.Description);
                    //remove software error stack trace
                    var alertDetailTemp = alertDO.Detail.Split(split, StringSplitOptions.None);
                    if (alertDetailTemp.Length > 1)
                        alertDO.Detail = alertDetailTemp[0];

                    // Encoding escapes quotes and line breaks so the detail can sit inside a
                    // JavaScript string literal.
                    alertDTO.Detail = HttpUtility.JavaScriptStringEncode(alertDO.Detail) ;
                    alertDTO.CreateTime = DateUtilities.ConvertToDateTimeString(alertDO.CreateTime);
                    // Only stored alerts get an ID; the dynamic ones have no database row to point
                    // to.
                    alertDTO.ID = alertDO.ID.ToString();

                    alertDTOList.Add(alertDTO);
                }
            }
            return alertDTOList;    
        }

        public List<DeviceAlertDO> GetStaticDeviceAlertsByDeviceID(long deviceID)
        {
            var da = new DataAccessor();
            // Returns every stored alert row for the device. OverwriteChanges makes the loaded
            // entities carry current database values rather than earlier tracked ones.
            List<DeviceAlertDO> staticAlertDOList = da.LoadQuery<DeviceAlertDO>(MergeOption.OverwriteChanges).Where(c => c.Device.ID == deviceID).ToList();
            
            return staticAlertDOList;    
        }

        public List<DeviceAlertDTO> GetDynamicDeviceAlertsByDeviceID(long deviceID)
        {
            var da = new DataAccessor();
            DeviceDO device = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.ID == deviceID).FirstOrDefault();

            // The grace period is read as an integer and used as a number of hours when the due
            // time is computed.
            int configNotDownloadedTriggerTime = AppCacheMgr.GetInstance().GetSysConfigItemIntValue("DataDownloadGracePeriod");

            // Alert types are looked up by exact enum name; the Not_communicating type describes
            // the not-downloaded alert.
            string alertTypeName = AlertTypes.Not_communicating.ToString();
            DMAlertDO notDownloadedAlertDO = da.LoadQuery<DMAlertDO>(MergeOption.OverwriteChanges).Where(a => a.Name == alertTypeName).FirstOrDefault();

            alertTypeName = AlertTypes.Unassigned.ToString();
            DMAlertDO unassignedAlertDO = da.LoadQuery<DMAlertDO>(MergeOption.OverwriteChanges).Where(a => a.Name == alertTypeName).FirstOrDefault();

            List<DeviceAlertDTO> dynamicAlertDTOList = new List<DeviceAlertDTO>();
            //onward check dynamic device alerts    
            var unAssignedAlertDTO = this._GetUnAssignedLocDeviceAlert(device, unassignedAlertDO);
            if (unAssignedAlertDTO != null)
                dynamicAlertDTOList.Add(unAssignedAlertDTO);



            #region I-stat DL treated as special device, no need to display Not-Downloaded Alert
            // Devices whose model name equals the IDL product type name never get the
            // not-downloaded alert.
            if (device.DeviceModel.Name != DeviceProductTypes.IDL.ToString())
            {
                 var notDownloadedAlertDTO = this._GetNotDownloadedDeviceAlert(device, configNotDownloadedTriggerTime, notDownloadedAlertDO);
                if (notDownloadedAlertDTO != null)
                    dynamicAlertDTOList.Add(notDownloadedAlertDTO);
            }
            #endregion
            return dynamicAlertDTOList;
        }

        /// <summary>
        /// Sets the reference time to the device's creation time, or to its last download time when
        /// one exists. An alert is produced once the current time passes the reference plus the
        /// grace hours. With 24 hours and a last download at 08:00 Monday, a call at 09:00 Tuesday
        /// returns an alert, while a call at 07:00 Tuesday returns null.
        /// </summary>
        DeviceAlertDTO _GetNotDownloadedDeviceAlert(DeviceDO device, int configNotDownloadedTriggerTime, DMAlertDO alertTypeDO)
        {
            DeviceAlertDTO alertDTO = null;

            // The message is filled with the grace period in hours.
            string detail = LabelMgr.GetParameterizedLabel("Msg_NotReportedResultIn_1", new string[] { configNotDownloadedTriggerTime.ToString() }); ;
            //get the date time offset the non-downloaded rule posits            
            DateTimeOffset dateForNotDownloaded = DateTimeOffset.MinValue;

            // CreateTime.Value requires the device to have a creation time; accessing Value on an
            // empty nullable throws.
            DateTime thresholdDate = device.CreateTime.Value.DateTime;
            if (device.LastDownloadTime != null)
            {
                //use last download if already downloaded
                if (device.LastDownloadTime != null)
                    thresholdDate = DateUtilities.ConvertToDateTime((DateTimeOffset)device.LastDownloadTime.Value.DateTime) ;
            }

            DateTime downloadDueTime = thresholdDate.AddHours(Convert.ToDouble(configNotDownloadedTriggerTime));

            if (DateTime.Now > downloadDueTime)
            {
                alertDTO = new DeviceAlertDTO();

                alertDTO.AlertName = alertTypeDO.Name;
                alertDTO.AlertDescription = LabelMgr.GetRuntimeLabel(alertTypeDO.Description);
                alertDTO.Detail = detail;
                // The alert time is the moment of this call, not when the device became overdue.
                alertDTO.CreateTime = DateUtilities.ConvertToDateTimeString(DateTimeOffset.Now);
            }
            return alertDTO;
        }

        DeviceAlertDTO _GetUnAssignedLocDeviceAlert(DeviceDO device, DMAlertDO alertTypeDO)
        {
                DeviceAlertDTO alertDTO = null;
                // Only an exact, case-sensitive match of the location name "Unassigned" produces
                // the alert.
                if (device.Location.Name == "Unassigned")
                {
                    string detail = DeviceLabelConst.Msg_UnassignedLocDetail;
                    alertDTO = new DeviceAlertDTO();

                    alertDTO.AlertName = alertTypeDO.Name;
                    alertDTO.AlertDescription = LabelMgr.GetRuntimeLabel(alertTypeDO.Description);
                    alertDTO.Detail = detail;
                    alertDTO.CreateTime = DateUtilities.ConvertToDateTimeString(DateTimeOffset.Now);
                }
                return alertDTO;
        }

        /// <summary>
        /// Returns null, not an empty list, when the device has no history rows, so callers must
        /// check for null. The stored Action text is returned in the Comment field.
        /// </summary>
        public List<DeviceAlertDTO> GetAlertHistoryByDeviceID(long deviceID)
        {
            DataAccessor da = new DataAccessor();

            List<DeviceAlertDTO> alertHistoryList = null;

            List<DeviceAlertHistoryDO> alertHistoryDOs = da.LoadQuery<DeviceAlertHistoryDO>(MergeOption.OverwriteChanges).Where(c => c.Device.ID == deviceID).ToList();
            if (alertHistoryDOs != null && alertHistoryDOs.Count > 0)
            {
                alertHistoryList = new List<DeviceAlertDTO>();
                foreach (DeviceAlertHistoryDO alertHist in alertHistoryDOs)
                {
                    DeviceAlertDTO alertDTO = new DeviceAlertDTO();

                    alertDTO.AlertDescription = LabelMgr.GetRuntimeLabel(alertHist.DMAlert.Description);
                    alertDTO.Detail = alertHist.Detail;
                    alertDTO.Comment = alertHist.Action;

                    alertHistoryList.Add(alertDTO);
                }
            }
            return alertHistoryList;
        }

        public void AddCommentForDevice(long deviceID, string user, string description)
        {
            // Gets the accessor through DataAccessor.GetInstance instead of creating a new one as
            // the other methods do.
            DataAccessor da = DataAccessor.GetInstance();

            // The device is looked up by ID and attached to the comment together with the user's
            // login name.
            DeviceDO device = da.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(d => d.ID == deviceID).FirstOrDefault();

            var comment = new DeviceCommentDO()
            {
                UserComment = description,

                Device = device,
                LoginName = user,
            };

            // The comment is flagged as DOState.New before it is passed to SaveChanges.
            comment.SetState(DOState.New);

            da.SaveChanges(comment);
        }
    }
}
