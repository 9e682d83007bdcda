/*
 * Provides the shared vocabulary for client communication: string constants for events, commands,
 * modules, errors and queue endpoints, plus the interfaces that endpoints and displays implement.
 * The only behaviour is Publisher.PublishCommunicatorEvent. It wraps any object in an
 * EventMessageDO, opens a one-shot WCF client over a custom net.tcp binding, sends the event
 * through OnEvent and closes the client. Where these names are compared as strings, two
 * identifiers with the same value cannot be told apart.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.WCFMessaging;

namespace Cytebex.POC.Common.ClientComm
{
    #region Publisher

    /// <summary>
    /// Implements IClientReceive only with no-op stubs; its working member is the static
    /// PublishCommunicatorEvent, which needs no instance.
    /// </summary>
    public class Publisher : IClientReceive
    {
        /// <summary>
        /// Starts at the default publish address; the setter stores any value, null included,
        /// without checking it.
        /// </summary>
        private string publishServiceAddress = EndPoint.PublishServiceAddressDefaultDM;

        #region Properties

        public string PublishServiceAddress
        {
            get { return publishServiceAddress; }
            set { publishServiceAddress = value; }
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Sends one event and returns; a non-null address argument replaces the default publish
        /// address for this call only, and failures never reach the caller.
        /// </summary>
        public static void PublishCommunicatorEvent(object ev, string overridePublishServiceAddress = null)
          {
              // The constructor takes the payload as a plain object, so a value of any type can be
              // passed in.
              EventMessageDO eventDO = new EventMessageDO(ev);
              // Every event sent through this path carries the same fixed originator name,
              // whichever caller publishes it.
              eventDO.OriginatorName = "DM Connectivity Mgr";

              try
              {
                  // Only null selects the default; any other string goes to the EndpointAddress
                  // constructor, which throws into the catch below if it is not a valid absolute
                  // URI.
                  string mySending = overridePublishServiceAddress == null ? EndPoint.PublishServiceAddressDefaultDM : overridePublishServiceAddress;
                  
                  // A fresh client is built for each call and used for a single send, so no
                  // channel state carries over between events; SecurityMode.None turns off both
                  // transport and message security on the binding.
                  MessagePublishServiceClient msc = new MessagePublishServiceClient(
                    new CustomNetTcpBinding(SecurityMode.None),
                    new EndpointAddress(mySending));
                  msc.OnEvent(eventDO);
                  // Reached only after OnEvent returns normally; an exception from the send jumps
                  // straight to the catch.
                  msc.Close();
              }
              catch (Exception ex)
              {
                  // Any exception from building the address, creating the client, sending or
                  // closing is logged under the ClientComm category and swallowed, so the caller
                  // gets no sign that the event was not delivered.
                  TraceLog.LogException("ClientComm", ex);
              }
}


    

        #endregion  Public Methods

        #region PubSubIF Methods
        /// <summary>
        /// These four explicit implementations can be called only through an IClientReceive
        /// reference, and each discards its argument, so a Publisher registered as a receiver
        /// reacts to nothing.
        /// </summary>
        void IClientReceive.OnConnectionChanged(ConnectionStatus newStatus) { }
        void IClientReceive.OnCommand(CommandMessageDO commandDO) { }
        void IClientReceive.OnCommandResponse(CommandResponseMessageDO commandResponseDO) { }
        void IClientReceive.OnEvent(EventMessageDO eventDO) { }
        #endregion
    }

    #endregion Publisher

    #region EventName
    /// <summary>
    /// Event names, grouped by subsystem; each value spells its identifier except
    /// OnScanManagerStatusDataEvent.
    /// </summary>
    public static class EventName
    {
        #region Channel naming
        public const string StopPublishEvent = "StopPublishEvent";
        public const string StartPublishEvent = "StartPublishEvent";
        public const string SubscribeCompleteEvent = "SubscribeCompleteEvent";
        public const string SubscribeFailedEvent = "SubscribeFailedEvent";
        #endregion Channel naming

        #region Error Event Names
        public const string OnServiceCommError = "OnServiceCommError";
        public const string OnServiceClientCommError = "OnServiceClientCommError";
        public const string OnResponseError = "OnResponseError";

        #endregion Error Event Names

        #region Door Events Channel Names
        public const string OnDoorError = "OnDoorError";
        public const string OnDoorOpen = "OnDoorOpen";
        #endregion Door Events Channel Names

        //Barcode Events
        #region Barcode Scanning Channel Names

        public const string OnCBCScanStarted = "OnCBCScanStarted";
        public const string OnCBCScanProgress = "OnCBCScanProgress";
        public const string OnCBCScanResult = "OnCBCScanResult";
        public const string OnBarcodeData = "OnBarcodeData";

        #endregion Barcode Scanning Channel Names

        //ADT Events
        #region ADT Channel Names

        public const string OnPatientADTResult = "OnPatientADTResult";
        #endregion ADT Channel Names

        #region Analyzer Event Names
        public const string BkendEventCartridgeUnLoaded = "BkendEventCartridgeUnLoaded";
        public const string BkendEventCartridgeLoaded = "BkendEventCartridgeLoaded";
        public const string CartridgeLoadedEvent = "CartridgeLoadedEvent";
        public const string BkendTestingEvent = "BkendTestingEvent";
        public const string PatientTestProcessedEvent = "PatientTestProcessedEvent";
        public const string TestProcessedEvent = "TestProcessedEvent";
        public const string QCTestProcessedEvent = "QCTestProcessedEvent";
        #endregion Analyzer Event Names

        #region DM Event Names
        public const string OnDMQuery = "OnDMQuery";
        public const string OnConnected = "OnConnected";
        public const string OnDisconnected = "OnDisconnected";
        public const string OnDMRegistered = "OnDMRegistered";
        public const string OnDMUnregistered = "OnDMUnregistered";
        public const string OnDMSavePatientData = "OnDMSavePatientData";
        public const string OnDMLoadPatientData = "OnDMLoadPatientData";
        public const string OnDMLoadPatientDataResponse = "OnDMLoadPatientDataResponse";
        public const string OnDMLoadOperatorData = "OnDMLoadOperatorData";
        public const string OnDMLoadOperatorDataResponse = "OnDMLoadOperatorDataResponse";
        public const string OnDMSaveLogFile = "OnDMSaveLogFile";
        #endregion DM Event Names

        //Device Test Bench
        #region Device Test Bench Channel Names
        public const string DeviceTestBenchEvent = "DeviceTestBenchEvent";

        #endregion Device Test Bench Channel Names

        /// <summary>
        /// The identifier has an On prefix that the value lacks, so code matching on the raw string
        /// must use ScanManagerStatusDataEvent.
        /// </summary>
        public const string OnScanManagerStatusDataEvent = "ScanManagerStatusDataEvent";


    }
    #endregion
   
    #region CommandName
    /// <summary>
    /// Command names, mostly in pairs where the second adds a Response suffix to the first; a few
    /// entries ending in Event also sit here rather than in EventName.
    /// </summary>
    public static class CommandName
    {
        #region Channel naming
        public const string Add = "Add";
        public const string Remove = "Remove";
        public const string Register = "Register";
        public const string UNRegister = "UNRegister";

        public const string CloseAllReceivers = "CloseAllReceivers";

      
        public const string OpenAllReceivers = "OpenAllReceivers";

        #endregion Channel naming

        #region BackupManager Channel Names
        /// <summary>
        /// StartBDBackupCommand and StartBackupDBCommand below are distinct values, so the letter
        /// order decides which one a handler matches.
        /// </summary>
        public const string StartBDBackupCommand = "StartBDBackupCommand";
        public const string StartBDBackupCommandResponse = "StartBDBackupCommandResponse";

        public const string StartBackupDBCommand = "StartBackupDBCommand";
        public const string StartBackupDBCommandResponse = "StartBackupDBCommandResponse";

        public const string StartArchiveCommand = "StartArchiveCommand";
        public const string StartArchiveCommandResponse = "StartArchiveCommandResponse";

        public const string StartRestoreDBCommand = "StartRestoreDBCommand";
        public const string StartRestoreDBCommandResponse = "StartRestoreDBCommandResponse";

        public const string StartRestoreArchiveCommand = "StartRestoreArchiveCommand";
        public const string StartRestoreArchiveCommandResponse = "StartRestoreArchiveCommandResponse";

        /// <summary>
        /// An event-style name kept with the backup commands, so it is reached through CommandName,
        /// not EventName.
        /// </summary>
        public const string BackupProgressEvent = "BackupProgressEvent";

        public const string PrepareForBackupCommand = "PrepareForBackupCommand";
        public const string PrepareForBackupCommandResponse = "PrepareForBackupCommandResponse";

        public const string IncludeBackupSetItemsEvent = "IncludeBackupSetItemsEvent";

        public const string RequestBackupSetItemsCommand = "RequestBackupSetItemsCommand";
        public const string RequestBackupSetItemsCommandResponse = "RequestBackupSetItemsCommandResponse";

        public const string RequestLastBackupSetDateTimeCommand = "RequestLastBackupSetDateTimeCommand";
        public const string RequestLastBackupSetDateTimeCommandResponse = "RequestLastBackupSetDateTimeCommandResponse";

        public const string PauseBackupCommand = "PauseBackupCommand";
        public const string PauseBackupCommandResponse = "PauseBackupCommandResponse";

        public const string ResumeBackupCommand = "ResumeBackupCommand";
        public const string ResumeBackupCommandResponse = "ResumeBackupCommandResponse";

        public const string AbortBackupCommand = "AbortBackupCommand";
        public const string AbortBackupCommandResponse = "AbortBackupCommandResponse";

        public const string LocalBackupCompleteEvent = "LocalBackupCompleteEvent";

        public const string BackupCompleteEvent = "BackupCompleteEvent";

        public const string StartBDSnapCommand = "StartBDSnapCommand";
        public const string StartBDSnapCommandResponse = "StartBDSnapCommandResponse";

        public const string PrepareForSnapCommand = "PrepareForSnapCommand";
        public const string PrepareForSnapCommandResponse = "PrepareForSnapCommandResponse";

        public const string IncludeSnapSetItemsEvent = "IncludeSnapSetItemsEvent";

        public const string RequestSnapSetItemsCommand = "RequestSnapSetItemsCommand";
        public const string RequestSnapSetItemsCommandResponse = "RequestSnapSetItemsCommandResponse";

        public const string AbortSnapCommand = "AbortSnapCommand";
        public const string AbortSnapCommandResponse = "AbortSnapCommandResponse";

        public const string SnapProgressEvent = "SnapProgressEvent";

        public const string LocalSnapCompleteEvent = "LocalSnapCompleteEvent";

        public const string SnapCompleteEvent = "SnapCompleteEvent";

        public const string StartRestoreCommand = "StartRestoreCommand";
        public const string StartRestoreCommandResponse = "StartRestoreCommandResponse";

        public const string PrepareForRestoreCommand = "PrepareForRestoreCommand";
        public const string PrepareForRestoreCommandResponse = "PrepareForRestoreCommandResponse";

        public const string HandleRestoreSetItemsCommand = "HandleRestoreSetItemsCommand";
        public const string HandleRestoreSetItemsCommandResponse = "HandleRestoreSetItemsCommandResponse";

        public const string PauseRestoreCommand = "PauseRestoreCommand";
        public const string PauseRestoreCommandResponse = "PauseRestoreCommandResponse";

        public const string ResumeRestoreCommand = "ResumeRestoreCommand";
        public const string ResumeRestoreCommandResponse = "ResumeRestoreCommandResponse";

        public const string AbortRestoreCommand = "AbortRestoreCommand";
        public const string AbortRestoreCommandResponse = "AbortRestoreCommandResponse";

        public const string RestoreCompleteEvent = "RestoreCompleteEvent";

        public const string DeleteBackupSetCommand = "DeleteBackupSetCommand";
        public const string DeleteBackupSetCommandResponse = "DeleteBackupSetCommandResponse";

        public const string DeleteAllBackupSetsCommand = "DeleteAllBackupSetsCommand";
        public const string DeleteAllBackupSetsCommandResponse = "DeleteAllBackupSetsCommandResponse";

        public const string GetAllBackupSetsCommand = "GetAllBackupSetsCommand";
        public const string GetAllBackupSetsCommandResponse = "GetAllBackupSetsCommandResponse";

        #endregion BackupManager Channel Names

        /// <summary>
        /// CBCScanStart and StartCBCScan further down are separate values; matching one does not
        /// match the other.
        /// </summary>
        public const string CBCScanStart = "CBCScanStart";

        public const string ArchiveFailureLockoutCommand = "ArchiveFailureLockoutCommand";
        public const string ArchiveFailureLockoutCommandResponse = "ArchiveFailureLockoutCommandResponse";

     
        public const string AbortManualArchiveCommand = "AbortManualArchiveCommand";
        public const string AbortManualArchiveCommandResponse = "AbortManualArchiveCommandResponse";

        #region Instrument Manager Channel Names
        public const string LisQueryMessageCommand = "LisQueryMessageCommand";
        #endregion Instrument Channel Names
        
        #region Connectivity Mgr Channel Names
        public const string Ping = "Ping";
        public const string Connect = "Connect";
        public const string Disconnect = "Disconnect";
        public const string DMRegister = "DMRegister";
        public const string DMUnregister = "DMUnregister";

        public const string GetDeviceSerialNumberCommand = "GetDeviceSerialNumberCommand";
        public const string GetDeviceSerialNumberCommandResponse = "GetDeviceSerialNumberCommandResponse";

        public const string GetPatientTestResultCommand = "GetPatientTestResultCommand";
        public const string GetPatientTestResultCommandResponse = "GetPatientTestResultCommandResponse";

        public const string StartCBCScan = "StartCBCScan";

        #endregion Connectivity  Mgr Channel Names

        //Device Test Bench
        #region Device Test Bench Channel Names
        public const string DeviceTestBenchCommand = "DeviceTestBenchCommand";

        #endregion Device Test Bench Channel Names
    }
    #endregion  CommandName

    #region Notifications

    public static class NotificationCategory
    {
        /// <summary>
        /// The value contains a space and differs from the identifier, so compare against the
        /// constant rather than the word Results.
        /// </summary>
        public const string Results = "Results Category";
    }
    #endregion

    #region Modules
    public static class ModuleName
    {
        public const string UI = "UI";
        public const string DataAccess = "DataAccess";
        public const string Rules = "Rules";
        public const string Report = "Report";
        public const string Security = "Security";
        public const string MessageLog = "MessageLog";
        public const string InterfaceManager = "InterfaceManager";
        public const string InstrumentManager = "InstrumentManager";
        public const string Communicator = "Communicator";
        /// <summary>
        /// Same value as AnalyzerModule below, so the two identifiers are interchangeable wherever
        /// the value is compared.
        /// </summary>
        public const string Analyzer = "AnalyzerModule";
        public const string BackupManager = "BackupManager";
        public const string SystemManager = "SystemManager";
        public const string ScanManager = "ScanManager";
        public const string HL7Engine = "HL7Engine";
        public const string ISTATEngine = "ISTATEngine";
        public const string LISEngine = "LISEngine";

        public const string DeviceManager = "DeviceManager";

        public const string DMConnectivityMgr = "DMConnectivityMgr";

        public const string UIModule = "UIModule";

        public const string ConnectivityManager = "ConnectivityManager";
        public const string HandheldManager = "HandheldManager";
        public const string AnalyzerModule = "AnalyzerModule";
        
        public const string AcquisitionSimulator = "AcquisitionSimulator";
        public const string BulldogServiceModule = "BulldogServiceModule";

    }
    #endregion Modules

    #region ModuleEP
    /// <summary>
    /// Each entry is a composite format string whose {0} takes a module name;
    /// string.Format(Command, ModuleName.Rules) yields .\private$\RulesCommand, the local
    /// private-queue path form of Microsoft Message Queuing.
    /// </summary>
    public static class ModuleEP
    {

        public const string Message = ".\\private$\\{0}Message";
        public const string Acknowledge = ".\\private$\\{0}Acknowledge";
        public const string Command = ".\\private$\\{0}Command";
        public const string Response = ".\\private$\\{0}Response";
        public const string Broadcast = ".\\private$\\{0}Broadcast";
        public const string Event = ".\\private$\\{0}Event";
    }
    #endregion ModuleEP
    #region Errors
    /// <summary>
    /// ServiceClientCommError has the same value as EventName.OnServiceClientCommError, while
    /// ServiceCommError has no On prefix and so differs from EventName.OnServiceCommError.
    /// </summary>
    public static class ErrorName
    {
        public const string ServiceCommError = "ServiceCommError";
        public const string ServiceClientCommError = "OnServiceClientCommError";
        /// <summary>
        /// A format string: string.Format with the argument data.txt gives Error: File Not Found:
        /// data.txt.
        /// </summary>
        public const string FileNotFoundError = "Error: File Not Found: {0}";
    }
    #endregion Errors
    #region SystemEP

    public static class SystemEP
    {
        /// <summary>
        /// Format name for the local machine's system dead-letter queue; the verbatim string keeps
        /// each backslash single, where ModuleEP needs them doubled.
        /// </summary>
        public const string DeadLetterSystem = @"FormatName:DIRECT=OS:.\System$;Deadletter";
    }
    #endregion SystemEP
    #region Version
    public static class Version
    {
        /// <summary>
        /// Being const, this value is copied into every assembly compiled against it, so changing
        /// it takes effect only after those callers are rebuilt; the same holds for every constant
        /// here.
        /// </summary>
        public const int Message = 1;
    }
    #endregion Version
    #region Constants

    public static class Constants
    {
        public const Int64 MaxQueueSize = 1073741824;    // 1MB = 1048576, 1GB =1073741824	
    }

    #endregion Constants

    #region IEndPoint
    /// <summary>
    /// Declaration of PubSub .NET interface for connection with Message Broker.
    /// </summary>
    public interface IEndPoint : IClientReceive
    {
        /// <summary>
        /// An implementer must also supply every IClientReceive callback, since this interface
        /// extends it.
        /// </summary>
        void PublishCommand(CommandMessageDO commandDO);
        void PublishCommunicatorCommand(object command);
        void PublishCommunicatorCommand(object command, int msTimeout);
        void PublishCommandResponse(CommandResponseMessageDO commandDO);
        void PublishCommunicatorCommandResponse(CommandMessageDO originalCmd, object commandResponse);
        void PublishEvent(EventMessageDO eventDO);
        void PublishCommunicatorEvent(object ev);
        MessageDO GetNextMessage();
        void SetMode(Boolean synchronous);
        Boolean Subscribe(string subscriberName);
        void UnSubscribe(string subscriberName);
    }
    #endregion IEndPoint

    #region IEndPointErrorhandler
    /// <summary>
    /// Separate from IEndPoint, so a type can receive error details without implementing the
    /// publishing members.
    /// </summary>
    public interface IEndPointErrorhandler
    {
        void OnError(ErrorDetailDO details);
    }
    #endregion IEndPointErrorhandler

    #region IDisplay
    public interface IDisplay
    {
        void UpdateControl(string data, string type);
        void Display(System.Collections.Generic.List<string> list, int type);
        void Display(Object o);
    }
    #endregion IDisplay

    #region DisplayTypes
    /// <summary>
    /// Members take the default values 0 for Send and 1 for Receive; reordering them changes those
    /// numbers for any code that stores or casts them.
    /// </summary>
    public enum DisplayTypes
    {
        Send,
        Receive
    }
    #endregion DisplayTypes
}
