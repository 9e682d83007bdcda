using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.BulldogPOCT1Connectors.POCT1Messages
{
    /// <summary>
    /// Informs POCT1Services that the device has changed status, normally because of diagnostic status
    /// </summary>
    public class DeviceStatusChangeISMessageDO : BaseISMessageDO
    {
        /// <summary>
        /// Gets or sets the StatusUpdateTime - the time on system taken when make a device notification
        /// </summary>
        public DateTime StatusUpdateTime
        {
            // DateTime is a value type, so an unset StatusUpdateTime reads as DateTime.MinValue
            // rather than null; consumers cannot tell a missing time from that value.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the device condition.
        /// </summary>
        public DeviceCondition Status
        {
            // Unset Status holds the enum's zero value.
            get;
            set;
        }
    }
}
