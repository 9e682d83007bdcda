/*
 * Defines the shared types for a client of the iStat DE web service. The Operation enum names the
 * request and completion steps, and iSTATTestTypes names the kinds of test records.
 * IiStatDEWebServiceInterface lists completion events typed with the delegates from the localhost
 * namespace. IDEWebServiceConsumer is the higher-level contract: each void request method pairs by
 * name with a completion event that carries a plain int, string, DataSet or nothing, and it adds
 * Error and exception events. MaxNamelength holds the name-field limits.
 */
using System;
using System.Data;
using Cytebex.POC.DM.iStatDEConnectivity.localhost;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    /// <summary>
    /// To enumerate the Operations
    /// </summary>
    public enum Operation
    {
        /// <summary>
        /// Idle is set to 0 and each later member takes the next integer in order, so Error is 1,
        /// GetNumAllTestRecords is 20 and WaitingResultsSave is 25. Inserting or reordering members
        /// shifts every value after that point.
        /// </summary>
        Idle = 00,
        Error,
        GetVersion,
        GetPatients,
        SetPatients,
        SetPatientsCompleted,
        GetOperators,
        SetOperatorsTimer,
        SetOperatorsManual,
        SetOperatorsCompleted,
        GetInstrumentLocations,
        SetLocationsInstruments,
        SetLocationsInstrumentsCompleted,
        GetNumUnsent,
        GetNumUnsentCompleted,
        GetNumPendingTestRecords,
        SetPendingTestRecordsUnsent,
        GetNumPendingRecords,
        GetXUnsentTestResults,
        GetXUnsentTestResultsCompleted,
        GetNumAllTestRecords,
        SetTestRecordsAck,
        SetTestRecordsAckCompleted,
        SetTestRecordUnsent,
        SetTestRecordUnsentCompleted,
        WaitingResultsSave
    }

    /// <summary>
    /// enumerate iStat test records
    /// </summary>
    public enum iSTATTestTypes
    {
        /// <summary>
        /// No values are given, so the members count up from 0: TestResult is 0 and
        /// ProficiencyResult is 5.
        /// </summary>
        TestResult,
        ElectronicSimulator, 
        QualityCheckCode, 
        ControlResult, 
        CalVerResult, 
        ProficiencyResult
    }
    /// <summary>
    /// interface for the completion events of the iStat DE web service client
    /// </summary>
    public interface IiStatDEWebServiceInterface
    {
        /// <summary>
        /// A handler receives the sender and generated event args. Reading their Result calls
        /// RaiseExceptionIfNecessary, so it throws if the call failed or was cancelled.
        /// </summary>
        event GetNumAllTestRecordsCompletedEventHandler GetNumAllTestRecordsCompleted;

        event GetNumUnsentTestRecordsCompletedEventHandler GetNumUnsentTestRecordsCompleted;

        event GetXUnsentTestRecordsCompletedEventHandler GetXUnsentTestRecordsCompleted;

        event GetNumPendingTestRecordsCompletedEventHandler GetNumPendingTestRecordsCompleted;

        event SetTestRecordsAckCompletedEventHandler SetTestRecordsAckCompleted;

        /// <summary>
        /// This delegate takes plain AsyncCompletedEventArgs, so subscribers get only Error,
        /// Cancelled and UserState, with no Result.
        /// </summary>
        event SetTestRecordsUnsentCompletedEventHandler SetTestRecordsUnsentCompleted;

        event SetTestRecordUnsentCompletedEventHandler SetTestRecordUnsentCompleted;

        event SetTestRecordDateRangeUnsentCompletedEventHandler SetTestRecordDateRangeUnsentCompleted;

        event SetPendingTestRecordsUnsentCompletedEventHandler SetPendingTestRecordsUnsentCompleted;

        event SetLocationsInstrumentsCompletedEventHandler SetLocationsInstrumentsCompleted;

        event SetLocationsInstruments1CompletedEventHandler SetLocationsInstruments1Completed;

        event GetLocationsInstrumentsCompletedEventHandler GetLocationsInstrumentsCompleted;

        event SetOperatorsCompletedEventHandler SetOperatorsCompleted;

        event SetOperators1CompletedEventHandler SetOperators1Completed;

        event GetOperatorsCompletedEventHandler GetOperatorsCompleted;

        event SetPatientsAllCompletedEventHandler SetPatientsAllCompleted;

        event SetPatientsOneCompletedEventHandler SetPatientsOneCompleted;

        event GetPatientsCompletedEventHandler GetPatientsCompleted;

        event GetTestRecordCompletedEventHandler GetTestRecordCompleted;

        event GetTestMethodsCompletedEventHandler GetTestMethodsCompleted;

        event GetTestTypesCompletedEventHandler GetTestTypesCompleted;

        event GetTestPanelsCompletedEventHandler GetTestPanelsCompleted;

        event GetExtraDataItemsCompletedEventHandler GetExtraDataItemsCompleted;

        event GetAnalyteItemsCompletedEventHandler GetAnalyteItemsCompleted;

        event GetDeVersionCompletedEventHandler GetDeVersionCompleted;

        event GetInstDownloadInfoCompletedEventHandler GetInstDownloadInfoCompleted;

        event UninitializeCompletedEventHandler UninitializeCompleted;

    }

    /// <summary>
    /// constituted for MaxNamelength item: First, Middle, Last note: if the MaxNamelength item changed in 
    /// IDEWebServiceConsumer.cs:MaxNamelength, the value in iStat DE also need changed accordingly 
    /// </summary>
    public static class MaxNamelength
    {
        /// <summary>
        /// Limits for the first, middle and last name fields. Middle allows one character, while
        /// First and Last allow 32 each.
        /// </summary>
        public const int First = 32;
        public const int Middle = 1;
        public const int Last = 32;

    }

    /// <summary>
    /// interface of IDEWebServiceConsumer.cs : IDEWebServiceConsumer
    /// </summary>
    public interface IDEWebServiceConsumer
    {
        /// <summary>
        /// These events use System.Action instead of the generated delegates, so subscribers
        /// receive only the payload value, with no sender and no event args.
        /// </summary>
        event Action<string> GetDEVersionCompleted;

        event Action<string> UninitializeCompleted;

        event Action<DEPatientUploadSettings> GetDEPatientUploadSettings;

        event Action<int> GetNumAllTestRecordsCompleted;

        event Action<int> GetNumUnsentTestRecordsCompleted;

        event Action<DataSet> GetXUnsentTestRecordsCompleted;

        event Action<int> GetNumPendingTestRecordsCompleted;

        /// <summary>
        /// A parameterless Action signals completion without passing any result.
        /// </summary>
        event Action SetPendingTestRecordsUnsentCompleted;

        event Action SetTestRecordUnsentCompleted;

        event Action<DataSet> SetTestRecordsAckCompleted;

        event Action<DataSet> GetOperatorsCompleted;

        event Action<DataSet> GetLocationsInstrumentsCompleted;

        /// <summary>
        /// Failures are reported with a DEError payload rather than through the event args of each
        /// call.
        /// </summary>
        event Action<DEError> Error;

        event Action SetOperatorsCompleted;

        event Action SetPatientsAllCompleted;

        event Action SetLocationsInstrumentsCompleted;

        event Action<ConnectivityErrorInfo> WorkerThreadExceptionEvent;

        event Action<Exception> OperationExceptionEvent;

        /// <summary>
        /// recCount is optional and defaults to null when the caller leaves it out.
        /// </summary>
        void Initialize(string iStatDEWebServiceURL, string recCount = null);

        void UnInitialize();

        void Connect();

        void Disconnect();

        void HandleOperationException(Exception exception, Operation operation);

        void GetNumAllTestRecords();

        void GetNumUnsentTestRecords();

        /// <summary>
        /// aiNumTestRecords is the number of unsent records requested. They come back as a DataSet
        /// through GetXUnsentTestRecordsCompleted.
        /// </summary>
        void GetXUnsentTestRecords(int aiNumTestRecords);

        void GetNumPendingTestRecords();

        void SetPendingTestRecordsUnsent();

        void SetTestRecordUnsent(string testRecordID);

        void SetTestRecordsAck(DataSet atTestRecordsAck);

        void GetLocationsInstruments();

        void SetLocationsInstruments(DataSet atLocationInstrumentData);

        void GetOperators();

        void SetOperators(DataSet atOperatorData);

        /// <summary>
        /// The parameter is the localhost PatientList, whose data is held in its patientListNode
        /// DataSet.
        /// </summary>
        void SetPatients(Cytebex.POC.DM.iStatDEConnectivity.localhost.PatientList patientList);
 
    }
}
