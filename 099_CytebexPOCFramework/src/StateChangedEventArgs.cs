/*
 * Carries one device state change event: who set it, the DeviceStateDef that changed, and the old
 * and new values. ToString formats these for display. When the state's stored type name resolves
 * to an enum that defines a value, it prints the enum member name instead of the raw number. Any
 * failure during that lookup falls back to the raw value.
 */
using System;


namespace Cytebex.POC.Framework
{
    [Serializable()]
    public class StateChangedEventArgs: EventArgs
    {
        #region Public Properties
        /// <summary>
        /// The full constructor sets this to an empty string; the parameterless one leaves it null.
        /// </summary>
        public String Setter { get; set; }
        public DeviceStateDef State { get; set; }
        public object OldValue { get; set; }
        public object NewValue { get; set; }

        #endregion Public Properties

        #region Constructor
        public StateChangedEventArgs()
        {
        }

        public StateChangedEventArgs(DeviceStateDef state, object oldValue, object newValue)
        {
            this.Setter = "";
            this.State = state; 
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }
        #endregion
        #region implement ToString
        /// <summary>
        /// Returns an empty string when State is null. Otherwise it builds "State Name = X Old
        /// Value  = a New Value  = b " with a trailing space, showing null values as empty text.
        /// </summary>
        public override string ToString()
        {
            string str = string.Empty;            
            if (this.State != null)
            {                
                // Null becomes an empty string so the later ToString call cannot fail.
                object oldValue = this.OldValue == null ? string.Empty : this.OldValue;                
                // Type.GetType returns null when the name cannot be loaded, and Enum.IsDefined
                // throws for a null type, a non-enum type, a null value or a value of the wrong
                // kind. Each of those lands in the catch, which keeps the raw value.
                try
                {
                    // Example: if DateType names an enum that defines 0 and OldValue is the int 0,
                    // oldValue becomes that enum member, so its name is printed instead of 0.
                    if (Enum.IsDefined(Type.GetType(this.State.DateType), this.OldValue) == true)
                    {
                        oldValue = Enum.ToObject(Type.GetType(this.State.DateType), this.OldValue);
                    }
                }
                catch
                {
                    oldValue = this.OldValue == null ? string.Empty : this.OldValue;
                }                                
                object newValue = this.NewValue == null ? string.Empty : this.NewValue;                
                try
                {
                    // Same resolution as for the old value, applied independently, so one value
                    // can print as an enum name while the other prints raw.
                    if (Enum.IsDefined(Type.GetType(this.State.DateType), this.NewValue) == true)
                    {
                        newValue = Enum.ToObject(Type.GetType(this.State.DateType), this.NewValue);
                    }
                }
                catch
                {
                    newValue = this.NewValue == null ? string.Empty : this.NewValue;
                }
                str = "State Name = " + this.State.Name +
                " Old Value  = " + oldValue.ToString() +
                " New Value  = " + newValue.ToString() + " ";
            }
            return (str);
        }
        #endregion
    }
}
