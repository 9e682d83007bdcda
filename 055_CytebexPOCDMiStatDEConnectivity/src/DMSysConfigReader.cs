using Cytebex.POC.Common.Utilities.DataFeeds;

namespace Cytebex.POC.DM.iStatDEConnectivity
{
    /// <summary>
    /// Reads the DE record/playback selection (the default option of the DESimulation system
    /// configuration value).
    /// </summary>
    public class DMSysConfigReader
    {
        /// <summary>
        /// True when the selection names recorded DE data to play back, including the endless
        /// simulation; "Off" and "RecordLiveDE" talk to the real DE.
        /// </summary>
        public bool IsPlayback()
        {
            string selection = ReadPlaybackSettings();
            return !string.IsNullOrEmpty(selection) && selection != "Off" && selection != "RecordLiveDE";
        }

        /// <summary>
        /// The selected playback set, which the mock consumer takes in place of the service URL.
        /// </summary>
        public string ReadPlaybackSettings()
        {
            return RecordPlaybackDatabase.ReadPlaybackSettingsDE();
        }
    }
}
