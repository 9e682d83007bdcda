/*
 * Describes one named device state: its data type stored as an assembly-qualified type name, owner
 * list, default value, persistence level and whether changes notify or show in a state monitor.
 * The full constructor fills in defaults and extends the owner string; the parameterless one
 * leaves every property unset. StateChangedEventArgs reads DateType back through Type.GetType to
 * show enum values by name.
 */
using System;
using System.Resources;


namespace Cytebex.POC.Framework
{
    [Serializable()]
    public class DeviceStateDef
    {
        #region Constructor
        /// <summary>
        /// Leaves every property at its default (null strings, Volatility at the enum's zero value,
        /// both flags false); unlike the full constructor, it applies none of the default values.
        /// </summary>
        public DeviceStateDef()
        { }

        public DeviceStateDef(string name, Type dataType, string owner = null, 
            PersistenceLevel volatility = PersistenceLevel.Database,
            object defaultValue = null,
            Boolean notifyChange = true,
            Boolean showInStateMonitor = true)
        {
            this.Name = name;
            // A null dataType is stored as object's assembly-qualified name, so DateType is never
            // null after this constructor.
            this.DateType = (dataType==null?typeof(object).AssemblyQualifiedName:dataType.AssemblyQualifiedName);
            this.Owner = owner;
            this.DefaultValue = defaultValue;
            // An enum type with no default gets the boxed int 0 rather than an enum value, so
            // DefaultValue's runtime type is int.
            if (defaultValue == null && dataType != null && dataType.IsEnum == true)
                this.DefaultValue = (int)0;
            this.Volatility = volatility;
            this.NotifyChange = notifyChange;
            if (String.IsNullOrEmpty(owner) == false)
            {
                // Only a non-empty owner is extended. Example: owner "Pump" becomes
                // "Pump,DeviceStateMonitor, UICommunicatorTestBench"; a null or empty owner stays
                // as given.
                this.Owner = this.Owner + ",DeviceStateMonitor, UICommunicatorTestBench";
            }
            this.ShowInStateMonitor = showInStateMonitor;
        }
        #endregion Constructor

        #region Public Properities
        public String Name { get; set; }

        public String DateType { get; set; }

        public String Owner { get; set; }

        public object DefaultValue { get; set; }

        public PersistenceLevel Volatility { get; set; }

        public Boolean NotifyChange { get; set; }

        public Boolean ShowInStateMonitor { get; set; }

        #endregion Public Properities
    }
}
