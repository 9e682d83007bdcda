/*
 * Loads what a client needs to edit device alert subscriptions: every device type, the alerts
 * whose type is "Device", and the existing alert and device type pairs. Each is read through its
 * own DataAccessor with MergeOption.OverwriteChanges, so the values come from the database rather
 * than from entities already tracked. Process runs the three loads inside DMExceptionMgr.Process,
 * and all IDs leave the server as strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using System.Data.Objects;
using System.Linq.Expressions;


namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    /// <summary>
    /// The handler is used to load device alert subscription information for user
    /// </summary>
    public class DeviceAlertSubscriptionHandler : BaseHandler
    {
        /// <summary>
        /// The main handler for the _LoadDeviceAlertSubscription command. The method  
        /// read device alert subscription information for user.
        /// </summary>
        /// <param name="request">The parameter object that is passed by reference into the handler.</param>
        /// <returns>The response message to the client who makes the request.</returns>
        public override ResponseDO Process(RequestDO request)
        {
            ExceptionStatusDO resCode = new ExceptionStatusDO();
            ResponseDO response = new ResponseDO();

            DeviceAlertSubscriptionDTO resDO = new DeviceAlertSubscriptionDTO();
            DMExceptionMgr.Process(() =>
            {
                resDO.DeviceModels = _GetDeviceTypes();
                resDO.Alerts = _GetAlerts();
                resDO.Subscriptions = _GetDeviceAlertSubscriptions();
                // Data is assigned only after all three lists have loaded, so if any helper
                // throws, Data is never set to a partial DTO and only the failure message below
                // ends up in it.
                response.Data = resDO;

            }, resCode);

            if (resCode.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                // The exception text captured in resCode becomes the single argument of the
                // parameterized failure message.
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1,
                       new string[] { resCode.Message });
            }
            return response;
        }

        private DataElement[] _GetDeviceTypes()
        {
            DataAccessor daObj = new DataAccessor();

            List<DeviceTypeDO> deviceTypes = daObj.LoadQuery<DeviceTypeDO>(MergeOption.OverwriteChanges).ToList();

            // The capacity is preset to the row count because each device type yields exactly one
            // element.
            List<DataElement> models = new List<DataElement>(deviceTypes.Count);
            foreach (DeviceTypeDO deviceType in deviceTypes)
            {
                models.Add(new DataElement() { ID = deviceType.ID.ToString(), Label = deviceType.Description });
            }
            return models.ToArray();
        }

        private DataElement[] _GetAlerts()
        {
            DataAccessor daObj = new DataAccessor();

            IQueryable<DMAlertDO> queryObj = daObj.LoadQuery<DMAlertDO>(MergeOption.OverwriteChanges);
            // The filter is part of the query, so only alerts whose Type is exactly "Device" are
            // fetched and alerts of other types are never offered.
            List<DMAlertDO> alerts = queryObj.Where(c => c.Type == "Device").ToList<DMAlertDO>();

            List<DataElement> selalerts = new List<DataElement>(alerts.Count);
            foreach (DMAlertDO alert in alerts)
            {
                selalerts.Add(new DataElement()
                {
                    ID = alert.ID.ToString(),
                    Label = alert.Description
                });
            }
            return selalerts.ToArray();
        }

        private List<DeviceAlertSubscription> _GetDeviceAlertSubscriptions()
        {
            DataAccessor daObj = new DataAccessor();

            // Ordering by device type ID keeps each type's pairs together; for example, rows (type
            // 2, alert 7) and (type 1, alert 5) come back with type 1 first.
            List<DMAlertByDeviceTypeDO> deviceAlerts = daObj.LoadQuery<DMAlertByDeviceTypeDO>(MergeOption.OverwriteChanges)
                .OrderBy(c => c.DeviceType.ID).ToList();
            List<DeviceAlertSubscription> subscriptions = new List<DeviceAlertSubscription>();
            // When there are no rows, the method returns an empty list, not null.
            if (deviceAlerts != null && deviceAlerts.Count > 0)
            {
                foreach (DMAlertByDeviceTypeDO alert in deviceAlerts)
                {
                    DeviceAlertSubscription subscribe = new DeviceAlertSubscription();
                    // Each row yields one subscription that holds the alert and device type IDs as
                    // strings. These match the string IDs produced by the other two loaders.
                    subscribe.AlertPKID = alert.DMAlert.ID.ToString();
                    subscribe.DeviceTypePKID = alert.DeviceType.ID.ToString();
                    subscriptions.Add(subscribe);
                }
            }
            return subscriptions;
        }
    }
}
