/*
 * Carries device models, alerts and the subscriptions linking them. Each subscription pairs a
 * device type key with an alert key, both as strings.
 */
using System.Collections.Generic;

using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SystemConfigServerUIService
{
    public class DeviceAlertSubscriptionDTO
    {
        public DataElement[] DeviceModels { get; set; }
        public DataElement[] Alerts { get; set; }
        public List<DeviceAlertSubscription> Subscriptions { get; set; }

    }

    public class DeviceAlertSubscription
    {
        public string DeviceTypePKID { get; set; }
        public string AlertPKID { get; set; }
    }

}
