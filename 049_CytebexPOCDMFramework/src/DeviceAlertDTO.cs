using System;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Device Alert data transfer object.
    /// </summary>
    public class DeviceAlertDTO
    {
        /// <summary>
        /// The alert key for reference
        /// </summary>
        public String ID { get; set; }
        /// <summary>
        /// The alert code.
        /// </summary>
        public String AlertName { get; set; }

        /// <summary>
        /// The alert description.
        /// </summary>
        public String AlertDescription { get; set; }
        /// <summary>
        /// The detail information about the alert.
        /// </summary>
        public String Detail { get; set; }
        /// <summary>
        /// Ihe comment of the alert
        /// </summary>
        public String Comment { get; set; }

        /// <summary>
        /// The alert create time.
        /// </summary>
        public String CreateTime { get; set; }
    }
}
