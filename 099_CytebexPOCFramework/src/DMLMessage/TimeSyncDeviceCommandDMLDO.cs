using System;

namespace Cytebex.POC.Framework.DMLMessage
{
    /// <summary>
    /// Command is fixed to SetDeviceTime and has no setter, so this message can only mean a time
    /// change.
    /// </summary>
    public class TimeSyncDeviceCommandDMLDO : BaseISMessageDO
    {
        /// <summary>
        /// Read-only: serializers that need a setter will skip this value.
        /// </summary>
        public DeviceCommands Command
        {
            get { return DeviceCommands.SetDeviceTime; }
        }

        /// <summary>
        /// Device time
        /// EVN-2: Date/Time
        /// </summary> 
        public DateTime Time { set; get; }


        /// <summary>
        /// Device clock accuracy
        /// EVN.6.2: Component 2
        /// </summary>
        public float? Accuracy { get; set; }

        /// <summary>
        /// Current time zone
        /// EVN.6.1
        /// </summary>
        public string TimeZoneOffset { get; set; }

        /// <summary>
        /// current timezone name
        /// EVN-6.2
        /// </summary>
        public String TimeZoneLabel { get; set; }

        /// <summary>
        /// 
        /// EVN.5.1
        /// </summary>
        public Nullable<DateTime> NewTimeZoneTime { get; set; }
       
        /// <summary>
        /// 
        /// EVN.5.2
        /// </summary>
        public string NewTimeZoneOffset { get; set; }

        /// <summary>
        /// 
        /// EVN.5.3
        /// </summary>
        public string NewTimeZoneLabel { get; set; }
    }
}
