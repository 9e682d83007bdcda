/*
 * Reports the outcome of a location update: the location ID, plus one entry per device model
 * saying whether its initial or recert profile changed.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.Framework
{
    public class LocationUpdateResultDDO
    {
        public long LocationId { get; set; }

        public IList<LocOCMProfileUpdateDDO> DMProfileUpdates { get; set; }

        public LocationUpdateResultDDO()
        {
            // The list starts empty, so callers can add entries without first creating it.
            this.DMProfileUpdates = new List<LocOCMProfileUpdateDDO>();
        }
    }

    public class LocOCMProfileUpdateDDO
    {
        public long DeviceModelId { get; set; }

        public bool InitProfileChanged { get; set; }

        public bool RecertProfileChanged { get; set; }

        public LocOCMProfileUpdateDDO()
        {

        }
    }
}
