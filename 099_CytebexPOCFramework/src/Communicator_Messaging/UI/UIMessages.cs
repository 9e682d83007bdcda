using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.Communicator_Messaging.UI
{
    /// <summary>
    /// Command to play a sound
    /// </summary>
    [DataContract()]
    public class PlaySoundCommand
    {
        /// <summary>
        /// The name of the sound
        /// </summary>
        [DataMember()]
        public string SoundName { get; set; }

        /// <summary>
        /// The type of the sound
        /// </summary>
        [DataMember()]
        public SoundType SoundType { get; set; }
    }

    /// <summary>
    /// Event reporting UI startup progress
    /// </summary>
    [DataContract()]
    public class UIStartupProgressEvent
    {
        /// <summary>
        /// The name of the UI module
        /// </summary>
        [DataMember()]
        public string UIModuleName { get; set; }

        /// <summary>
        /// Indicates whether the startup succeeded
        /// </summary>
        [DataMember()]
        public bool Success { get; set; }

        /// <summary>
        /// The progress
        /// </summary>
        [DataMember()]
        public int Progress { get; set; }
    }
}

namespace Cytebex.POC.Framework.CommunicatorMessaging.UI
{
    /// <summary>
    /// Command to shut down the instrument
    /// </summary>
    [DataContract()]
    public class ShutdownInstrumentCommand
    {
        /// <summary>
        /// The shutdown parameter
        /// </summary>
        [DataMember()]
        public ShutDownParameter ShutdownParameter { get; set; }
    }

    /// <summary>
    /// Event raised when test results are ready to be sent
    /// </summary>
    [DataContract()]
    public class TestResultsReadyForSendEvent
    {
        /// <summary>
        /// The test type
        /// </summary>
        [DataMember()]
        public string TestType { get; set; }

        /// <summary>
        /// The key of the test record
        /// </summary>
        [DataMember()]
        public string TestRecordPKID { get; set; }

        /// <summary>
        /// The cartridge serial number
        /// </summary>
        [DataMember()]
        public string CartridgeSerialNum { get; set; }

        /// <summary>
        /// The cartridge lot number
        /// </summary>
        [DataMember()]
        public string CartridgeLotNum { get; set; }

        /// <summary>
        /// The data source
        /// </summary>
        [DataMember()]
        public string DataSource { get; set; }

        /// <summary>
        /// The SHA1 validation hash
        /// </summary>
        [DataMember()]
        public string Sha1ValidationHash { get; set; }
    }

    /// <summary>
    /// Event raised when the UI diagnostic mode changes
    /// </summary>
    [DataContract()]
    public class UIDiagnosticModeEvent
    {
        /// <summary>
        /// Indicates whether diagnostic mode is enabled
        /// </summary>
        [DataMember()]
        public bool DiagnosticModeEnabled { get; set; }
    }
}
