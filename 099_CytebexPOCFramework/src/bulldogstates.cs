/*
 * Registers the system's shared device states as static DeviceStateDef fields on BulldogStates and
 * defines the serializable value types some of them use. Each definition is built from a name
 * string equal to its field name and a value type, usually followed by a comma-separated list of
 * names such as "BDUI" or "CommonScanManager"; several also pass PersistenceLevel.Database, a
 * default value and two boolean flags. HandheldAdapterState is both the value type and the default
 * of the definition with the same name. BackupManagerCheckPointItem and
 * BackupManagerCheckPointInfo record per-file backup progress, with directories and byte counts,
 * in a list shaped for XmlSerializer.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{  
    /// <summary>
    /// All definitions are public static fields, so one set of DeviceStateDef objects is shared by
    /// every caller in the process, created by static initialization in source order before any of
    /// them is first read. Constructor forms with two, three, four, five and seven arguments
    /// appear; the shorter ones stop after the value type, the names list, the persistence level or
    /// the default. One names string can list several entries, as TrayPositionState does with
    /// "BDUI,BDAnalyzerModule,BDAcquisitionSimulator".
    /// </summary>
    public class BulldogStates
    {
        /// <summary>
        /// 
        /// Device States 
        /// </summary>
        public static DeviceStateDef DeviceState = new DeviceStateDef("DeviceState",
                                                     typeof(DeviceStates), "BDSystemManager,BDUI",
                                                     PersistenceLevel.Database);

        /// <summary>
        /// 
        /// CPU State Data
        ///
        /// </summary>
        public static DeviceStateDef CPUState = new DeviceStateDef("CPUState", typeof(CPUStates),
                                                "BDSystemManager");

        /// <summary>
        /// 
        /// System Manager State Data
        ///
        /// </summary>
        public static DeviceStateDef SystemManagerState = new DeviceStateDef("SystemManagerState",
                                                       typeof(SystemManagerStates),
                                                       "BDSystemManager");


        /// <summary>
        /// Uses the three-argument form with BackendStates and the single name BDAnalyzerModule,
        /// which AnalyzerModuleState, AirFilterState, TemperatureState and
        /// CalibrationsAndPerformanceTestsState also pass.
        /// </summary>
        public static DeviceStateDef BackendState = new DeviceStateDef("BackendState",
                                                typeof(BackendStates),
                                                "BDAnalyzerModule");


        /// <summary>
        /// 
        /// UI State Data
        ///
        /// </summary>
        public static DeviceStateDef BDUIState = new DeviceStateDef("BDUIState", typeof(BDUIStates), "BDUI");
        /// <summary>
        /// 
        /// Scan Manager State Data
        ///
        /// </summary>
        public static DeviceStateDef ScanManagerState = new DeviceStateDef("ScanManagerState",
                                                   typeof(ScanManagerStates),
                                                   "CommonScanManager");

        /// <summary>
        /// 
        /// Analyzer Module State Data
        ///
        /// </summary>
        public static DeviceStateDef AnalyzerModuleState = new DeviceStateDef("AnalyzerModuleState",
                                                    typeof(AnalyzerModuleStates),
                                                    "BDAnalyzerModule");
        /// <summary>
        /// 
        /// State for Backup Manager
        ///
        /// </summary>
        public static DeviceStateDef BackupManagerState = new DeviceStateDef("BackupManagerState",
                                                     typeof(BackupManagerStates),
                                                     "CommonBackupManagerApp");

        /// <summary>
        /// 
        /// STATE for Connectivity Manager
        /// </summary>
        public static DeviceStateDef ConnectivityManagerState = new DeviceStateDef("ConnectivityManagerState",
                                            typeof(ConnectivityManagerStates),
                                            "BDConnectivityManagementApp");


        /// <summary>
        /// 
        /// STATE for Communicator
        /// </summary>
        public static DeviceStateDef CommunicatorState = new DeviceStateDef("CommunicatorState",
                                            typeof(CommunicatorStates),
                                            "BDSystemManager");
        /// <summary>
        /// 
        /// STATE for InstrumentManager
        /// </summary>
        public static DeviceStateDef InstrumentManagerState = new DeviceStateDef("InstrumentManagerState",
                                            typeof(InstrumentManagerStates),
                                            "CommonInstrumentManager");

        /// <summary>
        /// 
        /// STATE FOR HANDHELD MANAGER
        /// 
        /// </summary>
        public static DeviceStateDef HandheldManagerState = new DeviceStateDef("HandheldManagerState",
                                            typeof(HandheldManagerStates),
                                            "BDHandheldManager");

        /// <summary>
        /// 
        /// STATE FOR SERVICE AGENT
        /// 
        /// </summary>
        public static DeviceStateDef ServiceAgentState = new DeviceStateDef("ServiceAgentState",
                                                   typeof(ServiceAgentStates),
                                                   "BDServiceAgent");

        /// <summary>
        /// 
        /// STATE FOR ACQUISITION SIMULATOR
        /// 
        /// </summary>
        public static DeviceStateDef AcquisitionSimulatorState = new DeviceStateDef("AcquisitionSimulatorState",
                                                   typeof(AcquisitionSimulatorStates),
                                                   "BDAcquisitionSimulator");

        /// <summary>
        /// 
        /// STATE FOR HELP
        /// 
        /// </summary>
        public static DeviceStateDef BDHelpState = new DeviceStateDef("BDHelpState",
                                                    typeof(BDHelpStates),
                                                   "BDHelp");

        /// <summary>
        /// 
        /// UI Test Progress Page State
        /// 
        /// </summary>
        public static DeviceStateDef UITestProgressState = new DeviceStateDef("UITestProgressState",
                                                   typeof(UITestProgressStates),
                                                   "BDUI,");

        /// <summary>
        /// 
        /// Service In Progress State
        /// 
        /// </summary>
        public static DeviceStateDef ServiceInProgressState = new DeviceStateDef("ServiceInProgressState",
                                                   typeof(ServiceInProgressStates),
                                                   "BDUI");

        /// <summary>
        /// 
        /// Lockout State
        /// 
        /// </summary>
        public static DeviceStateDef LockoutState = new DeviceStateDef("LockoutState",
                                                   typeof(LockoutStates),
                                                   "BDUI");

        /// <summary>
        /// 
        /// Tray Position State
        /// 
        /// </summary>
        public static DeviceStateDef TrayPositionState = new DeviceStateDef("TrayPositionState",
            typeof(TrayPositionStates),
            "BDUI,BDAnalyzerModule,BDAcquisitionSimulator");

        /// <summary>
        /// 
        /// Air Filter State
        /// 
        /// </summary>
        public static DeviceStateDef AirFilterState = new DeviceStateDef("AirFilterState",
                                                    typeof(AirFilterStates),
                                                    "BDAnalyzerModule");

        /// <summary>
        /// 
        /// Temperature State
        /// 
        /// </summary>
        public static DeviceStateDef TemperatureState = new DeviceStateDef("TemperatureState",
                                            typeof(TemperatureStates),
                                            "BDAnalyzerModule");

        /// <summary>
        ///
        /// Calibration Performance State
        ///
        /// </summary>
        public static DeviceStateDef CalibrationsAndPerformanceTestsState = new DeviceStateDef("CalibrationsAndPerformanceTestsState",
                                                    typeof(CalibrationsAndPerformanceTestsStates),
                                                    "BDAnalyzerModule");

        /// <summary>
        /// 
        /// Tray Open State
        /// 
        /// </summary>
        public static DeviceStateDef TrayOpenState = new DeviceStateDef("TrayOpenState",
                                                     typeof(TrayOpenStates),
                                                     "BDUI");

        /// <summary>
        /// 
        /// Tray Close State
        /// 
        /// </summary>
        public static DeviceStateDef TrayCloseState = new DeviceStateDef("TrayCloseState",
                                                      typeof(TrayCloseStates),
                                                      "BDUI");
         /// <summary>
        ///
        /// BarcodeScanning State
        ///
        /// </summary>
        public static DeviceStateDef BarcodeScanningState = new DeviceStateDef("BarcodeScanningState",
                                                     typeof(BarcodeScanningStates),
                                                     "CommonScanManager"); 

         /// <summary>
        /// 
        /// InternalScanner State
        ///
        /// </summary>
        public static DeviceStateDef InternalScannerState = new DeviceStateDef("InternalScannerState",
                                                     typeof(InternalScannerStates),
                                                     "CommonScanManager");  

         /// <summary>
        /// 
        /// ExternalScanner State
        ///
        /// </summary>
        public static DeviceStateDef ExternalScannerState = new DeviceStateDef("ExternalScannerState",
                                                     typeof(ExternalScannerStates),
                                                     "CommonScanManager");

         /// <summary>
        /// 
        /// RFIDScanner State
        ///
        /// </summary>
        public static DeviceStateDef RFIDScannerState = new DeviceStateDef("RFIDScannerState",
                                                     typeof(RFIDScannerStates),
                                                     "CommonScanManager");

        /// <summary>
        /// 
        /// Handheld Adapter State Data
        ///
        /// </summary>
        public static DeviceStateDef HandheldAdapterState = new DeviceStateDef(
                                                    "HandheldAdapterState",
                                                    typeof(HandheldAdapterState),
                                                    "BDHandheldManager",
                                                    PersistenceLevel.Database,
                                                    new HandheldAdapterState(),
                                                    true,
                                                    false);

        /// <summary>
        /// 
        /// Backup State Data
        /// </summary>
        public static DeviceStateDef BackupState = new DeviceStateDef("BackupState",
                                                   typeof(BackupStates),
                                                   "CommonBackupManagerApp");

        /// <summary>
        /// 
        /// DM Connectivity State Data
        /// </summary>
        public static DeviceStateDef DMConnectivityState = new DeviceStateDef("DMConnectivityState",
                                                   typeof(DMConnectivityStates),
                                                   "BDConnectivityManagementApp");

        /// <summary>
        /// 
        /// LIS Connectivity State Data
        /// </summary>
        public static DeviceStateDef LISConnectivityState = new DeviceStateDef("LISConnectivityState",
                                                   typeof(LISConnectivityStates),
                                                   "BDConnectivityManagementApp");

        /// <summary>
        /// 
        /// HIS Connectivity State Data
        /// </summary>
        public static DeviceStateDef HISConnectivityState = new DeviceStateDef("HISConnectivityState",
                                                   typeof(HISConnectivityStates),
                                                   "BDConnectivityManagementApp");

        /// <summary>
        /// 
        /// SP Connectivity State Data
        /// </summary>
        public static DeviceStateDef SPConnectivityState = new DeviceStateDef("SPConnectivityState",
                                                   typeof(SPConnectivityStates),
                                                   "BDConnectivityManagementApp");

        /// <summary>
        /// Its value type is string rather than a dedicated states type, with the three-argument
        /// form and BDUI as its only name.
        /// </summary>
        public static DeviceStateDef UIViewState = new DeviceStateDef(
            "UIViewState", 
            typeof(string), 
            "BDUI");

        /// <summary>
        /// Passes null instead of a names list and a default of 0L; the L suffix makes the boxed
        /// default a long, matching typeof(long), where a bare 0 would box as an int.
        /// </summary>
        public static DeviceStateDef DeviceCurrentUser = new DeviceStateDef(
            "DeviceCurrentUser",
            typeof(long),
            null,
            PersistenceLevel.Database,
            0L);

        /// <summary>
        /// Same shape as DeviceCurrentUser: a long value, null names, database persistence and a 0L
        /// default.
        /// </summary>
        public static DeviceStateDef AirFilterPendingReplacement = new DeviceStateDef(
            "AirFilterPendingReplacement",
            typeof(long),
            null,
            PersistenceLevel.Database,
            0L);

        /// <summary>
        /// Seven-argument form with a string value, one name, database persistence, a null default
        /// and the flags true then false; only this and HandheldAdapterState pass true as the first
        /// flag.
        /// </summary>
        public static DeviceStateDef BackupManagerCheckPoint = new DeviceStateDef("BackupManagerCheckPoint",
                          typeof(string),
                          "CommonBackupManagerApp",
                          PersistenceLevel.Database,
                          null,
                          true,
                          false);

        /// <summary>
        /// Typed as object with BDUI as its name; it has the same shape as the checkpoints below
        /// except that it names a value type, and it passes false for both flags.
        /// </summary>
        public static DeviceStateDef UICheckPoint = new DeviceStateDef("UICheckPoint",
                                                                           typeof(object),
                                                                           "BDUI",
                                                                           PersistenceLevel.Database,
                                                                           null,
                                                                           false, 
                                                                           false);

        /// <summary>
        /// Same argument shape as UICheckPoint, but with an empty names string instead of a name.
        /// </summary>
        public static DeviceStateDef DummyState = new DeviceStateDef("DummyState",
                                                                           typeof(object),
                                                                           "",
                                                                           PersistenceLevel.Database,
                                                                           null,
                                                                           false,
                                                                           false);



        //ArchiveStates
        public static DeviceStateDef WestgardRuleState = new DeviceStateDef("WestgardRuleState",
                                                                            typeof(WestgardRuleStates));

         /// <summary>
         /// Like WestgardRuleState, uses the two-argument form with only a name and a value type,
         /// passing no names, persistence level or default.
         /// </summary>
         public static DeviceStateDef ArchiveState = new DeviceStateDef("ArchiveState",
                                                                typeof(ArchiveStates));


        /// <summary>
        /// 
        /// Check Pointing
        /// 
        /// </summary>
        public static DeviceStateDef ScanManagerCheckPoint = new DeviceStateDef("ScanManagerCheckPoint",
                                            null,
                                            "CommonBulldogDataAccessProxy",
                                            PersistenceLevel.Database,
                                            null,
                                            false,
                                            false);
        /// <summary>
        /// AnalyzerModuleCheckPoint, like the ScanManager and SystemManager checkpoints, passes
        /// null as its value type; every other definition names one with typeof. All three use
        /// database persistence, a null default and false for both flags.
        /// </summary>
        public static DeviceStateDef AnalyzerModuleCheckPoint = new DeviceStateDef("AnalyzerModuleCheckPoint",
                                            null,
                                           "BDAnalyzerModule",
                                            PersistenceLevel.Database,
                                            null,
                                            false,
                                            false);
        /// <summary>
        /// Same shape, with BDSystemManager, the name also used by CPUState, SystemManagerState and
        /// CommunicatorState and listed in DeviceState.
        /// </summary>
        public static DeviceStateDef SystemManagerCheckPoint = new DeviceStateDef("SystemManagerCheckPoint",
                                                                 null,
                                                                "BDSystemManager",
                                                                 PersistenceLevel.Database,
                                                                 null,
                                                                 false,
                                                                 false);

    }

    /// <summary>
    /// Value object for the HandheldAdapterState definition, which passes typeof and new of this
    /// class; inside BulldogStates both resolve to this class and not to the field of the same
    /// name, because they expect a type. The default instance has ConnectedCount 0 and Status at
    /// the zero value of HandheldAdapterSubstates.
    /// </summary>
    [Serializable]
    public class HandheldAdapterState
    {
        /// <summary>
        /// Public fields rather than properties; both [Serializable] binary formatting and
        /// XmlSerializer include public fields.
        /// </summary>
        public HandheldAdapterSubstates Status; 
        public int ConnectedCount; 
    }

    /// <summary>
    /// One backup file's progress record: its TestRecordPKID, sequence number, source and remote
    /// directories, image file name, and total and copied byte counts.
    /// </summary>
    [Serializable]
    public class BackupManagerCheckPointItem
    {
        /// <summary>
        /// Public parameterless constructor, which XmlSerializer needs to create items while
        /// reading a BackupManagerCheckPointInfo; the setters then fill the properties.
        /// </summary>
        public BackupManagerCheckPointItem()
        {
        }

        /// <summary>
        /// Assigns each argument to its property, with sequenceNum going to SequenceNumber; nothing
        /// ties copiedBytes to totalBytes, so any pair of counts is stored as given.
        /// </summary>
        public BackupManagerCheckPointItem(long testRecordPKID, string sequenceNum, string sourceDirectory, string remoteDirectory, string imageFile, long totalBytes, long copiedBytes)
        {
            this.TestRecordPKID = testRecordPKID;
            this.SequenceNumber = sequenceNum;
            this.SourceDirectory = sourceDirectory;
            this.RemoteDirectory = remoteDirectory;
            this.ImageFile = imageFile;
            this.TotalBytes = totalBytes;
            this.CopiedBytes = copiedBytes;

        }
        /// <summary>
        /// test record pk id
        /// </summary>
        public long TestRecordPKID { get; set; }

        /// <summary>
        /// sequence number
        /// </summary>
        public string SequenceNumber { get; set; }

        /// <summary>
        /// source file location
        /// </summary>
        public string SourceDirectory { get; set; }

        /// <summary>
        /// remote backup location
        /// </summary>
        public string RemoteDirectory { get; set; }

        /// <summary>
        /// image file name
        /// </summary>
        public string ImageFile { get; set; }

        /// <summary>
        /// total byte of file
        /// </summary>
        public long TotalBytes { get; set; }

        /// <summary>
        /// total copied byte of file
        /// </summary>
        public long CopiedBytes { get; set; }
    }

    /// <summary>
    /// Container holding a list of checkpoint items, built so XmlSerializer can write and read it.
    /// </summary>
    [Serializable]
    public class BackupManagerCheckPointInfo
    {
        /// <summary>
        /// [XmlElement] on the list makes XmlSerializer write each item as its own repeated element
        /// directly under the container, named after this field, with no wrapping list element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(typeof(BackupManagerCheckPointItem))]
        public List<BackupManagerCheckPointItem> BackupManagerCheckPointItems;
        /// <summary>
        /// Starts with an empty list, so Add works on a new instance without a null check.
        /// </summary>
        public BackupManagerCheckPointInfo()
        {
            BackupManagerCheckPointItems = new List<BackupManagerCheckPointItem>();
        }

        [System.Xml.Serialization.XmlInclude(typeof(BackupManagerCheckPointItem))]
        public void Add(BackupManagerCheckPointItem backupManagerCheckPointItem)
        {
            // Appends the item as given; null or duplicate items are not filtered.
            BackupManagerCheckPointItems.Add(backupManagerCheckPointItem);
        }
    }

}
