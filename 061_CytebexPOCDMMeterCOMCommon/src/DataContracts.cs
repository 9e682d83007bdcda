/*
 * Defines the WCF data contracts exchanged through IDDMRequestWS. A WSRequestDTO names the request
 * kind and lookup, and a WSResponseDTO returns the list wrappers that apply, each wrapper pairing
 * a list with an UpdateDTT. Operator, patient and reagent records are bundled into groups keyed by
 * a long reference id, and InstrumentDTO carries one such id per kind plus a profile id. Test
 * results and system alerts travel inside the request, and results are answered with ResultAckDTO
 * entries. The types hold data only, with no logic or validation.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.DM.MeterCOM.Common
{
    //Operator Data definitions 
    [DataContract]
    public class OperatorDTO
    {
        /// <summary>
        /// Numeric update code as a plain int, so any integer deserializes; the UpdateType enum in
        /// this namespace names 65 (Insert) and 68 (Delete).
        /// </summary>
        [DataMember]
        public int UpdateType { get; set; }

        [DataMember]
        public string OperatorID { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string MiddleName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        /// <summary>
        /// An unset date stays at DateTime.MinValue rather than null, since the type isn't
        /// nullable; the same holds for every DateTime member here.
        /// </summary>
        [DataMember]
        public DateTime CertificationExpirationDate { get; set; }

        [DataMember]
        public DateTime CertificationStartDate { get; set; }

        [DataMember]
        public DateTime UpdateDTT { get; set; }
    }

    [DataContract]
    public class OperatorGroupDTO
    {
        /// <summary>
        /// The value that InstrumentDTO.OperatorRefID refers to, matched by name and long type.
        /// </summary>
        [DataMember]
        public long OperatorRefID { get; set; }

        [DataMember]
        public string InstrumentType { get; set; }

        /// <summary>
        /// There is no initializer, so this stays null unless it is set or received; readers check
        /// for null before iterating.
        /// </summary>
        [DataMember]
        public List<OperatorDTO> Operators { get; set; }
    }

    [DataContract]
    public class OperatorWSDTO
    {
        [DataMember]
        public List<OperatorGroupDTO> OperatorGroups { get; set; }

        /// <summary>
        /// Timestamp for the whole set, separate from each OperatorDTO.UpdateDTT.
        /// </summary>
        [DataMember]
        public DateTime UpdateDTT { get; set; }
    }

    //Patient Data definitions

    [DataContract]
    public class PatientDTO
    {
        /// <summary>
        /// A public field rather than a property; DataMember serializes both the same way, and it
        /// is an int like the other UpdateType members.
        /// </summary>
        [DataMember]
        public int UpdateType;

        [DataMember]
        public string PatientId { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string MiddleName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public DateTime DateofBirth { get; set; }

        /// <summary>
        /// A single char whose default is '\0' when unset.
        /// </summary>
        [DataMember]
        public char Gender { get; set; }
        
        [DataMember]
        public DateTime UpdateDTT { get; set; }
    }

    [DataContract]
    public class PatientGroupDTO
    {
        /// <summary>
        /// The value that InstrumentDTO.PatientRefID refers to.
        /// </summary>
        [DataMember]
        public long PatientRefID { get; set; }

        [DataMember]
        public List<PatientDTO> Patients { get; set; }
    }

    [DataContract]
    public class PatientWSDTO
    {
        [DataMember]
        public List<PatientGroupDTO> PatientGroups { get; set; }

        [DataMember]
        public DateTime UpdateDTT { get; set; }
    }

    //Reagent/Chemistry Data definitions

    [DataContract]
    public class ReagentDTO
    {
        [DataMember]
        public int UpdateType { get; set; }

        [DataMember]
        public string AnalyteName { get; set; }

        /// <summary>
        /// Same string form as ResultDTO.ReagentLotID.
        /// </summary>
        [DataMember]
        public string ReagentLotID { get; set; }

        [DataMember]
        public DateTime ExpiryDate { get; set; }

        /// <summary>
        /// The six range bounds are strings, so no number format is enforced; parsing and comparing
        /// them is left to the reader, and an empty or null bound passes through unchanged.
        /// </summary>
        [DataMember]
        public string LowRangeLow { get; set; }

        [DataMember]
        public string LowRangeHigh { get; set; }

        [DataMember]
        public string MidRangeLow { get; set; }

        [DataMember]
        public string MidRangeHigh { get; set; }
        
        [DataMember]
        public string HighRangeLow { get; set; }

        [DataMember]
        public string HighRangeHigh { get; set; }
    }

    [DataContract]
    public class ReagentGroupDTO
    {
        /// <summary>
        /// The value that InstrumentDTO.ReagentRefID refers to.
        /// </summary>
        [DataMember]
        public long ReagentRefID { get; set; }

        [DataMember]
        public List<ReagentDTO> Reagents { get; set; }
    }

    public class ReagentWSDTO
    {
        [DataMember]
        public List<ReagentGroupDTO> ReagentGroups { get; set; }

        [DataMember]
        public DateTime UpdateDTT { get; set; }
    }

    //Instrument Profile definitions
    
    [DataContract]
    public class ProfileAttributeDTO
    {
        /// <summary>
        /// A name and value pair, both strings, so a profile can carry any set of settings without
        /// changing the contract.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }
    }

    [DataContract]
    public class ProfileDTO
    {
        /// <summary>
        /// The value that InstrumentDTO.InstrumentProfileRefID refers to.
        /// </summary>
        [DataMember]
        public long InstrumentProfileRefID { get; set; }

        [DataMember]
        public string InstrumentType { get; set; }

        [DataMember]
        public string ProfileName { get; set; }

        [DataMember]
        public List<ProfileAttributeDTO> ProfileAttributes { get; set; }

        [DataMember]
        public DateTime UpdateDTT { get; set; }
    }

    [DataContract]
    public class InstrumentProfileWSDTO
    {
        [DataMember]
        public List<ProfileDTO> Profiles { get; set; }

        [DataMember]
        public DateTime UpdateDTT { get; set; }
    }

    //Instrument Data definitions
    [DataContract]
    public class InstrumentDTO
    {
        [DataMember]
        public int UpdateType { get; set; }

        [DataMember]
        public string InstrumentType { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        /// <summary>
        /// The four RefID members point at OperatorGroupDTO.OperatorRefID,
        /// PatientGroupDTO.PatientRefID, ReagentGroupDTO.ReagentRefID and
        /// ProfileDTO.InstrumentProfileRefID by their long ids; an unset id is 0.
        /// </summary>
        [DataMember]
        public long OperatorRefID { get; set; }

        [DataMember]
        public long PatientRefID { get; set; }

        [DataMember]
        public long ReagentRefID { get; set; }

        [DataMember]
        public long InstrumentProfileRefID { get; set; }

        [DataMember]
        public DateTime UpdateDTT { get; set; }
    }

    [DataContract]
    public class InstrumentWSDTO
    {
        [DataMember]
        public List<InstrumentDTO> Instruments { get; set; }
        
        [DataMember]
        public DateTime UpdateDTT { get; set; }
    }

    //ResultDTO definitions
    [DataContract]
    public class ResultDTO
    {
        //Basic Results
        [DataMember]
        public string ResultID { get; set; }

        [DataMember]
        public string InstrumentType { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        /// <summary>
        /// One of the MeterCOMConstants TestType codes (P, Q, F, L or E); the sections below belong
        /// to these kinds, and ConvertTestType turns the code into a name.
        /// </summary>
        [DataMember]
        public string TestType { get; set; }
        
        [DataMember]
        public DateTime TestDTT { get; set; }

        [DataMember]
        public string FWVersion { get; set; }

        [DataMember]
        public string LangVersion { get; set; }
        
        [DataMember]
        public string OperatorID { get; set; }

        [DataMember]
        public string ReagentLotID { get; set; }

        [DataMember]
        public string AssayType { get; set; }

        [DataMember]
        public string UnitofMM { get; set; }

        /// <summary>
        /// Kept as a string, like the limits below, so the value is passed on as reported.
        /// </summary>
        [DataMember]
        public string Result { get; set; }

        [DataMember]
        public string CommentCode { get; set; }

        [DataMember]
        public int CommonFlags { get; set; }

        //Patient only
        [DataMember]
        public string PatientID { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string MiddleName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public char Gender { get; set; }

        [DataMember]
        public DateTime DateofBirth { get; set; }

        [DataMember]
        public int TestFlags { get; set; }

        [DataMember]
        public char RangeQualification { get; set; }

        [DataMember]
        public string RangeQualificationValue { get; set; }

        //QC CheckPoint or Calibvriation/Proficiency Only
        
        [DataMember]
        public string ControlLot { get; set; }

        /// <summary>
        /// A char, while MeterCOMConstants defines the level codes L, N and H as strings, so
        /// comparing the two needs a conversion such as ControlLevel.ToString().
        /// </summary>
        [DataMember]
        public char ControlLevel { get; set; }

        [DataMember]
        public string LowerLimit { get; set; }

        [DataMember]
        public string UpperLimit { get; set; }

        //Linearity Only
        [DataMember]
        public string SampleId { get; set; }

        [DataMember]
        public string LinearityLot { get; set; }

        [DataMember]
        public int LinearityLevel { get; set; }

        //Quality Check Result Only
        [DataMember]
        public int ErrorNumber { get; set; }

        [DataMember]
        public int Severity { get; set; }
    }

    [DataContract]
    public class TestResultWSDTO
    {
        [DataMember]
        public List<ResultDTO> Results { get; set; }
    }

    [DataContract]
    public class ResultAckDTO
    {
        /// <summary>
        /// Same string as ResultDTO.ResultID, pairing the acknowledgement with one uploaded result.
        /// </summary>
        [DataMember]
        public string ResultID { get; set; }

        [DataMember]
        public int Status { get; set; }
    }

    [DataContract]
    public class ResultAckWSDTO
    {
        [DataMember]
        public List<ResultAckDTO> ResultAcks { get; set; }
    }

    [DataContract]       
    public class ApplicationStatusDTO
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Status { get; set; }
    }

    /// <summary>
    /// Numbered from 1, so a default value of 0 has no name here, unlike AlertSeverityType, where 0
    /// is Information.
    /// </summary>
    public enum AlertType
    {
        SystemAlert = 1,
        AdminAlert = 2,
        ServiceMonitor = 3,
    }

    public enum AlertSeverityType
    {
        Information = 0,
        Warning = 1,
        Failure = 2,
    }

    [DataContract]
    public class SystemAlertDTO
    {
        [DataMember]
        public DateTime AlertDTT { get; set; }

        [DataMember]
        public string ServerName { get; set; }

        [DataMember]
        public string MeterCOMM_ID { get; set; }

        [DataMember]
        public AlertType Type { get; set; }

        [DataMember]
        public AlertSeverityType Serverity { get; set; }

        [DataMember]
        public string AlarmString { get; set; }

        [DataMember]
        public List<string> ApplicationStatuses { get; set; }
    }

    [DataContract]
    public class SystemAlertsWSDTO
    {
        [DataMember]
        public List<SystemAlertDTO> Alerts { get; set; }
    }

    //RequestDTO definitions

    public enum RequestID
    {
        /// <summary>
        /// Values run from 0 to 7 in declaration order, and the aliases below reuse them, so each
        /// alias equals its base member and a switch can use only one name per value.
        /// </summary>
        NewResults,
        Instruments,
        PatientList,
        OperatorList,
        ReagentList,
        Profile,
        SystemAlerts,
        RegisterMeterComm,
        // The names the service's handlers key on; the two Fetch requests are the operator and
        // patient list requests that MeterCOMService answers from the stored update time.
        TestResultsUpload = NewResults,
        GetInstrumentList = Instruments,
        GetPatientList = PatientList,
        GetOperatorList = OperatorList,
        GetReagentList = ReagentList,
        GetProfileList = Profile,
        SystemAlertsUpload = SystemAlerts,
        RegisterMeterCom = RegisterMeterComm,
        /// <summary>
        /// These two also share values with GetOperatorList and GetPatientList, so three names map
        /// to 3 and three names map to 2.
        /// </summary>
        FetchEVVETIAGroupDatabase = OperatorList,
        FetchEVVETIAPatientDatabase = PatientList,
    }

    public enum QueryType
    {
        /// <summary>
        /// NoLookup is 0, the default when LookupType isn't set.
        /// </summary>
        NoLookup,
        LookupByUpdateDTT,
        LookupByID,
    }

    [DataContract]
    public class WSRequestDTO
    {
        /// <summary>
        /// QueryType names lookups by update time and by id, which pair with LastUpdateDTT and
        /// RefId below.
        /// </summary>
        [DataMember]
        public RequestID RequestType;

        [DataMember]
        public QueryType LookupType;

        [DataMember]
        public DateTime LastUpdateDTT;

        [DataMember]
        public long RefId;

        [DataMember]
        public string ServiceName;

        /// <summary>
        /// Both payload references stay null unless set.
        /// </summary>
        [DataMember]
        public TestResultWSDTO TestResults;

        [DataMember]
        public SystemAlertsWSDTO SystemAlerts;
    }

    //ResponseDTO definitions
    [DataContract]
    public class WSResponseDTO
    {
        /// <summary>
        /// ResponseStatus is an int with no codes defined in this file; each list wrapper below
        /// stays null unless the response fills it.
        /// </summary>
        [DataMember]
        public int ResponseStatus;

        [DataMember]
        public OperatorWSDTO Operators;

        [DataMember]
        public PatientWSDTO Patients;

        [DataMember]
        public ReagentWSDTO Reagents;

        [DataMember]
        public InstrumentWSDTO Instruments;

        [DataMember]
        public InstrumentProfileWSDTO Profiles;

        [DataMember]
        public ResultAckWSDTO ResultAcks;
    }
}
