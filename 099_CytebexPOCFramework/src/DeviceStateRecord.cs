/*
 * Holds one state change as a name with old and new values, each paired with a timestamp. The
 * constructor sets only the name and values, so both timestamps keep default(DateTimeOffset) until
 * a caller assigns them.
 */
using System;
using System.Resources;


namespace Cytebex.POC.Framework
{
    public class DeviceStateRecord
    {
        public DeviceStateRecord()
        { }

        public DeviceStateRecord(string name, object oldValue, object newValue)
        {
            this.Name = name;
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public string Name
        {
            get;
            set;
        }

        public object OldValue
        {
            get;
            set;
        }

        /// <summary>
        /// Not set by either constructor; callers must assign it or it reads as
        /// default(DateTimeOffset).
        /// </summary>
        public DateTimeOffset OldValueDateTime
        {
            get;
            set;
        }

        public object NewValue
        {
            get;
            set;
        }

        public DateTimeOffset NewValueDateTime
        {
            get;
            set;
        }
    }   
}
