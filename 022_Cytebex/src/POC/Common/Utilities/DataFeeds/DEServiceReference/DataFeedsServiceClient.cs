namespace Cytebex.POC.Common.Utilities.DataFeeds.DEServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public class PatientList {
        
        private string[] itemField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=true)]
        public string[] Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public class ConfigurationSettingsDE {
        
        private bool useDictionariesField;
        
        private bool useHostsField;
        
        private bool useOperatorsField;
        
        private System.DateTime lastPatientsTimeField;
        
        private System.DateTime lastOperatorsTimeField;
        
        private System.DateTime lastInstrumentsTimeField;

        public bool useDictionaries {
            get {
                return this.useDictionariesField;
            }
            set {
                this.useDictionariesField = value;
            }
        }
        
        public bool useHosts {
            get {
                return this.useHostsField;
            }
            set {
                this.useHostsField = value;
            }
        }
        
        public bool useOperators {
            get {
                return this.useOperatorsField;
            }
            set {
                this.useOperatorsField = value;
            }
        }
        
        public System.DateTime lastPatientsTime {
            get {
                return this.lastPatientsTimeField;
            }
            set {
                this.lastPatientsTimeField = value;
            }
        }
        
        public System.DateTime lastOperatorsTime {
            get {
                return this.lastOperatorsTimeField;
            }
            set {
                this.lastOperatorsTimeField = value;
            }
        }

        public System.DateTime lastInstrumentsTime {
            get {
                return this.lastInstrumentsTimeField;
            }
            set {
                this.lastInstrumentsTimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetLocationsInstrumentsAll", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SetLocationsInstrumentsAll {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataSet atLocationInstrumentData;
        
        public SetLocationsInstrumentsAll() {
        }
        
        public SetLocationsInstrumentsAll(System.Data.DataSet atLocationInstrumentData) {
            this.atLocationInstrumentData = atLocationInstrumentData;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetLocationsInstrumentsAllResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SetLocationsInstrumentsAll1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int SetLocationsInstrumentsAllResult;
        
        public SetLocationsInstrumentsAll1() {
        }
        
        public SetLocationsInstrumentsAll1(int SetLocationsInstrumentsAllResult) {
            this.SetLocationsInstrumentsAllResult = SetLocationsInstrumentsAllResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetLocationsInstrumentsOne", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SetLocationsInstrumentsOne {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataSet atLocationInstrumentData;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string asInstitution;
        
        public SetLocationsInstrumentsOne() {
        }
        
        public SetLocationsInstrumentsOne(System.Data.DataSet atLocationInstrumentData, string asInstitution) {
            this.atLocationInstrumentData = atLocationInstrumentData;
            this.asInstitution = asInstitution;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetLocationsInstrumentsOneResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SetLocationsInstrumentsOne1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int SetLocationsInstrumentsOneResult;
        
        public SetLocationsInstrumentsOne1() {
        }
        
        public SetLocationsInstrumentsOne1(int SetLocationsInstrumentsOneResult) {
            this.SetLocationsInstrumentsOneResult = SetLocationsInstrumentsOneResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetOperatorsAll", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SetOperatorsAll {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataSet atOperatorData;
        
        public SetOperatorsAll() {
        }
        
        public SetOperatorsAll(System.Data.DataSet atOperatorData) {
            this.atOperatorData = atOperatorData;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetOperatorsAllResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SetOperatorsAll1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int SetOperatorsAllResult;
        
        public SetOperatorsAll1() {
        }
        
        public SetOperatorsAll1(int SetOperatorsAllResult) {
            this.SetOperatorsAllResult = SetOperatorsAllResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetOperatorsOne", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SetOperatorsOne {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Data.DataSet atOperatorData;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string asInstitution;
        
        public SetOperatorsOne() {
        }
        
        public SetOperatorsOne(System.Data.DataSet atOperatorData, string asInstitution) {
            this.atOperatorData = atOperatorData;
            this.asInstitution = asInstitution;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SetOperatorsOneResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class SetOperatorsOne1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public int SetOperatorsOneResult;
        
        public SetOperatorsOne1() {
        }
        
        public SetOperatorsOne1(int SetOperatorsOneResult) {
            this.SetOperatorsOneResult = SetOperatorsOneResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="DEServiceReference.iSTATDEDataManagerInterfaceDMISoap")]
    public interface iSTATDEDataManagerInterfaceDMISoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetNumAllTestRecords", ReplyAction="*")]
        int GetNumAllTestRecords();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetNumUnsentTestRecords", ReplyAction="*")]
        int GetNumUnsentTestRecords();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetXUnsentTestRecords", ReplyAction="*")]
        int GetXUnsentTestRecords(out System.Data.DataSet atTestRecords, int aiNumTestRecords);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetNumPendingTestRecords", ReplyAction="*")]
        int GetNumPendingTestRecords();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetTestRecordsAck", ReplyAction="*")]
        int SetTestRecordsAck(System.Data.DataSet atTestRecordsAck);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetTestRecordsUnsent", ReplyAction="*")]
        void SetTestRecordsUnsent();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetTestRecordUnsent", ReplyAction="*")]
        void SetTestRecordUnsent(string asTestRecordID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetTestRecordDateRangeUnsent", ReplyAction="*")]
        void SetTestRecordDateRangeUnsent(System.DateTime startDateTime, System.DateTime endDateTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetPendingTestRecordsUnsent", ReplyAction="*")]
        void SetPendingTestRecordsUnsent();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetLocationsInstruments", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetLocationsInstrumentsAll1 SetLocationsInstruments(SetLocationsInstrumentsAll request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetLocationsInstruments1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetLocationsInstrumentsOne1 SetLocationsInstruments1(SetLocationsInstrumentsOne request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetLocationsInstruments", ReplyAction="*")]
        int GetLocationsInstruments(out System.Data.DataSet atInstLocData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetOperators", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetOperatorsAll1 SetOperators(SetOperatorsAll request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetOperators1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetOperatorsOne1 SetOperators1(SetOperatorsOne request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetOperators", ReplyAction="*")]
        int GetOperators(out System.Data.DataSet atOperatorData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetPatientsAll", ReplyAction="*")]
        void SetPatientsAll(PatientList atPatientData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SetPatientsOne", ReplyAction="*")]
        void SetPatientsOne(PatientList atPatientData, string asInstitution);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetPatients", ReplyAction="*")]
        PatientList GetPatients();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTestRecord", ReplyAction="*")]
        System.Data.DataSet GetTestRecord(string asTestRecordID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTestMethods", ReplyAction="*")]
        System.Data.DataSet GetTestMethods();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTestTypes", ReplyAction="*")]
        System.Data.DataSet GetTestTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetTestPanels", ReplyAction="*")]
        System.Data.DataSet GetTestPanels();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetExtraDataItems", ReplyAction="*")]
        System.Data.DataSet GetExtraDataItems();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetAnalyteItems", ReplyAction="*")]
        System.Data.DataSet GetAnalyteItems();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetDeVersion", ReplyAction="*")]
        string GetDeVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetInstDownloadInfo", ReplyAction="*")]
        System.Data.DataSet GetInstDownloadInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TestException", ReplyAction="*")]
        void TestException();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/TestDbException", ReplyAction="*")]
        void TestDbException();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetConfigurationSettings", ReplyAction="*")]
        ConfigurationSettingsDE GetConfigurationSettings();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface iSTATDEDataManagerInterfaceDMISoapChannel : iSTATDEDataManagerInterfaceDMISoap, System.ServiceModel.IClientChannel {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class iSTATDEDataManagerInterfaceDMISoapClient : System.ServiceModel.ClientBase<iSTATDEDataManagerInterfaceDMISoap>, iSTATDEDataManagerInterfaceDMISoap {
        
        public iSTATDEDataManagerInterfaceDMISoapClient() {
        }
        
        public iSTATDEDataManagerInterfaceDMISoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public iSTATDEDataManagerInterfaceDMISoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public iSTATDEDataManagerInterfaceDMISoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public iSTATDEDataManagerInterfaceDMISoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public int GetNumAllTestRecords() {
            return base.Channel.GetNumAllTestRecords();
        }
        
        public int GetNumUnsentTestRecords() {
            return base.Channel.GetNumUnsentTestRecords();
        }
        
        public int GetXUnsentTestRecords(out System.Data.DataSet atTestRecords, int aiNumTestRecords) {
            return base.Channel.GetXUnsentTestRecords(out atTestRecords, aiNumTestRecords);
        }
        
        public int GetNumPendingTestRecords() {
            return base.Channel.GetNumPendingTestRecords();
        }
        
        public int SetTestRecordsAck(System.Data.DataSet atTestRecordsAck) {
            return base.Channel.SetTestRecordsAck(atTestRecordsAck);
        }
        
        public void SetTestRecordsUnsent() {
            base.Channel.SetTestRecordsUnsent();
        }
        
        public void SetTestRecordUnsent(string asTestRecordID) {
            base.Channel.SetTestRecordUnsent(asTestRecordID);
        }
        
        public void SetTestRecordDateRangeUnsent(System.DateTime startDateTime, System.DateTime endDateTime) {
            base.Channel.SetTestRecordDateRangeUnsent(startDateTime, endDateTime);
        }
        
        public void SetPendingTestRecordsUnsent() {
            base.Channel.SetPendingTestRecordsUnsent();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetLocationsInstrumentsAll1 iSTATDEDataManagerInterfaceDMISoap.SetLocationsInstruments(SetLocationsInstrumentsAll request) {
            return base.Channel.SetLocationsInstruments(request);
        }
        
        public int SetLocationsInstruments(System.Data.DataSet atLocationInstrumentData) {
            SetLocationsInstrumentsAll inValue = new SetLocationsInstrumentsAll();
            inValue.atLocationInstrumentData = atLocationInstrumentData;
            SetLocationsInstrumentsAll1 retVal = ((iSTATDEDataManagerInterfaceDMISoap)(this)).SetLocationsInstruments(inValue);
            return retVal.SetLocationsInstrumentsAllResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetLocationsInstrumentsOne1 iSTATDEDataManagerInterfaceDMISoap.SetLocationsInstruments1(SetLocationsInstrumentsOne request) {
            return base.Channel.SetLocationsInstruments1(request);
        }
        
        public int SetLocationsInstruments1(System.Data.DataSet atLocationInstrumentData, string asInstitution) {
            SetLocationsInstrumentsOne inValue = new SetLocationsInstrumentsOne();
            inValue.atLocationInstrumentData = atLocationInstrumentData;
            inValue.asInstitution = asInstitution;
            SetLocationsInstrumentsOne1 retVal = ((iSTATDEDataManagerInterfaceDMISoap)(this)).SetLocationsInstruments1(inValue);
            return retVal.SetLocationsInstrumentsOneResult;
        }
        
        public int GetLocationsInstruments(out System.Data.DataSet atInstLocData) {
            return base.Channel.GetLocationsInstruments(out atInstLocData);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetOperatorsAll1 iSTATDEDataManagerInterfaceDMISoap.SetOperators(SetOperatorsAll request) {
            return base.Channel.SetOperators(request);
        }
        
        public int SetOperators(System.Data.DataSet atOperatorData) {
            SetOperatorsAll inValue = new SetOperatorsAll();
            inValue.atOperatorData = atOperatorData;
            SetOperatorsAll1 retVal = ((iSTATDEDataManagerInterfaceDMISoap)(this)).SetOperators(inValue);
            return retVal.SetOperatorsAllResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SetOperatorsOne1 iSTATDEDataManagerInterfaceDMISoap.SetOperators1(SetOperatorsOne request) {
            return base.Channel.SetOperators1(request);
        }
        
        public int SetOperators1(System.Data.DataSet atOperatorData, string asInstitution) {
            SetOperatorsOne inValue = new SetOperatorsOne();
            inValue.atOperatorData = atOperatorData;
            inValue.asInstitution = asInstitution;
            SetOperatorsOne1 retVal = ((iSTATDEDataManagerInterfaceDMISoap)(this)).SetOperators1(inValue);
            return retVal.SetOperatorsOneResult;
        }
        
        public int GetOperators(out System.Data.DataSet atOperatorData) {
            return base.Channel.GetOperators(out atOperatorData);
        }
        
        public void SetPatientsAll(PatientList atPatientData) {
            base.Channel.SetPatientsAll(atPatientData);
        }
        
        public void SetPatientsOne(PatientList atPatientData, string asInstitution) {
            base.Channel.SetPatientsOne(atPatientData, asInstitution);
        }
        
        public PatientList GetPatients() {
            return base.Channel.GetPatients();
        }
        
        public System.Data.DataSet GetTestRecord(string asTestRecordID) {
            return base.Channel.GetTestRecord(asTestRecordID);
        }
        
        public System.Data.DataSet GetTestMethods() {
            return base.Channel.GetTestMethods();
        }
        
        public System.Data.DataSet GetTestTypes() {
            return base.Channel.GetTestTypes();
        }
        
        public System.Data.DataSet GetTestPanels() {
            return base.Channel.GetTestPanels();
        }
        
        public System.Data.DataSet GetExtraDataItems() {
            return base.Channel.GetExtraDataItems();
        }
        
        public System.Data.DataSet GetAnalyteItems() {
            return base.Channel.GetAnalyteItems();
        }
        
        public string GetDeVersion() {
            return base.Channel.GetDeVersion();
        }
        
        public System.Data.DataSet GetInstDownloadInfo() {
            return base.Channel.GetInstDownloadInfo();
        }
        
        public void TestException() {
            base.Channel.TestException();
        }
        
        public void TestDbException() {
            base.Channel.TestDbException();
        }

        public ConfigurationSettingsDE GetConfigurationSettings() {
            return base.Channel.GetConfigurationSettings();
        }

    }
}
