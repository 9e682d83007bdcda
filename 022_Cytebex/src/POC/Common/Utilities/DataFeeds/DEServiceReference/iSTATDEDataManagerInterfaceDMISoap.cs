#pragma warning disable 1591

namespace Cytebex.POC.Common.Utilities.DataFeeds.DEServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Name="i-STAT/DE Data Manager Interface (DMI)Soap", Namespace="i-STATDMI", ConfigurationName="DEServiceReference.iSTATDEDataManagerInterfaceDMISoap")]
    public interface iSTATDEDataManagerInterfaceDMISoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/GetNumAllTestRecords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetNumAllTestRecords();
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/GetNumUnsentTestRecords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetNumUnsentTestRecords();
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/GetXUnsentTestRecords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetXUnsentTestRecords(out System.Data.DataSet atTestRecords, int aiNumTestRecords);
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/GetNumPendingTestRecords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetNumPendingTestRecords();
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/SetTestRecordsAck", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int SetTestRecordsAck(System.Data.DataSet atTestRecordsAck);
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/SetTestRecordsUnsent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetTestRecordsUnsent();
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/SetTestRecordUnsent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetTestRecordUnsent(string asTestRecordID);
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/SetTestRecordDateRangeUnsent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetTestRecordDateRangeUnsent(System.DateTime startDateTime, System.DateTime endDateTime);
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/SetPendingTestRecordsUnsent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetPendingTestRecordsUnsent();
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/SetLocationsInstrumentsAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetLocationsInstrumentsAll1 SetLocationsInstruments(SetLocationsInstrumentsAll request);
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/SetLocationsInstrumentsOne", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetLocationsInstrumentsOne1 SetLocationsInstruments1(SetLocationsInstrumentsOne request);
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/GetLocationsInstruments", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetLocationsInstruments(out System.Data.DataSet atInstLocData);
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/SetOperatorsAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetOperatorsAll1 SetOperators(SetOperatorsAll request);
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/SetOperatorsOne", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SetOperatorsOne1 SetOperators1(SetOperatorsOne request);
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/GetOperators", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetOperators(out System.Data.DataSet atOperatorData);
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/SetPatientsAll", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetPatientsAll(PatientList atPatientData);
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/SetPatientsOne", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SetPatientsOne(PatientList atPatientData, string asInstitution);
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/GetPatients", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        PatientList GetPatients();
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/GetTestRecord", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetTestRecord(string asTestRecordID);
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/GetTestMethods", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetTestMethods();
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/GetTestTypes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetTestTypes();
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/GetTestPanels", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetTestPanels();
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/GetExtraDataItems", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetExtraDataItems();
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/GetAnalyteItems", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetAnalyteItems();
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/GetDeVersion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetDeVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/GetInstDownloadInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetInstDownloadInfo();
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/TestException", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void TestException();
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/TestDbException", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void TestDbException();
        
        [System.ServiceModel.OperationContractAttribute(Action="i-STATDMI/GetConfigurationSettings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ConfigurationSettingsDE GetConfigurationSettings();
    }
}
#pragma warning restore 1591
