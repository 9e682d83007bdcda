/*
 * Proxy types for the DMI web service. Three completed-event argument classes hold the raw result
 * array of an asynchronous call and expose typed, checked access to its entries.
 * ConfigurationSettingsDE and SettingDE are plain XML-serializable holders for the service's
 * name/value configuration settings.
 */
namespace Cytebex.POC.DM.iStatDEConnectivity.localhost {
    // Event args of the DMI calls that hand back a DataSet through an out parameter; results[0]
    // is the call's return value and results[1] the out DataSet, as the proxy's Invoke returns them.

    public partial class GetXUnsentTestRecordsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// The array the proxy passes to the constructor; the properties cast its entries and keep
        /// no copy.
        /// </summary>
        private object[] results;
        
        internal GetXUnsentTestRecordsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                // AsyncCompletedEventArgs throws InvalidOperationException here if the call was
                // cancelled, or TargetInvocationException wrapping Error if it failed, so a result
                // is never read from a failed call.
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public System.Data.DataSet atTestRecords {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[1]));
            }
        }
    }
    
    public partial class GetOperatorsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetOperatorsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// Only the DataSet at index 1 is exposed; this class has no property for the return value
        /// at index 0.
        /// </summary>
        public System.Data.DataSet atOperatorData {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[1]));
            }
        }
    }
    
    public partial class GetLocationsInstrumentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetLocationsInstrumentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// As in GetOperators, only the out DataSet is exposed, and it is cast at index 1.
        /// </summary>
        public System.Data.DataSet atInstLocData {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[1]));
            }
        }
    }
    
    /// <remarks>The DMI's configuration settings: a list of name/value pairs.</remarks>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="i-STATDMI")]
    public partial class ConfigurationSettingsDE {
        
        private SettingDE[] settingsDEField;
        
        public SettingDE[] SettingsDE {
            get {
                return this.settingsDEField;
            }
            set {
                this.settingsDEField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="i-STATDMI")]
    public partial class SettingDE {
        
        private string settingNameField;
        
        private string valueField;
        
        /// <summary>
        /// The setting's key; each SettingDE pairs one name with one string Value.
        /// </summary>
        public string SettingName {
            get {
                return this.settingNameField;
            }
            set {
                this.settingNameField = value;
            }
        }
        
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
