using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.DeviceServerUIService
{
    /// <summary>
    /// The tabs of the device detail panel. Every device model shows the same tabs, with the
    /// labels of DeviceConstants; the Device tab opens first.
    /// </summary>
    public class DeviceDetailTabConfig
    {
        public static List<DeviceDetailTabDTO> LookupDeviceDetailsTabByDeviceModelType(string deviceModelType)
        {
            return new List<DeviceDetailTabDTO>
            {
                _Tab("Device", DeviceConstants.DeviceTab_Label, 1, true),
                _Tab("Alert", DeviceConstants.AlertTab_Label, 2, false),
                _Tab("AlertHistory", DeviceConstants.AlertHistoryTab_Label, 3, false),
                _Tab("Miscellaneous", DeviceConstants.MiscellaneousTab_Label, 4, false),
                _Tab("Profile", DeviceConstants.ProfileTab_Label, 5, false),
                _Tab("Events", DeviceConstants.EventsTab_Label, 6, false),
                _Tab("AuditTrail", DeviceConstants.AuditTrailTab_Label, 7, false),
                _Tab("Comments", DeviceConstants.CommentsTab_Label, 8, false)
            };
        }

        private static DeviceDetailTabDTO _Tab(string id, string label, int order, bool isDefault)
        {
            return new DeviceDetailTabDTO { TabID = id, Label = label, Order = order, IsDefault = isDefault };
        }
    }

    /// <summary>
    /// DeviceDO.ReportingType: 0 is Physical, anything else Logical (as DeviceUserInputFieldsDTO
    /// reads it).
    /// </summary>
    public enum ReportingTypes
    {
        Physical = 0,
        Logical = 1
    }
}
