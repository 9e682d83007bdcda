using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Remark: This class is not supported by cslascriptgen. Hand maintain this class until cslascriptgen supports this type.
    /// </summary>
    public class DeviceAlertDDO : BaseDO
    {
        #region Constructors...

        #endregion Constructors...

        /// <summary>
        /// Properties are virtual so that derived or mapping types can override them.
        /// </summary>
        public virtual string DeviceModelName { get; set; }

        public virtual string SerialID { get; set; }

        public virtual string LocationName { get; set; }

        public virtual string AlertName { get; set; }

        public virtual string Detail { get; set; }

        public virtual string Action { get; set; }

        public virtual DateTime StartDate { get; set; }
        /// <summary>
        /// Nullable, so an alert may have no location.
        /// </summary>
        public virtual long? LocationPKID { get; set; }
        public virtual long DevicePKID { get; set; }
        public virtual long AlertPKID { get; set; }
        public virtual string DeviceName { get; set; }

        public virtual string AlertDescription { get; set; }
    }
}
