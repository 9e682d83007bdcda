using System.Linq;

namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    /// <summary>
    /// This class will provide all constants used in case of recording or playback.
    /// </summary>
    /// <remarks>
    /// Public const members will be accessed by the same namespace class
    /// </remarks>
    public class RecordPlaybackConstants
    {
        /// <summary>
        /// The ADT file to record to and playback feature
        /// Either to record to file or playback from file this static will be used 
        /// </summary>
        public const string ADTPlaybackFilename = "ADT.HL7";
        
        /// <summary>
        /// Below two static defines are reserved to record and play back data files that are
        /// SENT and RECEIVED and NEVER to be used for other purposes like save as.
        /// After playback complete this file  will be backed up with time stamp to COAG_RootDirectory/PatientRecord 
        /// Example: ADTRecord.HL7_200907231022 to help playback from users code and shared points.
        /// The above file is reserved for recording, is a prefix to a timestamp.
        /// </summary>
        public const string ADTRecordFilename = "ADTRecording.HL7";
        /// <summary>
        /// The DDM file to record to and/or playback feature
        /// Either to record to file or playback from file this static will be used 
        /// </summary>
        public const string DDMRecordingFilename = "DDMRecording.POCT1";

        /// <summary>
        /// Holds a byte order mark followed by an XML declaration, so it can be matched against or
        /// written at the very start of UTF-8 XML text.
        /// </summary>
        public const string Utf8EncodingPrefix = "\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>";

        // uknown reason that configuration editor will behave unexpected for Playback ADT.HL7,
        // defect fix 5634
        public const string ADTPlayback = "Playback ADT.HL7";
        /// <summary>
        /// Must match the stored HisADTRecordPlayback option text exactly, because
        /// GetADTConfigFromDB compares with case-sensitive string equality.
        /// </summary>
        public const string ADTSimulateEndless = "Simulate Endless ADT";

        /// <summary>
        /// Process data at this interval
        /// </summary>
        /// <remarks>
        /// Added for defect fix 5849
        /// </remarks>
        public const int NewAdtSendDataTimerInterval = 20000;
        /// <summary>
        /// Batch size used with NewAdtSendDataTimerInterval in endless ADT simulation: 10 patients
        /// every 20000 ms, so about 30 patients a minute.
        /// </summary>
        public const int NewAdtPatientCount = 10;

        /// <summary>
        /// This string is issued as a user notification in case of LIS module connection for Recording with retention.log is abled.
        /// In case of playback by default the Retention Log is closed.
        /// This can only be changed at plug-in code level ONLY.
        /// </summary>
        public const string RecordingON = "Recording ON";

        /// <summary>
        /// This SysConfig parameter defines the mode of record or playback external data
        /// </summary>
        public const string Off = "Off";
    }
}
