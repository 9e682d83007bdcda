#region File Header
/***************************************************************
*
* Title       :  Update Device Alert Subscription Handler
* Filename    : UpdateDeviceAlertSubscriptionHandler.cs
* Created     : 2014-04-11
* Description : Update device alert subscription
*
***************************************************************/
#endregion

using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.Framework;
using MergeOption = System.Data.Objects.MergeOption;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    public class UpdateDeviceAlertSubscriptionHandler : BaseHandler
    {
        /// <summary>
        /// Parameters[0] is the device model ID as a long, and Parameters[1] is a "~"-separated
        /// list of alert IDs. RemoveEmptyEntries drops blanks, so "3~~7~" yields "3" and "7".
        /// </summary>
        public override ResponseDO Process(RequestDO request)
        {
            var deviceModelPKID = System.Convert.ToInt64(request.Parameters[0].Value);
            var alertIds = request.Parameters[1].Value;
            var alertIDs = alertIds.Split(new string[] { "~" }, System.StringSplitOptions.RemoveEmptyEntries);

            ExceptionStatusDO statusDO = new ExceptionStatusDO();
            // Built directly instead of through CreateResponseDO, so the request identity fields
            // are not copied onto this response.
            var response = new ResponseDO();
            var da = DataAccessor.GetInstance();
            DMExceptionMgr.Process(
                () =>
                {
                    // Replaces the subscription set: every existing row for this model is deleted
                    // before any insert. Each row is saved by its own SaveChanges call.
                    IQueryable<DMAlertByDeviceTypeDO> alertByDeviceTypeDOs = da.LoadQuery<DMAlertByDeviceTypeDO>(MergeOption.OverwriteChanges);
                    var alertByDeviceTypeList = alertByDeviceTypeDOs.Where(c => c.DeviceType.ID == deviceModelPKID).ToList();
                    if (alertByDeviceTypeList != null && alertByDeviceTypeList.Count > 0)
                    {
                        //Delete old subscription of current device type
                        foreach (DMAlertByDeviceTypeDO alertByDeviceType in alertByDeviceTypeList)
                        {
                            alertByDeviceType.SetState(DOState.Deleted, true);
                            da.SaveChanges(alertByDeviceType);
                        }
                    }

                    IQueryable<DeviceTypeDO> deviceQueryble = da.LoadQuery<DeviceTypeDO>(MergeOption.OverwriteChanges);
                    // If no model matches, device is null and no new rows are saved.
                    var device = deviceQueryble.Where(c => c.ID == deviceModelPKID).FirstOrDefault();
                    // An ID is skipped when the model does not exist or no DMAlertDO has that ID.
                    // A repeated ID such as "5~5" is not deduplicated, so it inserts one row per
                    // occurrence.
                    foreach (string id in alertIDs)
                    {
                        //Do insert operation
                        var alertID = System.Convert.ToInt64(id);
                        if (device == null || !da.LoadQuery<DMAlertDO>(MergeOption.OverwriteChanges).Any(c => c.ID == alertID))
                        {
                            continue;
                        }
                        var alertByDeviceType = new DMAlertByDeviceTypeDO();
                        alertByDeviceType.DeviceType = device;
                        IQueryable<DMAlertDO> alertQueryble = da.LoadQuery<DMAlertDO>(MergeOption.OverwriteChanges);
                        // An unknown alert ID has already been skipped above.
                        var alert = alertQueryble.Where(c => c.ID == alertID).FirstOrDefault();
                        alertByDeviceType.DMAlert = alert;
                        alertByDeviceType.CreateTime = System.DateTime.Now;
                        // Each row gets a fresh Guid, and CreateTime uses local server time.
                        alertByDeviceType.SequenceNum = System.Guid.NewGuid();
                        alertByDeviceType.SetState(DOState.Created,true);
                        da.SaveChanges(alertByDeviceType);
                    }
                    // Returns subscriptions for all device types, not just the one updated, so the
                    // client can redraw the full table.
                    response.Data = _GetDeviceAlertSubscriptions();
                }, statusDO);

            if (statusDO.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, new string[] { statusDO.Message });
            }

            return response;
        }
        /// <summary>
        /// Reads through a new DataAccessor rather than the shared instance. Rows are ordered by
        /// device type ID and IDs are returned as strings. An empty table yields an empty list, not
        /// null.
        /// </summary>
        private List<DeviceAlertSubscription> _GetDeviceAlertSubscriptions()
        {
            var da = new DataAccessor();
            IQueryable<DMAlertByDeviceTypeDO> alertByDeviceTypeDOs = da.LoadQuery<DMAlertByDeviceTypeDO>(MergeOption.OverwriteChanges);
            var alertByDeviceTypeList = alertByDeviceTypeDOs.OrderBy(c => c.DeviceType.ID).ToList();
            var deviceAlertSubscriptions = new List<DeviceAlertSubscription>();
            if (alertByDeviceTypeList != null && alertByDeviceTypeList.Count > 0)
            {
                foreach (DMAlertByDeviceTypeDO alertByDeviceType in alertByDeviceTypeList)
                {
                    var deviceAlertSubscription = new DeviceAlertSubscription();
                    deviceAlertSubscription.AlertPKID = alertByDeviceType.DMAlert.ID.ToString();
                    deviceAlertSubscription.DeviceTypePKID = alertByDeviceType.DeviceType.ID.ToString();
                    deviceAlertSubscriptions.Add(deviceAlertSubscription);
                }
            }
            return deviceAlertSubscriptions;
        }
    }
}
