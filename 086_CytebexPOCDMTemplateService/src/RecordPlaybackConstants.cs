/*
 * Holds string names for record playback modes as public constants. The class keeps no state, and
 * its constructor does nothing.
 */
namespace Cytebex.POC.DM.TemplateService
{
    public class RecordPlaybackConstants
    {
        public RecordPlaybackConstants()
        {
        }

        /// <summary>
        /// These are const, so their values are copied into calling code at compile time, and
        /// changing one needs its dependents rebuilt.
        /// </summary>
        public const string Off = "Off";
        public const string AllData = "AllData";
        /// <summary>
        /// The value is "PatientResultsNoFlags", not the field's name, so comparisons see that
        /// string.
        /// </summary>
        public const string PatientResults = "PatientResultsNoFlags";
        public const string PatientResultsAMRFlags = "PatientResultsAMRFlags";
        public const string STATNotes = "STATNotes";
        public const string QCResultsPass = "QCResultsPass";
        public const string QCResultsFail = "QCResultsFail";
        public const string Proficiency = "Proficiency";
        public const string CalVer = "CalVer";
        public const string EQC = "EQC";
        public const string QCC = "QCC";
        public const string ExtraDataFlows = "ExtraDataFlows";
        public const string PlaybackFileTest = "PlaybackFileTest";
        public const string iSTATDEPlayback = "iSTATDEPlayback";
    }
}
