using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace Cytebex.POC.DM.iStatDEConnectivity.localhost {
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetNumAllTestRecordsCompletedEventHandler(object sender, GetNumAllTestRecordsCompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="GetNumAllTestRecordsCompletedEventArgs.#ctor(System.Object[],System.Exception,System.Boo" +
        "l,System.Object)")]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetNumAllTestRecordsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GetNumAllTestRecordsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetNumUnsentTestRecordsCompletedEventHandler(object sender, GetNumUnsentTestRecordsCompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="GetNumUnsentTestRecordsCompletedEventArgs.#ctor(System.Object[],System.Exceptio" +
        "n,System.Boolean,System.Object)")]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetNumUnsentTestRecordsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GetNumUnsentTestRecordsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetNumPendingTestRecordsCompletedEventHandler(object sender, GetNumPendingTestRecordsCompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="GetNumPendingTestRecordsCompletedEventArgs.#ctor(System.Object[],System.Exceptio" +
        "n,System.Boolean,System.Object)")]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetNumPendingTestRecordsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GetNumPendingTestRecordsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SetTestRecordsAckCompletedEventHandler(object sender, SetTestRecordsAckCompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="SetTestRecordsAckCompletedEventArgs.#ctor(System.Object[],System.Exception,System" +
        ".Boolean,System.Object)")]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class SetTestRecordsAckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SetTestRecordsAckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SetTestRecordsUnsentCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SetTestRecordUnsentCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SetTestRecordDateRangeUnsentCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SetPendingTestRecordsUnsentCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SetLocationsInstrumentsCompletedEventHandler(object sender, SetLocationsInstrumentsCompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="SetLocationsInstrumentsCompletedEventArgs.#ctor(System.Object[],System.Exception," +
        "System.Boolean,System.Object)")]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class SetLocationsInstrumentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SetLocationsInstrumentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SetLocationsInstruments1CompletedEventHandler(object sender, SetLocationsInstruments1CompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="SetLocationsInstruments1CompletedEventArgs.#ctor(System.Object[],System.Exception" +
        ",System.Boolean,System.Object)")]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class SetLocationsInstruments1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SetLocationsInstruments1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetLocationsInstrumentsCompletedEventHandler(object sender, GetLocationsInstrumentsCompletedEventArgs e);
    
    [ExcludeFromCodeCoverageAttribute()]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class SetOperatorsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SetOperatorsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SetOperatorsCompletedEventHandler(object sender, SetOperatorsCompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="SetOperators1CompletedEventArgs.#ctor(System.Object[],System.Exception,System.Bo" +
        "olean,System.Object)")]
    [ExcludeFromCodeCoverageAttribute()]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class SetOperators1CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [ExcludeFromCodeCoverageAttribute()]
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SetOperators1CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [ExcludeFromCodeCoverageAttribute()]
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SetOperators1CompletedEventHandler(object sender, SetOperators1CompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetOperatorsCompletedEventHandler(object sender, GetOperatorsCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SetPatientsAllCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void SetPatientsOneCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetPatientsCompletedEventHandler(object sender, GetPatientsCompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="GetPatientsCompletedEventArgs.#ctor(System.Object[],System.Exception,System.Boo" +
        "l,System.Object)")]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetPatientsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GetPatientsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public PatientList Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((PatientList)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetTestRecordCompletedEventHandler(object sender, GetTestRecordCompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="GetTestRecordCompletedEventArgs.#ctor(System.Object[],System.Exception,System.B" +
        "oolean,System.Object)")]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetTestRecordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GetTestRecordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetXUnsentTestRecordsCompletedEventHandler(object sender, GetXUnsentTestRecordsCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetTestMethodsCompletedEventHandler(object sender, GetTestMethodsCompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="GetTestMethodsCompletedEventArgs.#ctor(System.Object[],System.Exception,System.Bo" +
        "olean,System.Object)")]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetTestMethodsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GetTestMethodsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetTestTypesCompletedEventHandler(object sender, GetTestTypesCompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="GetTestTypesCompletedEventArgs.#ctor(System.Object[],System.Exception,System.Bo" +
        "olean,System.Object)")]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetTestTypesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GetTestTypesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetTestPanelsCompletedEventHandler(object sender, GetTestPanelsCompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="GetTestPanelsCompletedEventArgs.#ctor(System.Object[],System.Exception,System.B" +
        "oolean,System.Object)")]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetTestPanelsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GetTestPanelsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetExtraDataItemsCompletedEventHandler(object sender, GetExtraDataItemsCompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="GetExtraDataItemsCompletedEventArgs.#ctor(System.Object[],System.Exception,System.B" +
        "oolean,System.Object)")]
    [ExcludeFromCodeCoverageAttribute()]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetExtraDataItemsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [ExcludeFromCodeCoverageAttribute()]
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GetExtraDataItemsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [ExcludeFromCodeCoverageAttribute()]
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetAnalyteItemsCompletedEventHandler(object sender, GetAnalyteItemsCompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="GetAnalyteItemsCompletedEventArgs.#ctor(System.Object[],System.Exception,System.B" +
        "oolean,System.Object)")]
    [ExcludeFromCodeCoverageAttribute()]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetAnalyteItemsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GetAnalyteItemsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetDeVersionCompletedEventHandler(object sender, GetDeVersionCompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="GetDeVersionCompletedEventArgs.#ctor(System.Object[],System.Exception,System.Bo" +
        "olean,System.Object)")]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetDeVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GetDeVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void UninitializeCompletedEventHandler(object sender, UninitializeCompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="UninitializeCompletedEventArgs.#ctor(System.Object[],System.Exception,System.Boolea" +
        "n,System.Object)")]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class UninitializeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UninitializeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetInstDownloadInfoCompletedEventHandler(object sender, GetInstDownloadInfoCompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="GetInstDownloadInfoCompletedEventArgs.#ctor(System.Object[],System.Exception,S" +
        "ystem.Boolean,System.Object)")]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetInstDownloadInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GetInstDownloadInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DataSet)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void TestDbExceptionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void TestExceptionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    public delegate void GetConfigurationSettingsCompletedEventHandler(object sender, GetConfigurationSettingsCompletedEventArgs e);
    
    /// <remarks/>
    [SuppressMessageAttribute("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="2")]
    [SuppressMessageAttribute("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", MessageId="GetConfigurationSettingsCompletedEventArgs.#ctor(System.Object[],System.Exceptio" +
        "n,System.Boolean,System.Object)")]
    [ExcludeFromCodeCoverageAttribute()]
    [GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public partial class GetConfigurationSettingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        [SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GetConfigurationSettingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        [SuppressMessageAttribute("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public ConfigurationSettingsDE Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ConfigurationSettingsDE)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
