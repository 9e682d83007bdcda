/*
 * Holds one handheld's name, port, MAC address, serial number, creation time and state flags as
 * plain auto-properties. Each property stores exactly what it is given, including null, and
 * nothing here keeps the change flags consistent with IsConnected or with each other.
 */
using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Connection and change-tracking state for one handheld. The Is*Changed flags are nullable, so
    /// null means "not recorded", not false.
    /// </summary>
    public class HandheldDeviceDO : BaseDO
    {
       
        public virtual string HandheldName
        {
            get;
            set;
        }

        public virtual string ConnectedPort
        {
            get;
            set;
        }

        /// <summary>
        /// IsConnected and ConnectedPort are set independently, so a port can be present while
        /// IsConnected is false or null.
        /// </summary>
        public virtual Nullable<bool> IsConnected
        {
            get;
            set;
        }

        public virtual Nullable<bool> IsConfigChanged
        {
            get;
            set;
        }

        public virtual Nullable<bool> IsOperatorChanged
        {
            get;
            set;
        }

        public virtual Nullable<bool> IsPatientChanged
        {
            get;
            set;
        }

        public virtual Nullable<bool> IsPanelChanged
        {
            get;
            set;
        }

        /// <summary>
        /// CreateTime stays null until something assigns it.
        /// </summary>
        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }

        public virtual Nullable<bool> IsCartridgeChanged
        {
            get;
            set;
        }

        public virtual string MacAddress
        {
            get;
            set;
        }

        public virtual string SerialNum
        {
            get;
            set;
        }
    }
}
