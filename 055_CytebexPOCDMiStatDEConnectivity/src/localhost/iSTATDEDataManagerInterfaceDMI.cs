namespace Cytebex.POC.DM.iStatDEConnectivity.localhost {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.Data;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    [System.Web.Services.WebServiceBindingAttribute(Name="i-STAT/DE Data Manager Interface (DMI)Soap", Namespace="i-STATDMI")]
    public class iSTATDEDataManagerInterfaceDMI : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetNumAllTestRecordsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNumUnsentTestRecordsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetXUnsentTestRecordsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNumPendingTestRecordsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetTestRecordsAckOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetTestRecordsUnsentOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetTestRecordUnsentOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetTestRecordDateRangeUnsentOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetPendingTestRecordsUnsentOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetLocationsInstrumentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetLocationsInstruments1OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLocationsInstrumentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetOperatorsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetOperators1OperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOperatorsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetPatientsAllOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetPatientsOneOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPatientsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTestRecordOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTestMethodsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTestTypesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTestPanelsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExtraDataItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAnalyteItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInstDownloadInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestExceptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestDbExceptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetConfigurationSettingsOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public iSTATDEDataManagerInterfaceDMI(string iStatDEWebServiceURL)
        {
                this.Url = iStatDEWebServiceURL;
            if ((this.IsLocalFileSystemWebService(this.Url) == true))
            {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false)))
                {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event GetNumAllTestRecordsCompletedEventHandler GetNumAllTestRecordsCompleted;

        /// <remarks/>
        public event GetNumUnsentTestRecordsCompletedEventHandler GetNumUnsentTestRecordsCompleted;

        /// <remarks/>
        public event GetXUnsentTestRecordsCompletedEventHandler GetXUnsentTestRecordsCompleted;

        /// <remarks/>
        public event GetNumPendingTestRecordsCompletedEventHandler GetNumPendingTestRecordsCompleted;

        /// <remarks/>
        public event SetTestRecordsAckCompletedEventHandler SetTestRecordsAckCompleted;

        /// <remarks/>
        public event SetTestRecordsUnsentCompletedEventHandler SetTestRecordsUnsentCompleted;

        /// <remarks/>
        public event SetTestRecordUnsentCompletedEventHandler SetTestRecordUnsentCompleted;

        /// <remarks/>
        public event SetTestRecordDateRangeUnsentCompletedEventHandler SetTestRecordDateRangeUnsentCompleted;

        /// <remarks/>
        public event SetPendingTestRecordsUnsentCompletedEventHandler SetPendingTestRecordsUnsentCompleted;

        /// <remarks/>
        public event SetLocationsInstrumentsCompletedEventHandler SetLocationsInstrumentsCompleted;

        /// <remarks/>
        public event SetLocationsInstruments1CompletedEventHandler SetLocationsInstruments1Completed;

        /// <remarks/>
        public event GetLocationsInstrumentsCompletedEventHandler GetLocationsInstrumentsCompleted;

        /// <remarks/>
        public event SetOperatorsCompletedEventHandler SetOperatorsCompleted;

        /// <remarks/>
        public event SetOperators1CompletedEventHandler SetOperators1Completed;

        /// <remarks/>
        public event GetOperatorsCompletedEventHandler GetOperatorsCompleted;

        /// <remarks/>
        public event SetPatientsAllCompletedEventHandler SetPatientsAllCompleted;

        /// <remarks/>
        public event SetPatientsOneCompletedEventHandler SetPatientsOneCompleted;

        /// <remarks/>
        public event GetPatientsCompletedEventHandler GetPatientsCompleted;

        /// <remarks/>
        public event GetTestRecordCompletedEventHandler GetTestRecordCompleted;

        /// <remarks/>
        public event GetTestMethodsCompletedEventHandler GetTestMethodsCompleted;

        /// <remarks/>
        public event GetTestTypesCompletedEventHandler GetTestTypesCompleted;

        /// <remarks/>
        public event GetTestPanelsCompletedEventHandler GetTestPanelsCompleted;

        /// <remarks/>
        public event GetExtraDataItemsCompletedEventHandler GetExtraDataItemsCompleted;

        /// <remarks/>
        public event GetAnalyteItemsCompletedEventHandler GetAnalyteItemsCompleted;

        /// <remarks/>
        public event GetDeVersionCompletedEventHandler GetDeVersionCompleted;

        /// <remarks/>
        public event UninitializeCompletedEventHandler UninitializeCompleted;

        /// <remarks/>
        public event GetInstDownloadInfoCompletedEventHandler GetInstDownloadInfoCompleted;

        /// <remarks/>
        public event TestExceptionCompletedEventHandler TestExceptionCompleted;

        /// <remarks/>
        public event TestDbExceptionCompletedEventHandler TestDbExceptionCompleted;

        /// <remarks/>
        public event GetConfigurationSettingsCompletedEventHandler GetConfigurationSettingsCompleted;
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/GetNumAllTestRecords", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumAllTestRecords() {
            object[] results = this.Invoke("GetNumAllTestRecords", new object[0]);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetNumAllTestRecordsAsync() {
            this.GetNumAllTestRecordsAsync(null);
        }
        
        /// <remarks/>
        public void GetNumAllTestRecordsAsync(object userState) {
            if ((this.GetNumAllTestRecordsOperationCompleted == null)) {
                this.GetNumAllTestRecordsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumAllTestRecordsOperationCompleted);
            }
            this.InvokeAsync("GetNumAllTestRecords", new object[0], this.GetNumAllTestRecordsOperationCompleted, userState);
        }
        
        private void OnGetNumAllTestRecordsOperationCompleted(object arg) {
            if ((this.GetNumAllTestRecordsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumAllTestRecordsCompleted(this, new GetNumAllTestRecordsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/GetNumUnsentTestRecords", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumUnsentTestRecords() {
            object[] results = this.Invoke("GetNumUnsentTestRecords", new object[0]);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetNumUnsentTestRecordsAsync() {
            this.GetNumUnsentTestRecordsAsync(null);
        }
        
        /// <remarks/>
        public void GetNumUnsentTestRecordsAsync(object userState) {
            if ((this.GetNumUnsentTestRecordsOperationCompleted == null)) {
                this.GetNumUnsentTestRecordsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumUnsentTestRecordsOperationCompleted);
            }
            this.InvokeAsync("GetNumUnsentTestRecords", new object[0], this.GetNumUnsentTestRecordsOperationCompleted, userState);
        }
        
        private void OnGetNumUnsentTestRecordsOperationCompleted(object arg) {
            if ((this.GetNumUnsentTestRecordsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumUnsentTestRecordsCompleted(this, new GetNumUnsentTestRecordsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/GetXUnsentTestRecords", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetXUnsentTestRecords(int aiNumTestRecords, out System.Data.DataSet atTestRecords) {
            object[] results = this.Invoke("GetXUnsentTestRecords", new object[] {
                        aiNumTestRecords});
            atTestRecords = ((System.Data.DataSet)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetXUnsentTestRecordsAsync(int aiNumTestRecords) {
            this.GetXUnsentTestRecordsAsync(aiNumTestRecords, null);
        }
        
        /// <remarks/>
        public void GetXUnsentTestRecordsAsync(int aiNumTestRecords, object userState) {
            if ((this.GetXUnsentTestRecordsOperationCompleted == null)) {
                this.GetXUnsentTestRecordsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetXUnsentTestRecordsOperationCompleted);
            }
            this.InvokeAsync("GetXUnsentTestRecords", new object[] {
                        aiNumTestRecords}, this.GetXUnsentTestRecordsOperationCompleted, userState);
        }
        
        private void OnGetXUnsentTestRecordsOperationCompleted(object arg) {
            if ((this.GetXUnsentTestRecordsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetXUnsentTestRecordsCompleted(this, new GetXUnsentTestRecordsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/GetNumPendingTestRecords", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumPendingTestRecords() {
            object[] results = this.Invoke("GetNumPendingTestRecords", new object[0]);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetNumPendingTestRecordsAsync() {
            this.GetNumPendingTestRecordsAsync(null);
        }
        
        /// <remarks/>
        public void GetNumPendingTestRecordsAsync(object userState) {
            if ((this.GetNumPendingTestRecordsOperationCompleted == null)) {
                this.GetNumPendingTestRecordsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumPendingTestRecordsOperationCompleted);
            }
            this.InvokeAsync("GetNumPendingTestRecords", new object[0], this.GetNumPendingTestRecordsOperationCompleted, userState);
        }
        
        private void OnGetNumPendingTestRecordsOperationCompleted(object arg) {
            if ((this.GetNumPendingTestRecordsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumPendingTestRecordsCompleted(this, new GetNumPendingTestRecordsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/SetTestRecordsAck", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SetTestRecordsAck(System.Data.DataSet atTestRecordsAck) {
            object[] results = this.Invoke("SetTestRecordsAck", new object[] {
                        atTestRecordsAck});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SetTestRecordsAckAsync(System.Data.DataSet atTestRecordsAck) {
            this.SetTestRecordsAckAsync(atTestRecordsAck, null);
        }
        
        /// <remarks/>
        public void SetTestRecordsAckAsync(System.Data.DataSet atTestRecordsAck, object userState) {
            if ((this.SetTestRecordsAckOperationCompleted == null)) {
                this.SetTestRecordsAckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetTestRecordsAckOperationCompleted);
            }
            this.InvokeAsync("SetTestRecordsAck", new object[] {
                        atTestRecordsAck}, this.SetTestRecordsAckOperationCompleted, userState);
        }
        
        private void OnSetTestRecordsAckOperationCompleted(object arg) {
            if ((this.SetTestRecordsAckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetTestRecordsAckCompleted(this, new SetTestRecordsAckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/SetTestRecordsUnsent", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetTestRecordsUnsent() {
            this.Invoke("SetTestRecordsUnsent", new object[0]);
        }
        
        /// <remarks/>
        public void SetTestRecordsUnsentAsync() {
            this.SetTestRecordsUnsentAsync(null);
        }
        
        /// <remarks/>
        public void SetTestRecordsUnsentAsync(object userState) {
            if ((this.SetTestRecordsUnsentOperationCompleted == null)) {
                this.SetTestRecordsUnsentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetTestRecordsUnsentOperationCompleted);
            }
            this.InvokeAsync("SetTestRecordsUnsent", new object[0], this.SetTestRecordsUnsentOperationCompleted, userState);
        }
        
        private void OnSetTestRecordsUnsentOperationCompleted(object arg) {
            if ((this.SetTestRecordsUnsentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetTestRecordsUnsentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/SetTestRecordUnsent", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetTestRecordUnsent(string asTestRecordID) {
            this.Invoke("SetTestRecordUnsent", new object[] {
                        asTestRecordID});
        }
        
        /// <remarks/>
        public void SetTestRecordUnsentAsync(string asTestRecordID) {
            this.SetTestRecordUnsentAsync(asTestRecordID, null);
        }
        
        /// <remarks/>
        public void SetTestRecordUnsentAsync(string asTestRecordID, object userState) {
            if ((this.SetTestRecordUnsentOperationCompleted == null)) {
                this.SetTestRecordUnsentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetTestRecordUnsentOperationCompleted);
            }
            this.InvokeAsync("SetTestRecordUnsent", new object[] {
                        asTestRecordID}, this.SetTestRecordUnsentOperationCompleted, userState);
        }
        
        private void OnSetTestRecordUnsentOperationCompleted(object arg) {
            if ((this.SetTestRecordUnsentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetTestRecordUnsentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/SetTestRecordDateRangeUnsent", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetTestRecordDateRangeUnsent(System.DateTime startDateTime, System.DateTime endDateTime) {
            this.Invoke("SetTestRecordDateRangeUnsent", new object[] {
                        startDateTime,
                        endDateTime});
        }
        
        /// <remarks/>
        public void SetTestRecordDateRangeUnsentAsync(System.DateTime startDateTime, System.DateTime endDateTime) {
            this.SetTestRecordDateRangeUnsentAsync(startDateTime, endDateTime, null);
        }
        
        /// <remarks/>
        public void SetTestRecordDateRangeUnsentAsync(System.DateTime startDateTime, System.DateTime endDateTime, object userState) {
            if ((this.SetTestRecordDateRangeUnsentOperationCompleted == null)) {
                this.SetTestRecordDateRangeUnsentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetTestRecordDateRangeUnsentOperationCompleted);
            }
            this.InvokeAsync("SetTestRecordDateRangeUnsent", new object[] {
                        startDateTime,
                        endDateTime}, this.SetTestRecordDateRangeUnsentOperationCompleted, userState);
        }
        
        private void OnSetTestRecordDateRangeUnsentOperationCompleted(object arg) {
            if ((this.SetTestRecordDateRangeUnsentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetTestRecordDateRangeUnsentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/SetPendingTestRecordsUnsent", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetPendingTestRecordsUnsent() {
            this.Invoke("SetPendingTestRecordsUnsent", new object[0]);
        }
        
        /// <remarks/>
        public void SetPendingTestRecordsUnsentAsync() {
            this.SetPendingTestRecordsUnsentAsync(null);
        }
        
        /// <remarks/>
        public void SetPendingTestRecordsUnsentAsync(object userState) {
            if ((this.SetPendingTestRecordsUnsentOperationCompleted == null)) {
                this.SetPendingTestRecordsUnsentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetPendingTestRecordsUnsentOperationCompleted);
            }
            this.InvokeAsync("SetPendingTestRecordsUnsent", new object[0], this.SetPendingTestRecordsUnsentOperationCompleted, userState);
        }
        
        private void OnSetPendingTestRecordsUnsentOperationCompleted(object arg) {
            if ((this.SetPendingTestRecordsUnsentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetPendingTestRecordsUnsentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/SetLocationsInstrumentsAll", RequestElementName="SetLocationsInstrumentsAll", RequestNamespace="i-STATDMI", ResponseElementName="SetLocationsInstrumentsAllResponse", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("SetLocationsInstrumentsAllResult")]
        public int SetLocationsInstruments(System.Data.DataSet atLocationInstrumentData) {
            object[] results = this.Invoke("SetLocationsInstruments", new object[] {
                        atLocationInstrumentData});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SetLocationsInstrumentsAsync(System.Data.DataSet atLocationInstrumentData) {
            this.SetLocationsInstrumentsAsync(atLocationInstrumentData, null);
        }
        
        /// <remarks/>
        public void SetLocationsInstrumentsAsync(System.Data.DataSet atLocationInstrumentData, object userState) {
            if ((this.SetLocationsInstrumentsOperationCompleted == null)) {
                this.SetLocationsInstrumentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetLocationsInstrumentsOperationCompleted);
            }
            this.InvokeAsync("SetLocationsInstruments", new object[] {
                        atLocationInstrumentData}, this.SetLocationsInstrumentsOperationCompleted, userState);
        }
        
        private void OnSetLocationsInstrumentsOperationCompleted(object arg) {
            if ((this.SetLocationsInstrumentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetLocationsInstrumentsCompleted(this, new SetLocationsInstrumentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/SetLocationsInstrumentsOne", RequestElementName="SetLocationsInstrumentsOne", RequestNamespace="i-STATDMI", ResponseElementName="SetLocationsInstrumentsOneResponse", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="SetLocationsInstruments1")]
        [return: System.Xml.Serialization.XmlElementAttribute("SetLocationsInstrumentsOneResult")]
        public int SetLocationsInstruments(System.Data.DataSet atLocationInstrumentData, string asInstitution) {
            object[] results = this.Invoke("SetLocationsInstruments1", new object[] {
                        atLocationInstrumentData,
                        asInstitution});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SetLocationsInstruments1Async(System.Data.DataSet atLocationInstrumentData, string asInstitution) {
            this.SetLocationsInstruments1Async(atLocationInstrumentData, asInstitution, null);
        }
        
        /// <remarks/>
        public void SetLocationsInstruments1Async(System.Data.DataSet atLocationInstrumentData, string asInstitution, object userState) {
            if ((this.SetLocationsInstruments1OperationCompleted == null)) {
                this.SetLocationsInstruments1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetLocationsInstruments1OperationCompleted);
            }
            this.InvokeAsync("SetLocationsInstruments1", new object[] {
                        atLocationInstrumentData,
                        asInstitution}, this.SetLocationsInstruments1OperationCompleted, userState);
        }
        
        private void OnSetLocationsInstruments1OperationCompleted(object arg) {
            if ((this.SetLocationsInstruments1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetLocationsInstruments1Completed(this, new SetLocationsInstruments1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/GetLocationsInstruments", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetLocationsInstruments(out System.Data.DataSet atInstLocData) {
            object[] results = this.Invoke("GetLocationsInstruments", new object[0]);
            atInstLocData = ((System.Data.DataSet)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetLocationsInstrumentsAsync() {
            this.GetLocationsInstrumentsAsync(null);
        }
        
        /// <remarks/>
        public void GetLocationsInstrumentsAsync(object userState) {
            if ((this.GetLocationsInstrumentsOperationCompleted == null)) {
                this.GetLocationsInstrumentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLocationsInstrumentsOperationCompleted);
            }
            this.InvokeAsync("GetLocationsInstruments", new object[0], this.GetLocationsInstrumentsOperationCompleted, userState);
        }
        
        private void OnGetLocationsInstrumentsOperationCompleted(object arg) {
            if ((this.GetLocationsInstrumentsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLocationsInstrumentsCompleted(this, new GetLocationsInstrumentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/SetOperatorsAll", RequestElementName="SetOperatorsAll", RequestNamespace="i-STATDMI", ResponseElementName="SetOperatorsAllResponse", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("SetOperatorsAllResult")]
        public int SetOperators(System.Data.DataSet atOperatorData) {
            object[] results = this.Invoke("SetOperators", new object[] {
                        atOperatorData});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SetOperatorsAsync(System.Data.DataSet atOperatorData) {
            this.SetOperatorsAsync(atOperatorData, null);
        }
        
        /// <remarks/>
        public void SetOperatorsAsync(System.Data.DataSet atOperatorData, object userState) {
            if ((this.SetOperatorsOperationCompleted == null)) {
                this.SetOperatorsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetOperatorsOperationCompleted);
            }
            this.InvokeAsync("SetOperators", new object[] {
                        atOperatorData}, this.SetOperatorsOperationCompleted, userState);
        }
        
        private void OnSetOperatorsOperationCompleted(object arg) {
            if ((this.SetOperatorsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetOperatorsCompleted(this, new SetOperatorsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/SetOperatorsOne", RequestElementName="SetOperatorsOne", RequestNamespace="i-STATDMI", ResponseElementName="SetOperatorsOneResponse", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.WebMethodAttribute(MessageName="SetOperators1")]
        [return: System.Xml.Serialization.XmlElementAttribute("SetOperatorsOneResult")]
        public int SetOperators(System.Data.DataSet atOperatorData, string asInstitution) {
            object[] results = this.Invoke("SetOperators1", new object[] {
                        atOperatorData,
                        asInstitution});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SetOperators1Async(System.Data.DataSet atOperatorData, string asInstitution) {
            this.SetOperators1Async(atOperatorData, asInstitution, null);
        }
        
        /// <remarks/>
        public void SetOperators1Async(System.Data.DataSet atOperatorData, string asInstitution, object userState) {
            if ((this.SetOperators1OperationCompleted == null)) {
                this.SetOperators1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetOperators1OperationCompleted);
            }
            this.InvokeAsync("SetOperators1", new object[] {
                        atOperatorData,
                        asInstitution}, this.SetOperators1OperationCompleted, userState);
        }
        
        private void OnSetOperators1OperationCompleted(object arg) {
            if ((this.SetOperators1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetOperators1Completed(this, new SetOperators1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/GetOperators", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetOperators(out System.Data.DataSet atOperatorData) {
            object[] results = this.Invoke("GetOperators", new object[0]);
            atOperatorData = ((System.Data.DataSet)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetOperatorsAsync() {
            this.GetOperatorsAsync(null);
        }
        
        /// <remarks/>
        public void GetOperatorsAsync(object userState) {
            if ((this.GetOperatorsOperationCompleted == null)) {
                this.GetOperatorsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOperatorsOperationCompleted);
            }
            this.InvokeAsync("GetOperators", new object[0], this.GetOperatorsOperationCompleted, userState);
        }
        
        private void OnGetOperatorsOperationCompleted(object arg) {
            if ((this.GetOperatorsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOperatorsCompleted(this, new GetOperatorsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/SetPatientsAll", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetPatientsAll(PatientList atPatientData) {
            this.Invoke("SetPatientsAll", new object[] {
                        atPatientData});
        }
        
        /// <remarks/>
        public void SetPatientsAllAsync(PatientList atPatientData) {
            this.SetPatientsAllAsync(atPatientData, null);
        }
        
        /// <remarks/>
        public void SetPatientsAllAsync(PatientList atPatientData, object userState) {
            if ((this.SetPatientsAllOperationCompleted == null)) {
                this.SetPatientsAllOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetPatientsAllOperationCompleted);
            }
            this.InvokeAsync("SetPatientsAll", new object[] {
                        atPatientData}, this.SetPatientsAllOperationCompleted, userState);
        }
        
        private void OnSetPatientsAllOperationCompleted(object arg) {
            if ((this.SetPatientsAllCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetPatientsAllCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/SetPatientsOne", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetPatientsOne(PatientList atPatientData, string asInstitution) {
            this.Invoke("SetPatientsOne", new object[] {
                        atPatientData,
                        asInstitution});
        }
        
        /// <remarks/>
        public void SetPatientsOneAsync(PatientList atPatientData, string asInstitution) {
            this.SetPatientsOneAsync(atPatientData, asInstitution, null);
        }
        
        /// <remarks/>
        public void SetPatientsOneAsync(PatientList atPatientData, string asInstitution, object userState) {
            if ((this.SetPatientsOneOperationCompleted == null)) {
                this.SetPatientsOneOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetPatientsOneOperationCompleted);
            }
            this.InvokeAsync("SetPatientsOne", new object[] {
                        atPatientData,
                        asInstitution}, this.SetPatientsOneOperationCompleted, userState);
        }
        
        private void OnSetPatientsOneOperationCompleted(object arg) {
            if ((this.SetPatientsOneCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetPatientsOneCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/GetPatients", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public PatientList GetPatients() {
            object[] results = this.Invoke("GetPatients", new object[0]);
            return ((PatientList)(results[0]));
        }
        
        /// <remarks/>
        public void GetPatientsAsync() {
            this.GetPatientsAsync(null);
        }
        
        /// <remarks/>
        public void GetPatientsAsync(object userState) {
            if ((this.GetPatientsOperationCompleted == null)) {
                this.GetPatientsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPatientsOperationCompleted);
            }
            this.InvokeAsync("GetPatients", new object[0], this.GetPatientsOperationCompleted, userState);
        }
        
        private void OnGetPatientsOperationCompleted(object arg) {
            if ((this.GetPatientsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPatientsCompleted(this, new GetPatientsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/GetTestRecord", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetTestRecord(string asTestRecordID) {
            object[] results = this.Invoke("GetTestRecord", new object[] {
                        asTestRecordID});
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetTestRecordAsync(string asTestRecordID) {
            this.GetTestRecordAsync(asTestRecordID, null);
        }
        
        /// <remarks/>
        public void GetTestRecordAsync(string asTestRecordID, object userState) {
            if ((this.GetTestRecordOperationCompleted == null)) {
                this.GetTestRecordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTestRecordOperationCompleted);
            }
            this.InvokeAsync("GetTestRecord", new object[] {
                        asTestRecordID}, this.GetTestRecordOperationCompleted, userState);
        }
        
        private void OnGetTestRecordOperationCompleted(object arg) {
            if ((this.GetTestRecordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTestRecordCompleted(this, new GetTestRecordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/GetTestMethods", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetTestMethods() {
            object[] results = this.Invoke("GetTestMethods", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetTestMethodsAsync() {
            this.GetTestMethodsAsync(null);
        }
        
        /// <remarks/>
        public void GetTestMethodsAsync(object userState) {
            if ((this.GetTestMethodsOperationCompleted == null)) {
                this.GetTestMethodsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTestMethodsOperationCompleted);
            }
            this.InvokeAsync("GetTestMethods", new object[0], this.GetTestMethodsOperationCompleted, userState);
        }
        
        private void OnGetTestMethodsOperationCompleted(object arg) {
            if ((this.GetTestMethodsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTestMethodsCompleted(this, new GetTestMethodsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/GetTestTypes", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetTestTypes() {
            object[] results = this.Invoke("GetTestTypes", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetTestTypesAsync() {
            this.GetTestTypesAsync(null);
        }
        
        /// <remarks/>
        public void GetTestTypesAsync(object userState) {
            if ((this.GetTestTypesOperationCompleted == null)) {
                this.GetTestTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTestTypesOperationCompleted);
            }
            this.InvokeAsync("GetTestTypes", new object[0], this.GetTestTypesOperationCompleted, userState);
        }
        
        private void OnGetTestTypesOperationCompleted(object arg) {
            if ((this.GetTestTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTestTypesCompleted(this, new GetTestTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/GetTestPanels", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetTestPanels() {
            object[] results = this.Invoke("GetTestPanels", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetTestPanelsAsync() {
            this.GetTestPanelsAsync(null);
        }
        
        /// <remarks/>
        public void GetTestPanelsAsync(object userState) {
            if ((this.GetTestPanelsOperationCompleted == null)) {
                this.GetTestPanelsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTestPanelsOperationCompleted);
            }
            this.InvokeAsync("GetTestPanels", new object[0], this.GetTestPanelsOperationCompleted, userState);
        }
        
        private void OnGetTestPanelsOperationCompleted(object arg) {
            if ((this.GetTestPanelsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTestPanelsCompleted(this, new GetTestPanelsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/GetExtraDataItems", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetExtraDataItems() {
            object[] results = this.Invoke("GetExtraDataItems", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetExtraDataItemsAsync() {
            this.GetExtraDataItemsAsync(null);
        }
        
        /// <remarks/>
        public void GetExtraDataItemsAsync(object userState) {
            if ((this.GetExtraDataItemsOperationCompleted == null)) {
                this.GetExtraDataItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetExtraDataItemsOperationCompleted);
            }
            this.InvokeAsync("GetExtraDataItems", new object[0], this.GetExtraDataItemsOperationCompleted, userState);
        }
        
        private void OnGetExtraDataItemsOperationCompleted(object arg) {
            if ((this.GetExtraDataItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetExtraDataItemsCompleted(this, new GetExtraDataItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/GetAnalyteItems", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetAnalyteItems() {
            object[] results = this.Invoke("GetAnalyteItems", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetAnalyteItemsAsync() {
            this.GetAnalyteItemsAsync(null);
        }
        
        /// <remarks/>
        public void GetAnalyteItemsAsync(object userState) {
            if ((this.GetAnalyteItemsOperationCompleted == null)) {
                this.GetAnalyteItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAnalyteItemsOperationCompleted);
            }
            this.InvokeAsync("GetAnalyteItems", new object[0], this.GetAnalyteItemsOperationCompleted, userState);
        }
        
        private void OnGetAnalyteItemsOperationCompleted(object arg) {
            if ((this.GetAnalyteItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAnalyteItemsCompleted(this, new GetAnalyteItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/GetDeVersion", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDeVersion() {
            object[] results = this.Invoke("GetDeVersion", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetDeVersionAsync() {
            this.GetDeVersionAsync(null);
        }
        
        /// <remarks/>
        public void GetDeVersionAsync(object userState) {
            if ((this.GetDeVersionOperationCompleted == null)) {
                this.GetDeVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDeVersionOperationCompleted);
            }
            this.InvokeAsync("GetDeVersion", new object[0], this.GetDeVersionOperationCompleted, userState);
        }
        
        private void OnGetDeVersionOperationCompleted(object arg) {
            if ((this.GetDeVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDeVersionCompleted(this, new GetDeVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/GetInstDownloadInfo", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetInstDownloadInfo() {
            object[] results = this.Invoke("GetInstDownloadInfo", new object[0]);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetInstDownloadInfoAsync() {
            this.GetInstDownloadInfoAsync(null);
        }
        
        /// <remarks/>
        public void GetInstDownloadInfoAsync(object userState) {
            if ((this.GetInstDownloadInfoOperationCompleted == null)) {
                this.GetInstDownloadInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInstDownloadInfoOperationCompleted);
            }
            this.InvokeAsync("GetInstDownloadInfo", new object[0], this.GetInstDownloadInfoOperationCompleted, userState);
        }
        
        private void OnGetInstDownloadInfoOperationCompleted(object arg) {
            if ((this.GetInstDownloadInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInstDownloadInfoCompleted(this, new GetInstDownloadInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/TestException", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void TestException() {
            this.Invoke("TestException", new object[0]);
        }
        
        /// <remarks/>
        public void TestExceptionAsync() {
            this.TestExceptionAsync(null);
        }
        
        /// <remarks/>
        public void TestExceptionAsync(object userState) {
            if ((this.TestExceptionOperationCompleted == null)) {
                this.TestExceptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestExceptionOperationCompleted);
            }
            this.InvokeAsync("TestException", new object[0], this.TestExceptionOperationCompleted, userState);
        }
        
        private void OnTestExceptionOperationCompleted(object arg) {
            if ((this.TestExceptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestExceptionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/TestDbException", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void TestDbException() {
            this.Invoke("TestDbException", new object[0]);
        }
        
        /// <remarks/>
        public void TestDbExceptionAsync() {
            this.TestDbExceptionAsync(null);
        }
        
        /// <remarks/>
        public void TestDbExceptionAsync(object userState) {
            if ((this.TestDbExceptionOperationCompleted == null)) {
                this.TestDbExceptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestDbExceptionOperationCompleted);
            }
            this.InvokeAsync("TestDbException", new object[0], this.TestDbExceptionOperationCompleted, userState);
        }
        
        private void OnTestDbExceptionOperationCompleted(object arg) {
            if ((this.TestDbExceptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestDbExceptionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("i-STATDMI/GetConfigurationSettings", RequestNamespace="i-STATDMI", ResponseNamespace="i-STATDMI", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ConfigurationSettingsDE GetConfigurationSettings() {
            object[] results = this.Invoke("GetConfigurationSettings", new object[0]);
            return ((ConfigurationSettingsDE)(results[0]));
        }
        
        /// <remarks/>
        public void GetConfigurationSettingsAsync() {
            this.GetConfigurationSettingsAsync(null);
        }
        
        /// <remarks/>
        public void GetConfigurationSettingsAsync(object userState) {
            if ((this.GetConfigurationSettingsOperationCompleted == null)) {
                this.GetConfigurationSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetConfigurationSettingsOperationCompleted);
            }
            this.InvokeAsync("GetConfigurationSettings", new object[0], this.GetConfigurationSettingsOperationCompleted, userState);
        }
        
        private void OnGetConfigurationSettingsOperationCompleted(object arg) {
            if ((this.GetConfigurationSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetConfigurationSettingsCompleted(this, new GetConfigurationSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
